/*
 * Declares static ad state fields, a settings object reference and an interstitial entry point.
 */
using UnityEngine;

public class AD_tools : MonoBehaviour {
	public static bool prikazana_reklama = false;
	public static float end_time;
	public GameObject klasa_SettingsSkripta;
	
	public static void showInterstitial(string lokacija, bool cekajKes)
	{
	}
	

}
