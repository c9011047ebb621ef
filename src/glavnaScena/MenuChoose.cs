/*
 * Runs the photo sub-menu opened from the dress-up screen. On enable it hides Sneg and stops the
 * monster's animator. A press and release over the same button opens the take-photo panel or the
 * load-picture panel, or closes this menu and restores the main screen. Handled buttons are
 * reported to ButtonCom in the same "Scena{N}***{name}" form the main screen uses.
 */
using UnityEngine;

public class MenuChoose : MonoBehaviour 
{
	public GameObject Sneg;
	public GameObject SlikajSe;
	public GameObject Glavna;
	public GameObject UcitajSliku;
	public GameObject MeniSlikanjeUcitavanje;
	public GameObject Komunikacija;
	public SoundHolderGlavna zvuci;
	public GameObject Dugmici;
	public GameObject pivotMonster;
	public GameObject ButtonCom;


	string rez=string.Empty;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	/// <summary>
	/// Pauses the monster animation while this menu is open; both close paths re-enable it.
	/// </summary>
	void OnEnable()
	{
		Sneg.SetActive(false);
		pivotMonster.GetComponent<Animator>().enabled=false;
	}

	// Update is called once per frame
	void Update () 
	{
		// Escape restores the main screen like DugmeZatvoriProzor does, but it does not re-enable
		// the monster's collider or send a ButtonCom message.
		if (Input.GetKeyUp (KeyCode.Escape))
		{
			Glavna.SetActive(true);
			gameObject.SetActive(false);
			Dugmici.transform.localPosition=new Vector3(0f,0f,-10f);
			pivotMonster.GetComponent<Animator>().enabled=true;
			Sneg.SetActive(true);
		}

		if(Input.GetMouseButtonDown(0)==true)
		{			
			rez = RaycastFunct(Input.mousePosition);
			if(rez!=string.Empty)
			{
				AnimateButton(GameObject.Find(rez),1);
			}
		}//if mouse down
		
		if(Input.GetMouseButtonUp(0))
		{
			Debug.Log("Slikanje negde klik: "+rez);
			if(rez!=string.Empty && rez!="Zatamni")
			{
				
				AnimateButton(GameObject.Find(rez),2);
				
				string rez2 = RaycastFunct(Input.mousePosition);
				if(rez==rez2)// touch begin and end is the same object
				{
					if(rez2=="DugmeUcitajSliku")
					{
						MeniSlikanjeUcitavanje.SetActive(true);
						UcitajSliku.SetActive(true);
						gameObject.SetActive(false);
						zvuci.PustiZvukDugme();
						// Asks Komunikacija, by message, to start loading a picture.
						Komunikacija.SendMessage("UcitajSliku");
						ButtonCom.SendMessage("ButtonClick","Scena"+GlavnaSkripta.MedvedRedniBroj+"***"+rez2);

					}
					else if(rez2=="DugmeSlikajSe")
					{
						zvuci.PustiZvukDugme();
						MeniSlikanjeUcitavanje.SetActive(true);
						SlikajSe.SetActive(true);
						gameObject.SetActive(false);
						ButtonCom.SendMessage("ButtonClick","Scena"+GlavnaSkripta.MedvedRedniBroj+"***"+rez2);

					}
					else if(rez2=="DugmeZatvoriProzor")
					{
						ButtonCom.SendMessage("ButtonClick","Scena"+GlavnaSkripta.MedvedRedniBroj+"***"+rez2);

						Glavna.SetActive(true);
						zvuci.PustiZvukDugme();
						Dugmici.transform.localPosition=new Vector3(0f,0f,-10f);
						gameObject.SetActive(false);
						Sneg.SetActive(true);
						pivotMonster.GetComponent<Animator>().enabled=true;
						pivotMonster.GetComponent<BoxCollider>().enabled=true;
					}//dugmezatvoriprozor
				}//if player touch down is startes in the same object where it ended
			}//if release mouse
		}
	}

	void AnimateButton(GameObject btn,int Onoff)
	{
		if(Onoff==1)//on
		{
			if(btn.name.Contains("Dugme"))
			{
				btn.GetComponent<Animation>()["DugmeAnim"].speed = 1;//normal direction 1
				btn.GetComponent<Animation>().Play("DugmeAnim");
			}
		}
		else
		{
			if(btn.name.Contains("Dugme"))
			{
				// On release, DugmeAnim plays backwards from its end, undoing the press animation.
				btn.GetComponent<Animation>()["DugmeAnim"].speed = -1f;
				btn.GetComponent<Animation>()["DugmeAnim"].normalizedTime = 1f;
				btn.GetComponent<Animation>().Play("DugmeAnim");
			}
		}
	}
	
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
