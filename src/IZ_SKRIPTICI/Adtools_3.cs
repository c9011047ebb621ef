/*
 * Bridges the game to the Android activity for interstitial ads and reward videos, and takes the
 * replies as string callbacks. The static methods get the current activity through UnityPlayer and
 * call a named Java method on it, doing nothing in the editor. IZ_AS_DaLiImaVideo stores video
 * availability in imaRewardVideo. IZ_AS_OdgledanVideo forwards a finished-video notice to a scene
 * object chosen by pozivZaZvezdicu.
 */
using UnityEngine;

/// <summary>
/// Unnumbered members continue from zero, so Interstitial is 1 and V4VC is 2.
/// </summary>
public enum ADCVideoZoneType
{
    None = 0,
    Interstitial,
    V4VC
};


public class Adtools_3 : MonoBehaviour {

    public static bool imaRewardVideo;
    public static bool odgledanvideo;

    /// <summary>
    /// Chooses the receiver of the next finished-video callback; IZ_AS_OdgledanVideo resets it to
    /// true after each use, so false applies to one callback only.
    /// </summary>
    public static bool pozivZaZvezdicu = true;

    public static void showInterstitial(string lokacija)
    {
        if (!Application.isEditor)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("Eclipse_Reklame", lokacija);
                }
            }
        }
    }

    /// <summary>
    /// Returns the flag as it stands when the method ends; only IZ_AS_DaLiImaVideo changes it, so
    /// the result is the last reply stored there.
    /// </summary>
    public static bool DaLiImaVideo()
    {
        Debug.Log("DaLiImaVideo");
        if (!Application.isEditor)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("ImaLiVideoReward", "");
                }
            }
        }
        Debug.Log("Bool promenljiva za video: " + imaRewardVideo);
        return imaRewardVideo;
    }
    public static void PrikaziRewardVideo()
    {
        odgledanvideo = true;
        if (!Application.isEditor)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("ShowRewardVide0", "");
                }
            }
        }
    }
    public void IZ_AS_DaLiImaVideo(string ima)
    {
        Debug.Log("IZ_AS_DaLiImaVideo");
        // Only the exact, case-sensitive string ima counts as available; any other string clears
        // the flag.
        if (ima.Equals("ima"))
        {
            Debug.Log("Udje li u IZ_AS_DaLiImaVideo then grana");
            imaRewardVideo = true;
            Debug.Log("IZ_AS_DaLiImaVideo u da grani imaVideo: " + imaRewardVideo);
        }
        else
        {
            Debug.Log("Udje li u IZ_AS_DaLiImaVideo else grana");
            imaRewardVideo = false;
            Debug.Log("IZ_AS_DaLiImaVideo u ne grani imaVideo: " + imaRewardVideo);
        }
    }

    public void IZ_AS_OdgledanVideo(string ima)
    {
        Debug.Log("IZ_AS_OdgledanVideo");
        if (pozivZaZvezdicu)
        {
            GameObject.Find("Main Camera").SendMessage("OdgledanVideo", ima);
        }
        else
        {
            GameObject.Find("Skripta").SendMessage("nastaviSaKlikPosleVidea", ima);
        }
        pozivZaZvezdicu = true;
    }

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnEnable()
    {
        DontDestroyOnLoad(this.gameObject);
    }
}
