/*
 * Runs the camera-photo screen. On enable it starts a webcam feed into the Slika material and
 * scales SlikaPrava to the feed's aspect ratio. Update handles buttons by raycast: a press
 * animates a "Dugme" object forward, and a release plays the animation back and acts only if the
 * same object is still under the pointer. SlikajDugme freezes or restarts the feed, DoneDugme
 * shows an interstitial and closes to ZadnjiMeni, CancelDugme and Escape restore the main scene,
 * and PromeniKameruDugme switches between devices 0 and 1. KameraAktivna records whether
 * TeksturaKamera is playing so the stop paths call Stop only then.
 */
using UnityEngine;
using System.Collections;

public class SlikanjeSkripta : MonoBehaviour {
	
	public GameObject Sneg;
	public GameObject Glavna;
	public GameObject Zatamni;
	
	public GameObject SlikaPrava;
	public GameObject Dugmici;
	public GameObject ZadnjiMeni;
	public GameObject SlicicaTake;
	public GameObject SlicicaRetake;
	public Material Slika;
	
	public GameObject SlikaGame;
	
	public GameObject SwitchCameraDugme;
	
	bool KameraAktivna = false;
	
	private WebCamTexture TeksturaKamera;
	
	/// <summary>
	/// Index into WebCamTexture.devices. It only ever alternates between 0 and 1.
	/// </summary>
	int red_brojKamere = 0;
	
	public string deviceName;
	
	public Collider MeckaCela;
	public GameObject MeckaSve;
	
	public SoundHolderGlavna zvuci;
	
	public GameObject dodaci;

	public GameObject ButtonCom;
	
	
	void OnEnable () {
		
		SlicicaTake.SetActive(true);
        SlicicaRetake.SetActive(false);
		Zatamni.SetActive(true);
		MeckaCela.enabled = true;
       
		
		StartCoroutine(StartCamera());
			
	}
	
	string rez = string.Empty;
	string putanja = string.Empty;

	IEnumerator StartCamera ()
	{
		
		// Dugmici moves to z 10 here and goes back to z -10 when the screen is cancelled.
		Dugmici.transform.localPosition = new Vector3(0, 0, 10);
		
		dodaci.SetActive(false);
		Resources.UnloadUnusedAssets();
		
		WebCamDevice[] devices = WebCamTexture.devices;
		// If any setup step throws (for example, indexing devices when none exist), the error is
		// logged and the coroutine ends with KameraAktivna still false.
		try
		{
		
		
		Resources.UnloadUnusedAssets();	
		
		if(WebCamTexture.devices != null)
		{
		 deviceName = devices[red_brojKamere].name;
		}
		
		if(devices.Length < 2)
		{
			SwitchCameraDugme.SetActive(false);
		}

		// The request is 1280×720 unless the screen is narrower than 1920, in which case the
		// screen's own resolution is requested. The camera may deliver a different size.
		Resolution rezolucija = Screen.currentResolution;

		int szSirina = 1280;
		int sziVisina = 720;

		if (rezolucija.width < 1920)
		{
			szSirina = Screen.currentResolution.width;
			sziVisina = Screen.currentResolution.height;
		}

		TeksturaKamera = new WebCamTexture(deviceName,szSirina,sziVisina);

			SlikaGame.SetActive(true);
		
		TeksturaKamera.Play();
		
		KameraAktivna = true;
		
		Slika.mainTexture = TeksturaKamera;

		

		}
		catch (System.Exception e) { Debug.Log(e.ToString());
					yield break;
					} 
		
	
 
		// The texture reports a small size until real frames arrive, so it is polled every two
		// frames until its height reaches 50.
		while (TeksturaKamera.height < 50 )
		{
		yield return null; // wait a frame until get real values
		yield return null;
		}
		// The x scale is 18 × width / height, so 1280×720 gives 32. Front-facing cameras get a
		// negative scale, which mirrors the image.
		if(devices[red_brojKamere].isFrontFacing)
		{
			SlikaPrava.transform.localRotation = Quaternion.Euler(0,0,0);
			
			SlikaPrava.transform.localScale = new Vector3(-TeksturaKamera.width*18.0f/TeksturaKamera.height, SlikaPrava.transform.localScale.y, SlikaPrava.transform.localScale.z);

		}
		else
		{
			
			SlikaPrava.transform.localRotation = Quaternion.Euler(0,0,0);
			SlikaPrava.transform.localScale = new Vector3(TeksturaKamera.width*18.0f/TeksturaKamera.height, SlikaPrava.transform.localScale.y, SlikaPrava.transform.localScale.z);
			
		}
		
			
	}
	
	
	
	/// <summary>
	/// Stops the feed if it is running, resets the Take icon, disables MeckaCela, shows ZadnjiMeni,
	/// and hides this object and its parent.
	/// </summary>
	IEnumerator ZavshiSlikanje()
	{		
		if(KameraAktivna)
		{
		KameraAktivna = false;
		TeksturaKamera.Stop();
		}
		
		
		SlicicaTake.SetActive(true);
        SlicicaRetake.SetActive(false);
		
		Debug.Log("Stopira kameru");
		MeckaCela.enabled = false;
		ZadnjiMeni.SetActive(true);
		
		gameObject.SetActive(false);
		transform.parent.gameObject.SetActive(false);
		
		yield return null;
	}

	// Update is called once per frame
	void Update () {
	 	
		// Escape resets MeckaSve's transform and restores the main screen, like CancelDugme. It
		// re-enables the Animator on MeckaSve, while Cancel re-enables the one on MeckaCela.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(KameraAktivna)
			{
				KameraAktivna = false;
				TeksturaKamera.Stop();
			}
			
			MeckaSve.transform.position = new Vector3(0,0,0);
			MeckaSve.transform.localScale = new Vector3(1,1,1);
			MeckaSve.transform.rotation = Quaternion.Euler(0,0,0);
			Debug.Log("Slikanje ekran reset 1");

			
			SlicicaTake.SetActive(true);
				SlicicaRetake.SetActive(false);
				SlikaGame.SetActive(false);
			
			Glavna.SetActive(true);
			Zatamni.SetActive(false);
			
			MeckaCela.enabled = true;
			
			Sneg.SetActive(true);

			MeckaSve.GetComponent<Animator>().enabled=true;
			Dugmici.transform.localPosition = new Vector3(0, 0, -10);
			
			dodaci.SetActive(true);
			
			gameObject.SetActive(false);
			transform.parent.gameObject.SetActive(false);
		}
		
		// The name hit on the press is kept in rez, so a release counts only if it hits the same
		// object.
		if (Input.GetMouseButtonDown(0)){			
			rez = RaycastFunct(Input.mousePosition);
			if(rez != string.Empty && rez != "Zatamni"){
				AnimateButton(GameObject.Find(rez), 1);
			}
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			if(rez != string.Empty && rez != "Zatamni")
			{
				AnimateButton(GameObject.Find(rez), 2);
				string rez1 = RaycastFunct (Input.mousePosition);
				
				if(rez == rez1)
				{
					if(rez1 == "SlikajDugme")
					{
					zvuci.PustiSlikaj();
					// While the feed is live, this stops it and shows the Retake icon. When it is
					// already stopped, the Take icon returns and StartCamera builds a new
					// WebCamTexture.
					if(KameraAktivna)
					{
						TeksturaKamera.Stop();
						KameraAktivna = false;
						SlicicaTake.SetActive(false);
        				SlicicaRetake.SetActive(true);
						ButtonCom.SendMessage("ButtonClick",
                    "Scena" + GlavnaSkripta.MedvedRedniBroj.ToString() + "***" + rez1);
						
					}
					else
					{
						SlicicaTake.SetActive(true);
        				SlicicaRetake.SetActive(false);
						StartCoroutine(StartCamera());
					}
						
					}
					else if(rez1 == "DoneDugme")
					{
                        Adtools_3.showInterstitial("Done Slikaj");
						ButtonCom.SendMessage("ButtonClick",
                    "Scena" + GlavnaSkripta.MedvedRedniBroj.ToString() + "***" + rez1);
						
						
						
						
						StartCoroutine(ZavshiSlikanje());
						
					}
					else if(rez1 == "CancelDugme")
					{
						if(KameraAktivna)
					{
						KameraAktivna = false;
						TeksturaKamera.Stop();
					}
						
						
						MeckaSve.transform.position = new Vector3(0,0,0);
						MeckaSve.transform.localScale = new Vector3(1,1,1);
						MeckaSve.transform.rotation = Quaternion.Euler(0,0,0);
						Debug.Log("Slikanje ekran reset 2");
			
						
						Sneg.SetActive(true);
						
						MeckaCela.GetComponent<Animator>().enabled=true;
						
						
						SlicicaTake.SetActive(true);
				SlicicaRetake.SetActive(false);
				SlikaGame.SetActive(false);
						Glavna.SetActive(true);
						Zatamni.SetActive(false);
						
						MeckaCela.enabled = true;
						
						
						Dugmici.transform.localPosition = new Vector3(0, 0, -10);
						
						dodaci.SetActive(true);
						
						gameObject.SetActive(false);
						transform.parent.gameObject.SetActive(false);
					ButtonCom.SendMessage("ButtonClick",
                    "Scena" + GlavnaSkripta.MedvedRedniBroj.ToString() + "***" + rez1);
						
					}
				    else if(rez1 == "PromeniKameruDugme")
				    {
						ButtonCom.SendMessage("ButtonClick",
                    "Scena" + GlavnaSkripta.MedvedRedniBroj.ToString() + "***" + rez1);
						
				    	// Stops the current feed, toggles the device index between 0 and 1, and
				    	// restarts the camera with a new texture.
				    	TeksturaKamera.Stop();
				    	
					if(red_brojKamere == 0)
					{
						red_brojKamere = 1;
					}
					else
					{
						red_brojKamere = 0;
					}
				    		StartCoroutine(StartCamera());		
						}
					}
			}

		}
		
		
		
	}
	
	
	/// <summary>
	/// Onoff 1 plays DugmeAnim forward with the click sound. Any other value plays it in reverse
	/// from its end. Only objects whose name contains "Dugme" are animated.
	/// </summary>
	void AnimateButton(GameObject btn, int Onoff)
	{
		if(Onoff == 1)
			{
				if( btn.name.Contains("Dugme"))
				{
					zvuci.PustiZvukDugme();
					btn.GetComponent<Animation>()["DugmeAnim"].speed = 1;
					btn.GetComponent<Animation>().Play("DugmeAnim");	
				}
				
			}
			else
			{
				if( btn.name.Contains("Dugme"))
				{
					btn.GetComponent<Animation>()["DugmeAnim"].speed = -1;
					btn.GetComponent<Animation>()["DugmeAnim"].normalizedTime = 1;
					btn.GetComponent<Animation>().Play("DugmeAnim");	
				}
			}
	}
	
	/// <summary>
	/// Returns the name of the nearest 3D collider hit within 30 units, or an empty string.
	/// </summary>
	string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		
		Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward*4.71f );
		
		if(Physics.Raycast(ray, out hit, 30))  
		{
			return hit.transform.gameObject.name;
		}
		else return string.Empty;
	}


	
}
