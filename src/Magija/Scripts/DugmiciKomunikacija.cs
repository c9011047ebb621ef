/*
 * Forwards a button label to a Java method on the current Android activity through UnityPlayer; in
 * the editor the call is skipped entirely.
 */
using UnityEngine;

public class DugmiciKomunikacija : MonoBehaviour
{
    

    public void ButtonClick(string button)
    {
        if (!Application.isEditor)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("callFlurry", button);
                }
            }
            Debug.Log(button);
        }
    }

}
