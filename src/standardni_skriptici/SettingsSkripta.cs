/*
 * Drives the settings screen. It loads the music, sound and vibration choices from PlayerPrefs
 * into the static flags of SoundHolderBiranje and the on/off objects. The pointer can toggle these
 * choices or drag a slider that sets the global listener volume, and the choices are written back
 * before the screen hides itself. Touches are resolved by raycasting and matching object names,
 * and a button acts only when the same object is hit on press and on release. Stored values are 1
 * for on and 2 for off.
 */
using UnityEngine;

public class SettingsSkripta : MonoBehaviour {

	public AudioSource Pozadinska;
	public GameObject MusicONGame;
	public GameObject MusicOFFGame;

	public GameObject SoundONGame;
	public GameObject SoundOFFGame;

	public GameObject VibrationONGame;
	public GameObject VibrationOFFGame;

	bool SliderPoceo = false;
	Vector3 PocetakMis = Vector3.zero;
	public Transform Slider;
	Vector3 PocetnaSlider = Vector3.zero;

	public GameObject ButtonCom;
	public AudioSource[] pricanje;

	string rez = string.Empty;

	// Use this for initialization
	void Start () {
		
		// Needs an object named Pozadinska(Clone) with an AudioSource in the scene, otherwise this
		// line throws.
		Pozadinska = 	GameObject.Find("Pozadinska(Clone)").GetComponent<AudioSource>();
		
		// Missing keys default to on (1); the reads below treat any value other than 1 as off.
		if (!PlayerPrefs.HasKey("muzika"))
		{
			PlayerPrefs.SetInt("muzika", 1);
		}
		if (!PlayerPrefs.HasKey("zvuk"))
		{
			PlayerPrefs.SetInt("zvuk", 1);
		}
		if (!PlayerPrefs.HasKey("vibracija"))
		{
			PlayerPrefs.SetInt("vibracija", 1);
		}
		if (PlayerPrefs.GetInt("muzika") == 1)
		{
			MusicONGame.SetActive(true);
			SoundHolderBiranje.muzika = true;
			Pozadinska.volume = 1.0f;
		}
		else
		{
			MusicOFFGame.SetActive(true);
			SoundHolderBiranje.muzika = false;
			Pozadinska.volume = 0.0f;
		}

		if (PlayerPrefs.GetInt("zvuk") == 1)
		{
			SoundONGame.SetActive(true);
			SoundHolderBiranje.zvuk = true;
			foreach (AudioSource audios in pricanje)
			{
				audios.enabled = true;
			}
		}
		else
		{
			SoundOFFGame.SetActive(true);
			SoundHolderBiranje.zvuk = false;
			foreach (AudioSource audios in pricanje)
			{
				audios.enabled = false;
			}
		}

		if (PlayerPrefs.GetInt("vibracija") == 1)
		{
			VibrationONGame.SetActive(true);
			SoundHolderBiranje.vibracija = true;
		}
		else
		{
			VibrationOFFGame.SetActive(true);
			SoundHolderBiranje.vibracija = false;
		}
		// Maps volume 0..1 to slider x -5..5, for example volume 0.7 gives x = 2.
		Slider.position = new Vector3((AudioListener.volume - 0.5f) * 10, Slider.position.y, Slider.position.z);
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			SacuvajIZatvori();
		}
		if (Input.GetMouseButtonDown(0))
		{
			rez = RaycastFunct(Input.mousePosition);
			// Empty hits and Zatamni are ignored; a hit on Slider starts a drag instead of
			// pressing a button.
			if (rez != string.Empty && rez != "Zatamni" && rez != "Slider")
			{
				AnimateButton(GameObject.Find(rez), 1);
			}
			else if (rez == "Slider")
			{
				PocetakMis = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				PocetnaSlider = Slider.position;
				SliderPoceo = true;
			}
		}
		if (Input.GetMouseButton(0))
		{
			if (SliderPoceo)
			{
				// The target x is clamped to -5..5, and the volume follows the inverse of the
				// Start mapping, for example x = -3 gives 0.2. The slider itself moves at most 1
				// unit per frame toward the target, so it can lag behind the volume.
				float potencijalna = Mathf.Clamp(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, -5, 5);
				Slider.position = Vector3.MoveTowards(Slider.position, new Vector3(potencijalna, Slider.position.y, Slider.position.z), 1);
				AudioListener.volume = (potencijalna / 10) + 0.5f;
			}
		}
		if (Input.GetMouseButtonUp(0))
		{
			SliderPoceo = false;
			// rez still holds the name from the press, so this fires only if the release hits the
			// same object.
			if (rez != string.Empty && rez !="Zatamni")
			{
				AnimateButton(GameObject.Find(rez), 2);
				string izlazniRaycast = RaycastFunct(Input.mousePosition);
				if (rez == izlazniRaycast)
				{
					
					
					if (izlazniRaycast == "DugmeMuzika")
					{
						if (SoundHolderBiranje.muzika)
						{
							MusicOFFGame.SetActive(true);
							MusicONGame.SetActive(false);
							SoundHolderBiranje.muzika = false;
							Pozadinska.volume = 0.0f;
							
						}
						else
						{
							MusicONGame.SetActive(true);
							MusicOFFGame.SetActive(false);
							SoundHolderBiranje.muzika = true;
							Pozadinska.volume = 1.0f;
						}
						ButtonCom.SendMessage("ButtonClick", "Setting***" + izlazniRaycast);
					} 
					else if (izlazniRaycast == "DugmeSounds")
					{
						if (SoundHolderBiranje.zvuk)
						{
							SoundOFFGame.SetActive(true);
							SoundONGame.SetActive(false);
							SoundHolderBiranje.zvuk = false;
							foreach (AudioSource audios in pricanje)
							{
								audios.enabled = false;
							}
						}
						else
						{
							SoundOFFGame.SetActive(false);
							SoundONGame.SetActive(true);
							SoundHolderBiranje.zvuk = true;
							foreach (AudioSource audios in pricanje)
							{
								audios.enabled = true;
							}
						}
						ButtonCom.SendMessage("ButtonClick", "Setting***" + izlazniRaycast);
					}
					else if (izlazniRaycast == "DugmeVibracija")
					{
						// Unlike music and sound, this toggle sends no ButtonClick message.
						if (SoundHolderBiranje.vibracija)
						{
							VibrationONGame.SetActive(false);
							VibrationOFFGame.SetActive(true);
							SoundHolderBiranje.vibracija = false;
						}
						else
						{
							VibrationONGame.SetActive(true);
							VibrationOFFGame.SetActive(false);
							SoundHolderBiranje.vibracija = true;
						}
					}
					else if (izlazniRaycast == "DugmeBack")
					{
						ButtonCom.SendMessage("ButtonClick", "Setting***" + izlazniRaycast);
						SacuvajIZatvori();
					}
					else if(izlazniRaycast == "DugmeClose(Restore)"){
						GameObject.Find("KontroloriOS").SendMessage("RestorePurchase");
					}
				}
			}


		}
	}

	/// <summary>
	/// Writes 1 or 2 for each flag, flushes PlayerPrefs to disk, then deactivates the settings
	/// object; both Escape and DugmeBack end here.
	/// </summary>
	void SacuvajIZatvori()
	{
		if (SoundHolderBiranje.muzika)
		{
			PlayerPrefs.SetInt("muzika", 1);
		}
		else
		{
			PlayerPrefs.SetInt("muzika", 2);
		}

		if (SoundHolderBiranje.zvuk)
		{
			PlayerPrefs.SetInt("zvuk", 1);
		}
		else
		{
			PlayerPrefs.SetInt("zvuk", 2);
		}

		if (SoundHolderBiranje.vibracija)
		{
			PlayerPrefs.SetInt("vibracija", 1);
		}
		else
		{
			PlayerPrefs.SetInt("vibracija", 2);
		}
		PlayerPrefs.Save();
		this.gameObject.SetActive(false);
	}

	void AnimateButton(GameObject btn,int Onoff)
	{
		if (Onoff == 1)
		{
		}
		else
		{
		}
	}

	/// <summary>
	/// Returns the name of the first collider within 30 units along the ray through the pointer, or
	/// an empty string when nothing is hit.
	/// </summary>
	string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;

		Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30.0F))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
