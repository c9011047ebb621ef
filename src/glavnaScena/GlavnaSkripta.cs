/*
 * Drives the dress-up screen. Each frame it raycasts the pointer on press and on release, and only
 * when both hit the same named object does it act on that name. The actions are switching outfit
 * categories, paging through five item slots, applying items through Menjaj, shuffling, changing
 * backgrounds, or moving to other menus. A category button sets KojiOdevniPredmet and toggles its
 * click flag, which shows or hides the item panel. The panel's icons and the item number sent to
 * Menjaj both come from KojiOdevniPredmet, LeftOrRight and the static MedvedRedniBroj. Every
 * handled press, and Escape, is reported to ButtonCom as "Scena{MedvedRedniBroj}***{name}".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GlavnaSkripta : MonoBehaviour 
{
	public GameObject Dugmici;
	public ParticleSystem Efekti;
	public GameObject ZadnjiMeni;
	public GameObject MenuChoose;
	public GameObject Zavesa;
	public MenjajTeksturu Menjaj;
	public PromeniPozadinu MenjajPozadinu;
	/// <summary>
	/// Static, so the 0/1 state of the right-hand button column survives scene loads; Start and the
	/// Home button reset it to 0, and TransformacijaSvihDugmica flips it.
	/// </summary>
	public static int stanjeDugmica=0;

	public GameObject DugmiciHolder;
	public GameObject PrvaGrupa;
	public GameObject DrugaGrupa;

	/// <summary>
	/// 0 shows PrvaGrupa and 1 shows DrugaGrupa; the up/down buttons set it just before calling
	/// Show.
	/// </summary>
	public int prikazDugmica;
	/// <summary>
	/// Item page: 0 means slots map to items 1–5 and sprites 0–4, 1 means items 6–10 and sprites
	/// 5–9; reset to 0 whenever the item panel opens.
	/// </summary>
	public int LeftOrRight;
	public int RedniBrPredmeta;
	/// <summary>
	/// Category index 0–6; it indexes the folder list in getIconPath and is the first argument to
	/// Menjaj.Promeni.
	/// </summary>
	public int KojiOdevniPredmet;

	/// <summary>
	/// Per-category toggle flags; a category press zeroes the other six, so switching to a
	/// different category always opens the panel instead of closing it.
	/// </summary>
	public int click1,click2,click3,click4,click5,click6,click7;
	public GameObject zavesaL;
	public GameObject zavesaD;

	/// <summary>
	/// Static monster number used in the icon folder path and in every ButtonCom message.
	/// </summary>
	public static int MedvedRedniBroj=0;

	public GameObject poz1,poz2,poz3,poz4,poz5,poz6;
	public GameObject zavesaMuzika;

	public SoundHolderGlavna zvuci;
	public GameObject ButtonCom;

	/// <summary>
	/// Name of the object hit on the last press; compared with the release hit so that dragging off
	/// a button does nothing.
	/// </summary>
	string rez=string.Empty;


	
	// Use this for initialization
	void Start () 
	{
		// Reset here because the static value would otherwise carry over from the previous visit
		// to this scene.
		stanjeDugmica=0;
		// Any value other than 1, including an unset key (GetInt then returns 0), disables every
		// AudioSource on the six poz objects and on the curtain.
		if (PlayerPrefs.GetInt ("muzika") != 1)//zvuk regulisan
		{
			AudioSource[] ass=poz1.GetComponents<AudioSource>();
			foreach(AudioSource a in ass)
			{
				a.enabled=false;
			}

			ass=poz2.GetComponents<AudioSource>();
			foreach(AudioSource a in ass)
			{
				a.enabled=false;
			}
			
			ass=poz3.GetComponents<AudioSource>();
			foreach(AudioSource a in ass)
			{
				a.enabled=false;
			}
			
			ass=poz4.GetComponents<AudioSource>();
			foreach(AudioSource a in ass)
			{
				a.enabled=false;
			}
			
			ass=poz5.GetComponents<AudioSource>();
			foreach(AudioSource a in ass)
			{
				a.enabled=false;
			}
			
			ass=poz6.GetComponents<AudioSource>();
			foreach(AudioSource a in ass)
			{
				a.enabled=false;
			}

			zavesaMuzika.GetComponent<AudioSource>().enabled=false;
		}
		// The item panel and the second button group stay hidden until a category press or
		// DugmeDole shows them.
		DugmiciHolder.SetActive (false);
		DrugaGrupa.SetActive (false);

		float aspect=Camera.main.aspect;
		// Worked bounds: 4:3 gives 1.333, inside the range, so it gets the larger curtain and
		// smaller buttons; 16:9 gives 1.778, just above 1.77, and keeps the default scales.
		if(aspect>1.33&&aspect<1.77)
		{
			GameObject go=GameObject.Find("Dugmici/LevoDugmici");
			Zavesa.transform.localScale=new Vector3(1.5f,1.5f,1f);
			go.transform.localScale=new Vector3(0.7f,0.7f,1f);
			DugmiciHolder.transform.localScale=new Vector3(0.8f,0.8f,1f);
		}

		


	}
	
	/// <summary>
	/// Moves the item panel to local (0,1,0) only when have is true; false leaves its position
	/// unchanged.
	/// </summary>
	void HaveBanner(bool have)
	{
		GameObject Div = GameObject.Find ("Dugmici/DugmiciHolder");

		Vector3 adPos = new Vector3(0,1f,0);
		
		if(have)
		{
			Div.transform.localPosition = adPos;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Back key: request an interstitial, start the curtain and scene load, then report
		// "escape" in place of a button name.
		if (Input.GetKeyUp (KeyCode.Escape))
		{
			Adtools_3.showInterstitial("");
			StartCoroutine(IdiNaGlavni());
			ButtonCom.SendMessage("ButtonClick","Scena"+MedvedRedniBroj+"***escape");		}
		



		if(Input.GetMouseButtonDown(0)==true)
		{			
			// Remember what was pressed and play its press animation; an empty string means the
			// ray hit nothing.
			rez = RaycastFunct(Input.mousePosition);

			if(rez!=string.Empty)
			{
				AnimateButton(GameObject.Find(rez),1);
			}
		}//if mouse down
		
		// Empty and "Zatamni" presses are ignored on release; AnimateButton with 2 reaches none of
		// its branches in this class.
		if(Input.GetMouseButtonUp(0)&&(rez!=string.Empty && rez!="Zatamni"))
		{
			AnimateButton(GameObject.Find(rez),2);

			// Raycast again at release; the action fires only when this hit has the same name as
			// the press.
			string rez2 = RaycastFunct(Input.mousePosition);
			if(rez==rez2)// touch begin and end is the same object
			{
				if(rez2=="Dugme0Gore")//Show first group of Buttons
				{
					
					prikazDugmica=0;
					zvuci.PlayPromenaMenu();
					Show(prikazDugmica);
					ButtonCom.SendMessage("ButtonClick","Scena"+MedvedRedniBroj+"***"+rez2);
				}
				else if(rez2=="DugmeDole")//show second group of buttons
				{
					prikazDugmica=1;
					zvuci.PlayPromenaMenu();
					Show(prikazDugmica);
					ButtonCom.SendMessage("ButtonClick","Scena"+MedvedRedniBroj+"***"+rez2);
				
				}//DugmeDole
				else if(rez2=="Dugme1Sesir")
				{
					// Each category branch follows one pattern: set the category index, clear the
					// other six flags, then IsButtonClicked opens the panel if this flag was 0 or
					// closes it if it was 1; the getIconPath result is discarded because
					// ChangeIcons calls it itself.
					KojiOdevniPredmet=0;
					zvuci.PlayDugmeElemGrave();
					click2=0;
					click3=0;
					click4=0;
					click5=0;
					click6=0;
					click7=0;
					IsButtonClicked(ref click1);
					getIconPath();
					ButtonCom.SendMessage("ButtonClick","Scena"+MedvedRedniBroj+"***"+rez2);
				}
				else if(rez2=="Dugme2Naocare")
				{
					KojiOdevniPredmet=1;
					zvuci.PlayDugmeElemGrave();
					click1=0;
					click3=0;
					click4=0;
					click5=0;
					click6=0;
					click7=0;
					IsButtonClicked(ref click2);
					getIconPath();
					ButtonCom.SendMessage("ButtonClick","Scena"+MedvedRedniBroj+"***"+rez2);
                }
				else if(rez2=="Dugme3Majica")
				{
					KojiOdevniPredmet=2;
					zvuci.PlayDugmeElemGrave();
					click1=0;
					click2=0;
					click4=0;
					click5=0;
					click6=0;
					click7=0;
					IsButtonClicked(ref click3);
					getIconPath();
					ButtonCom.SendMessage("ButtonClick","Scena"+MedvedRedniBroj+"***"+rez2);
				}//end 3.
				else if(rez2=="Dugme4Suknja")
				{
					KojiOdevniPredmet=3;
					zvuci.PlayDugmeElemGrave();
					click1=0;
					click2=0;
					click3=0;
					click5=0;
					click6=0;
					click7=0;
					IsButtonClicked(ref click4);
					getIconPath();
					ButtonCom.SendMessage("ButtonClick","Scena"+MedvedRedniBroj+"***"+rez2);
				}
				else if(rez2=="DugmeMenu")
				{
					zvuci.PustiZvukDugme();
					// Toggles the right-hand column between its two animated layouts.
					TransformacijaSvihDugmica();
					ButtonCom.SendMessage("ButtonClick","Scena"+MedvedRedniBroj+"***"+rez2);

				}//menu dugme
				else if(rez2=="Dugme5Dodaci")
				{
					KojiOdevniPredmet=5;
					zvuci.PlayDugmeElemGrave();
					click1=0;
					click2=0;
					click3=0;
					click4=0;
					click6=0;
					click7=0;
					IsButtonClicked(ref click5);
					getIconPath();
					ButtonCom.SendMessage("ButtonClick","Scena"+MedvedRedniBroj+"***"+rez2);

				}
				else if(rez2=="Dugme6Cipele")
				{
					// Shoes use index 4 and accessories use 5 to match the folder order in
					// getIconPath, not the numbers in the button names.
					KojiOdevniPredmet=4;
					zvuci.PlayDugmeElemGrave();
					click1=0;
					click2=0;
					click3=0;
					click4=0;
					click5=0;
					click7=0;
					IsButtonClicked(ref click6);
					getIconPath();
					ButtonCom.SendMessage("ButtonClick","Scena"+MedvedRedniBroj+"***"+rez2);

				}
				else if(rez2=="Dugme12Ogrlice")
				{
					KojiOdevniPredmet=6;
					zvuci.PlayDugmeElemGrave();
					click1=0;
					click2=0;
					click3=0;
					click4=0;
					click5=0;
					click6=0;
					IsButtonClicked(ref click7);
					getIconPath();
					ButtonCom.SendMessage("ButtonClick","Scena"+MedvedRedniBroj+"***"+rez2);

				}
				else if(rez2=="Dugme7Pozadine")
				{
					zvuci.PustiZvukDugme();
					// Both background buttons call the same change; they differ only in the sound
					// played.
					MenjajPozadinu.Promeni(false);
					ButtonCom.SendMessage("ButtonClick","Scena"+MedvedRedniBroj+"***"+rez2);
				}
				else if(rez2=="PozadinaMenjajj")
				{
					MenjajPozadinu.Promeni(false);
					zvuci.Magija();
					ButtonCom.SendMessage("ButtonClick","Scena"+MedvedRedniBroj+"***"+rez2);
				}
				else if(rez2=="Dugme9Home")
				{
					zvuci.PustiZvukDugme();
					ButtonCom.SendMessage("ButtonClick","Scena"+MedvedRedniBroj+"***"+rez2);
					stanjeDugmica=0;
					// Resets the static column state before leaving, then the curtain covers the
					// scene load.
					StartCoroutine(IdiNaGlavni());
				}
				else if(rez2=="Dugme8Kamera")
				{
					zvuci.PustiZvukDugme();
					// Pushes the button root to z=10 while the photo menu is open; MenuChoose
					// moves it to z=-10 when it closes.
					Dugmici.transform.localPosition=new Vector3(0f,0f,10f);
					gameObject.SetActive(false);
					MenuChoose.SetActive(true);
					
					ButtonCom.SendMessage("ButtonClick","Scena"+MedvedRedniBroj+"***"+rez2);

				}
				else if(rez2=="Dugme11Save")
				{
					zvuci.PustiZvukDugme();
					Dugmici.transform.localPosition=new Vector3(0f,0f,0f);
					gameObject.SetActive(false);
					ZadnjiMeni.SetActive(true);
					ButtonCom.SendMessage("ButtonClick","Scena"+MedvedRedniBroj+"***"+rez2);

				}
				else if(rez2=="Dugme10Shuffle")
				{
					zvuci.PustiZvukDugme();
					ButtonCom.SendMessage("ButtonClick","Scena"+MedvedRedniBroj+"***"+rez2);
					StartCoroutine(Shuffle());
				}
				else if(rez2=="DugmeLevo")
				{
					// Paging replays the slot animations, switches page and reloads icons for the
					// current category; the page is reset to 0 the next time the panel opens.
					DugmiciGraveAnim();
					LeftOrRight=0;
					ChangeIcons();
					zvuci.PlayDugmeElemGrave();
					ButtonCom.SendMessage("ButtonClick","Scena"+MedvedRedniBroj+"***"+rez2);

				}
				else if(rez2=="DugmeDesno")
				{
					DugmiciGraveAnim();
					LeftOrRight=1;
					ChangeIcons();
					zvuci.PlayDugmeElemGrave();
					ButtonCom.SendMessage("ButtonClick","Scena"+MedvedRedniBroj+"***"+rez2);

				}
				else if(rez2=="ButtonElem1")
				{
					RedniBrPredmeta=1;
					// Example: on the right page (LeftOrRight 1) ButtonElem1 gives item 6, so
					// Menjaj.Promeni receives (KojiOdevniPredmet, 6, false).
					int odevniPredmet=BrOdevnogPredmeta(RedniBrPredmeta);
					Menjaj.Promeni(KojiOdevniPredmet,odevniPredmet,false);
					Efekti.Emit(4);
					GameObject dugme = GameObject.Find("Dugmici/DugmiciHolder/DugmiciElementi/ButtonElem1");
					dugme.GetComponent<Animator>().SetTrigger("click");
					zvuci.PlayClick();
					ButtonCom.SendMessage("ButtonClick","Scena"+MedvedRedniBroj+"***"+rez2);
				}
				else if(rez2=="ButtonElem2")
				{
					RedniBrPredmeta=2;
					int odevniPredmet=BrOdevnogPredmeta(RedniBrPredmeta);
					Menjaj.Promeni(KojiOdevniPredmet,odevniPredmet,false);
					Efekti.Emit(4);
					GameObject dugme = GameObject.Find("Dugmici/DugmiciHolder/DugmiciElementi/ButtonElem2");
					dugme.GetComponent<Animator>().SetTrigger("click");
					zvuci.PlayClick();
					ButtonCom.SendMessage("ButtonClick","Scena"+MedvedRedniBroj+"***"+rez2);
				}
				else if(rez2=="ButtonElem3")
				{
					RedniBrPredmeta=3;
					int odevniPredmet=BrOdevnogPredmeta(RedniBrPredmeta);
					Menjaj.Promeni(KojiOdevniPredmet,odevniPredmet,false);
					Efekti.Emit(4);
					GameObject dugme = GameObject.Find("Dugmici/DugmiciHolder/DugmiciElementi/ButtonElem3");
					dugme.GetComponent<Animator>().SetTrigger("click");
					zvuci.PlayClick();
					ButtonCom.SendMessage("ButtonClick","Scena"+MedvedRedniBroj+"***"+rez2);
				}
				else if(rez2=="ButtonElem4")
				{
					RedniBrPredmeta=4;
					int odevniPredmet=BrOdevnogPredmeta(RedniBrPredmeta);
					Menjaj.Promeni(KojiOdevniPredmet,odevniPredmet,false);
					Efekti.Emit(4);
					GameObject dugme = GameObject.Find("Dugmici/DugmiciHolder/DugmiciElementi/ButtonElem4");
					dugme.GetComponent<Animator>().SetTrigger("click");
					zvuci.PlayClick();
					ButtonCom.SendMessage("ButtonClick","Scena"+MedvedRedniBroj+"***"+rez2);
				}
				else if(rez2=="ButtonElem5")
				{
					RedniBrPredmeta=5;
					int odevniPredmet=BrOdevnogPredmeta(RedniBrPredmeta);
					Menjaj.Promeni(KojiOdevniPredmet,odevniPredmet,false);
					Efekti.Emit(4);
					GameObject dugme = GameObject.Find("Dugmici/DugmiciHolder/DugmiciElementi/ButtonElem5");
					dugme.GetComponent<Animator>().SetTrigger("click");
					zvuci.PlayClick();
					ButtonCom.SendMessage("ButtonClick","Scena"+MedvedRedniBroj+"***"+rez2);
				}
				else if(rez2=="PivotMonster")
				{					
					GameObject ac = GameObject.Find("PivotMonster");
					ac.GetComponent<Animator>().SetTrigger("prica");

					GameObject poz=GameObject.Find("PozadineDodaci/PozadinaSuma");
					if(poz)
					{
						Animator anim=poz.GetComponent<Animator>();
						anim.SetTrigger("svetli");
					}
					zvuci.pustiRandom();
					ButtonCom.SendMessage("ButtonClick","Scena"+MedvedRedniBroj+"***"+rez2);

				}
				// Runs after any release that matched its press, whether or not a branch handled
				// the name.
				Resources.UnloadUnusedAssets();
			}//if player touch down is startes in the same object where it ended
		}//if release mouse
	}//update

	/// <summary>
	/// Builds the Resources folder for the current monster and category; for example,
	/// MedvedRedniBroj 2 and KojiOdevniPredmet 4 give "Ikone/Monster2/Cipele". KojiOdevniPredmet
	/// must stay within 0–6.
	/// </summary>
	string getIconPath()
	{
		string[] predFold = { "Kape", "Naocare", "Bluze","Pantalone","Cipele", "Dodaci","Ogrlice"};
		return "Ikone/Monster"+MedvedRedniBroj+"/"+predFold[KojiOdevniPredmet];

	}

	void ChangeIcons()
	{
		GameObject ButEl1= GameObject.Find("Dugmici/DugmiciHolder/DugmiciElementi/ButtonElem1/Icon");
		GameObject ButEl2= GameObject.Find("Dugmici/DugmiciHolder/DugmiciElementi/ButtonElem2/Icon");
		GameObject ButEl3= GameObject.Find("Dugmici/DugmiciHolder/DugmiciElementi/ButtonElem3/Icon");
		GameObject ButEl4= GameObject.Find("Dugmici/DugmiciHolder/DugmiciElementi/ButtonElem4/Icon");
		GameObject ButEl5= GameObject.Find("Dugmici/DugmiciHolder/DugmiciElementi/ButtonElem5/Icon");
		
	
		// GameObject.Find returns only active objects, so right after the panel is hidden all five
		// lookups fail and no sprites are loaded.
		if(ButEl1&&ButEl2&&ButEl3&&ButEl4&&ButEl5)
		{
			// The folder needs at least five sprites for the left page and ten for the right, used
			// in the order LoadAll returns them.
			Sprite[] textures=Resources.LoadAll<Sprite>(getIconPath());
			
			if(LeftOrRight==0)
			{
				ButEl1.GetComponent<SpriteRenderer>().sprite=textures[0];
				ButEl2.GetComponent<SpriteRenderer>().sprite=textures[1];
				ButEl3.GetComponent<SpriteRenderer>().sprite=textures[2];
				ButEl4.GetComponent<SpriteRenderer>().sprite=textures[3];
				ButEl5.GetComponent<SpriteRenderer>().sprite=textures[4];
			}
			else
			{
				ButEl1.GetComponent<SpriteRenderer>().sprite=textures[5];
				ButEl2.GetComponent<SpriteRenderer>().sprite=textures[6];
				ButEl3.GetComponent<SpriteRenderer>().sprite=textures[7];
				ButEl4.GetComponent<SpriteRenderer>().sprite=textures[8];
				ButEl5.GetComponent<SpriteRenderer>().sprite=textures[9];
			}
		}//if icons not null
	}//change icons

	/// <summary>
	/// Maps slot 1–5 to item 1–5 on the left page or 6–10 on the right; any other LeftOrRight value
	/// yields 0.
	/// </summary>
	int BrOdevnogPredmeta(int brPredmeta)
	{
		if(LeftOrRight==0)
		{
			return brPredmeta;
		}
		else if(LeftOrRight==1)
		{
			return brPredmeta+5;
		}
		return 0;
	}

	/// <summary>
	/// Toggle: a flag of 0 shows the panel and becomes 1, and a flag of 1 hides it and becomes 0.
	/// </summary>
	void IsButtonClicked(ref int click)
	{
		if(click==0)
		{
			DugmiciElemBehaviour(click);
			click =1;
		}
		else
		{
			DugmiciElemBehaviour(click);
			click =0;
		}
	}

	/// <summary>
	/// Values other than 0 or 1 leave both groups unchanged.
	/// </summary>
	void Show(int i)
	{
		if(i == 0)
		{
			PrvaGrupa.SetActive(true);
			DrugaGrupa.SetActive(false);
		}
		else if(i == 1)
		{
			DrugaGrupa.SetActive(true);
			PrvaGrupa.SetActive(false);
		}
	}



	
	/// <summary>
	/// Each slot has its own trigger name, Grave1Up through Grave5Up; all five buttons must be
	/// active or Find returns null.
	/// </summary>
	void DugmiciGraveAnim()
	{
		GameObject dugme1 = GameObject.Find("Dugmici/DugmiciHolder/DugmiciElementi/ButtonElem1");
		dugme1.GetComponent<Animator>().SetTrigger("Grave1Up");
		GameObject dugme2 = GameObject.Find("Dugmici/DugmiciHolder/DugmiciElementi/ButtonElem2");
		dugme2.GetComponent<Animator>().SetTrigger("Grave2Up");
		GameObject dugme3 = GameObject.Find("Dugmici/DugmiciHolder/DugmiciElementi/ButtonElem3");
		dugme3.GetComponent<Animator>().SetTrigger("Grave3Up");
		GameObject dugme4 = GameObject.Find("Dugmici/DugmiciHolder/DugmiciElementi/ButtonElem4");
		dugme4.GetComponent<Animator>().SetTrigger("Grave4Up");
		GameObject dugme5 = GameObject.Find("Dugmici/DugmiciHolder/DugmiciElementi/ButtonElem5");
		dugme5.GetComponent<Animator>().SetTrigger("Grave5Up");
	}

	/// <summary>
	/// Showing resets to the left page and replays the panel and slot animations before the icons
	/// refresh; hiding deactivates the holder first, so the following ChangeIcons finds nothing.
	/// </summary>
	void DugmiciElemBehaviour(int dugmiciElem)
	{
		if(dugmiciElem == 0)//prikazi gore/dole sipke
		{
			LeftOrRight=0;
			DugmiciHolder.SetActive(true);
			HaveBanner(false);
			DugmiciHolder.GetComponent<Animator>().SetTrigger("show");
			DugmiciGraveAnim();
		}
		else
		{
			DugmiciHolder.SetActive(false);
		}
		ChangeIcons();
	}
	
	/// <summary>
	/// Flips between two layouts by firing paired triggers (dole/levo against gore/desno) and
	/// toggling the static stanjeDugmica to match.
	/// </summary>
	void TransformacijaSvihDugmica()
	{
		GameObject objKam = GameObject.Find("Dugmici/DesnoDugmici/Dugme8Kamera");	
		GameObject objSave = GameObject.Find("Dugmici/DesnoDugmici/Dugme11Save");
		GameObject objPozadina = GameObject.Find("Dugmici/DesnoDugmici/Dugme7Pozadine");
		GameObject objMenu = GameObject.Find("Dugmici/DesnoDugmici/Dugme9Home");
		if(stanjeDugmica == 0)
		{
			objKam.GetComponent<Animator>().SetTrigger("dole");
			objPozadina.GetComponent<Animator>().SetTrigger("dole");
			objSave.GetComponent<Animator>().SetTrigger("dole");
			objMenu.GetComponent<Animator>().SetTrigger("levo");
			stanjeDugmica=1;
		}
		else
		{
			objKam.GetComponent<Animator>().SetTrigger("gore");
			objPozadina.GetComponent<Animator>().SetTrigger("gore");
			objSave.GetComponent<Animator>().SetTrigger("gore");
			objMenu.GetComponent<Animator>().SetTrigger("desno");
			stanjeDugmica=0;
		}
	}
		
	/// <summary>
	/// Random.Range with int bounds excludes the upper bound, so each item is 1–10, the same range
	/// BrOdevnogPredmeta produces. Categories change one at a time 0.1 s apart, then the background
	/// changes and ten particles are emitted.
	/// </summary>
	IEnumerator Shuffle()
	{
		int randomOdevniPred1 = UnityEngine.Random.Range(1, 11);
		int randomOdevniPred2 = UnityEngine.Random.Range(1, 11);
		int randomOdevniPred3 = UnityEngine.Random.Range(1, 11);
		int randomOdevniPred4 = UnityEngine.Random.Range(1, 11);
		int randomOdevniPred5 = UnityEngine.Random.Range(1, 11);
		int randomOdevniPred6 = UnityEngine.Random.Range(1, 11);
		int randomOdevniPred7 = UnityEngine.Random.Range(1, 11);

		Menjaj.Promeni(0, randomOdevniPred1,true);//glava
		yield return new WaitForSeconds(0.1f);
		Menjaj.Promeni(4, randomOdevniPred2,true);//noge
		yield return new WaitForSeconds(0.1f);
		Menjaj.Promeni(1, randomOdevniPred3,true);//oci
		yield return new WaitForSeconds(0.1f);
		Menjaj.Promeni(2, randomOdevniPred4,true);//telo
		yield return new WaitForSeconds(0.1f);
		Menjaj.Promeni(3, randomOdevniPred5,true);//suknja
		yield return new WaitForSeconds(0.1f);
		Menjaj.Promeni(5, randomOdevniPred6,true);//dodaci
		yield return new WaitForSeconds(0.1f);
		Menjaj.Promeni(6, randomOdevniPred7,true);//ogrlice
		yield return new WaitForSeconds(0.1f);

		MenjajPozadinu.Promeni(true);
		Efekti.Emit(10);
	}

	/// <summary>
	/// Shows the curtain and waits one second before loading the selection scene.
	/// </summary>
	IEnumerator IdiNaGlavni()
	{
		Zavesa.SetActive(true);
		yield return new WaitForSeconds(1f);
		Application.LoadLevel("ScenaBiranje");
	}
	
	/// <summary>
	/// Only Onoff 1 on an object whose name contains "Dugme" has any effect; it plays DugmeAnim
	/// forward, after a shuffle sound for the shuffle button.
	/// </summary>
	void AnimateButton(GameObject btn,int Onoff)
	{
		if(Onoff==1)//on
		{
			if(btn.name.Contains("Dugme"))
			{
				if(btn.name.Contains("Shuffle"))
				{
					zvuci.PustiShuffle();
				}
				btn.GetComponent<Animation>()["DugmeAnim"].speed = 1;//normal direction 1
				btn.GetComponent<Animation>().Play("DugmeAnim");
			}
		}
	}
	
	/// <summary>
	/// Returns the name of the transform hit within 30 units along the camera ray through the
	/// pointer, or an empty string; callers compare these names directly.
	/// </summary>
	string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(tach+Vector3.forward*4.71f);			
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
	
}
