/*
 * Drives a photo preview screen. SlikaPutanja loads an image file into a texture and shows it on
 * SlikaPrava. Each frame, Escape or CancelDugme restores the main scene and hides this object and
 * its parent. DoneDugme runs Zavrshi to show ZadnjiMeni, and SlikajDugme sends "UcitajSliku" to
 * Komunikacija. A press plays a button's animation forward, a release plays it backward, and a
 * click counts only if both hit the same collider.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UcitavanjeSlike : MonoBehaviour {


	public GameObject Sneg;
	public GameObject Glavna;
	public GameObject Zatamni, ZadnjiMeni, SlicicaTake, SlicicaRetake;
	public Material Slika;
	public GameObject SlikaGame, SlikaPrava, SwitchCameraDugme;
	public Collider MeckaCela;
	public GameObject Komunikacija;
	public GameObject MeckaSve;
	public SoundHolderGlavna zvuci;
	public GameObject Dugmici;
	public GameObject dodaci, ButtonCom;
	private string rez = string.Empty, putanja = string.Empty;
	/// <summary>
	/// Keeps the last loaded texture so it can be destroyed when a newer one replaces it.
	/// </summary>
	private Texture2D ucitana;

	void OnEnable () {

		Zatamni.SetActive(true);

		SlicicaTake.SetActive(false);
		SlicicaRetake.SetActive(true);
		SwitchCameraDugme.SetActive(false);
		MeckaCela.enabled = true;

	}

	void Start () 
	{
	}


	// Update is called once per frame
	void Update () {

		if(Input.GetKeyUp (KeyCode.Escape)) 
		{

			// Puts MeckaSve back at the origin with unit scale and no rotation. The cancel branch
			// repeats the same reset.
			MeckaSve.transform.position = new Vector3(0,0,0);
			MeckaSve.transform.localScale = new Vector3(1,1,1);
			MeckaSve.transform.rotation = Quaternion.Euler(0,0,0);

			Debug.Log("Ucitavanje ekran reset 1");


			SwitchCameraDugme.SetActive(true);
			MeckaCela.enabled = true;

			Zatamni.SetActive(false);
			SlikaGame.SetActive(false);

			Glavna.SetActive(true);
			Dugmici.transform.localPosition = new Vector3(0,0,-10);
			dodaci.SetActive(true);
			Sneg.SetActive(true);
			MeckaSve.GetComponent<Animator>().enabled = true;

			this.gameObject.SetActive(false);
			// Deactivating the parent as well hides the whole screen, not just this object.
			transform.parent.gameObject.SetActive(false);



		}

		if (Input.GetMouseButtonDown (0)) {
			rez = RaycastFunct (Input.mousePosition);
			if (rez != string.Empty && rez != "Zatamni") {
				AnimateButton (GameObject.Find(rez), 1);
			}
		} 
		if (Input.GetMouseButtonUp (0) && rez != string.Empty && rez != "Zatamni") {
			// The backward animation plays on every release over a button, even when the click is
			// cancelled, so the button always returns.
			AnimateButton (GameObject.Find (rez), 2);
			string pom = RaycastFunct (Input.mousePosition);


			if (rez == pom) {
				if (pom == "SlikajDugme") {
					// The report includes the scene number, for example "Scena3***SlikajDugme"
					// when MedvedRedniBroj is 3.
					ButtonCom.SendMessage("ButtonClick", "Scena" + GlavnaSkripta.MedvedRedniBroj.ToString() + "***" +pom);

					Komunikacija.SendMessage ("UcitajSliku");

				} else if (pom == "DoneDugme") {
					Adtools_3.showInterstitial("Done!");

					ButtonCom.SendMessage("ButtonClick", "Scena" + GlavnaSkripta.MedvedRedniBroj.ToString() + "***" +pom);

					StartCoroutine (Zavrshi ());

				} else if (pom == "CancelDugme") {
					MeckaSve.transform.position = new Vector3(0,0,0);
					MeckaSve.transform.localScale = new Vector3(1,1,1);
					MeckaSve.transform.rotation = Quaternion.Euler(0,0,0);

					Debug.Log("Ucitavanje ekran reset 2");


					SwitchCameraDugme.SetActive(true);
					MeckaCela.enabled = true;

					Zatamni.SetActive(false);
					SlikaGame.SetActive(false);

					Glavna.SetActive(true);
					Dugmici.transform.localPosition = new Vector3(0,0,-10);
					dodaci.SetActive(true);
					Sneg.SetActive(true);
				MeckaSve.GetComponent<Animator>().enabled = true;

					this.gameObject.SetActive(false);
					transform.parent.gameObject.SetActive(false);
					ButtonCom.SendMessage("ButtonClick", "Scena" + GlavnaSkripta.MedvedRedniBroj.ToString() + "***" +pom);

				}
			}
		}
	}



	public void SlikaPutanja(string path)
	{
		StartCoroutine (Ucitavam (path));
	}

	private IEnumerator Ucitavam(string path)
	{
		Debug.Log ("path: " + path);

		Texture2D teks = new Texture2D(4, 4, TextureFormat.ARGB32, false);
		WWW www =  new WWW("file:///"+path);
		yield return www;
	

		 if(!string.IsNullOrEmpty(www.error))
		 {
			www.Dispose();
			Destroy(teks);
			yield break;
		 }

		www.LoadImageIntoTexture(teks);
		SlikaPrava.transform.localRotation = Quaternion.Euler(0, 0, 0);
		
		// The x scale becomes the aspect ratio times 18 while y and z stay as they are. For
		// example, a 1920x1080 image gives 1920*18/1080 = 32.
		SlikaPrava.transform.localScale = new Vector3(teks.width*18f/teks.height, SlikaPrava.transform.localScale.y, SlikaPrava.transform.localScale.z);
		SlikaGame.SetActive(true);
		Slika.mainTexture = teks;
		// The old texture is destroyed only after the material points at the new one.
		Destroy(ucitana);
		ucitana = teks;
		www.Dispose();

	}
	/// <summary>
	/// All the work happens before the single yield, so the coroutine finishes in the frame it
	/// starts.
	/// </summary>
	private IEnumerator Zavrshi(){
		SlicicaTake.SetActive(true);
		SlicicaRetake.SetActive(false);

		SwitchCameraDugme.SetActive(true);
		MeckaCela.enabled = false;
		ZadnjiMeni.SetActive(true);


		this.gameObject.SetActive(false);
		transform.parent.gameObject.SetActive(false);
		yield return null;
	}

	/// <summary>
	/// Onoff 1 plays the sound and "DugmeAnim" forward. Any other value plays it backward from the
	/// end (speed -1, normalizedTime 1). Names without "Dugme" are ignored.
	/// </summary>
	private void AnimateButton(GameObject btn, int Onoff) {
		if (Onoff == 1) {
				if (btn.name.Contains ("Dugme")) {
				
				zvuci.PustiZvukDugme ();
				btn.GetComponent<Animation> ()["DugmeAnim"].speed = 1;
				btn.GetComponent<Animation> ().Play ("DugmeAnim");
			}
		} else 
				if (btn.name.Contains ("Dugme")) {
					
					btn.GetComponent<Animation> ()["DugmeAnim"].speed = -1;
					btn.GetComponent<Animation> () ["DugmeAnim"].normalizedTime = 1;
					btn.GetComponent<Animation> ().Play ("DugmeAnim");
		}

	}
	
	
	private string RaycastFunct(Vector3 tach) {
		// The ray reaches only 30 units. It returns the first hit's name, or an empty string.
		Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward*4.71f);
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit, 30f))
			return hit.transform.name;
		
		return string.Empty;
	}
}
