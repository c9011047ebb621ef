/*
 * Loads the music, sound and vibration settings from PlayerPrefs into static flags that
 * SettingsSkripta also reads and writes. It applies them to the background music and voice
 * sources, and plays button feedback according to them.
 */
using UnityEngine;

public class SoundHolderBiranje : MonoBehaviour {
	public static bool muzika = true;
	public static bool zvuk = true;
	public static bool vibracija = true; 
	GameObject Pozadinska;
	public AudioSource DugmeZvuk;
	public AudioSource[] pricanje;
	// Use this for initialization
	void Start () {
		// Same defaults as SettingsSkripta: a missing key becomes 1, meaning on.
		if (!PlayerPrefs.HasKey("muzika"))
		{
			PlayerPrefs.SetInt("muzika",1);
		}
		if (!PlayerPrefs.HasKey("zvuk"))
		{
			PlayerPrefs.SetInt("zvuk",1);
		}
		if (!PlayerPrefs.HasKey("vibracija"))
		{
			PlayerPrefs.SetInt("vibracija",1);
		}

		Pozadinska = GameObject.Find("Pozadinska(Clone)");
		
		if (PlayerPrefs.GetInt("muzika") == 1)
		{
			muzika = true;
			Pozadinska.GetComponent<AudioSource>().volume = 1.0f;
		}
		else
		{
			muzika = false;
			Pozadinska.GetComponent<AudioSource>().volume = 0.0f;
		}

		
		
		if (PlayerPrefs.GetInt("zvuk") == 1)
		{
			zvuk = true;
			foreach (AudioSource audios in pricanje)
			{
				audios.enabled = true;
			}
		}
		else
		{
			zvuk = false;
			foreach (AudioSource audios in pricanje)
			{
				audios.enabled = false;
			}
		}
		
		
		
		if (PlayerPrefs.GetInt("vibracija") == 1)
		{
			vibracija = true;
		}
		else
		{
			vibracija = false;
		}

	}

	/// <summary>
	/// Plays the button sound only when sound is on and vibrates the device only when vibration is
	/// on; the two checks are independent.
	/// </summary>
	public void PustiZvukDugme()
	{
		if (zvuk)
		{
			DugmeZvuk.Play();
		}
		if (vibracija)
		{
			Handheld.Vibrate();
		}
		
	}
}
