/*
 * Runs an about panel. At start it fills three link labels and a long credits text. Each frame it
 * closes on Escape, or turns a matching press and release over a named collider into an action.
 * Back hides the panel and the link buttons open a web page. Every handled action is reported to
 * ButtonCom as a "ButtonClick" message.
 */
using UnityEngine;

public class About : MonoBehaviour {

	public GameObject about_text;
	public GameObject ButtonCom;
	public TextMesh gplus, face, pPolicy;
	/// <summary>
	/// Holds the name hit on mouse press. The release branch compares the name hit on release
	/// against it.
	/// </summary>
	private string rez = string.Empty;

	void Start () {
		gplus.text = "https://community.example/halloween-games";
		face.text = "https://social.example/studio-page";
		pPolicy.text = "http://studio.example/privacy-policy";
		about_text.GetComponent<TextMesh>().text = "About\nHalloween dress up games\nis an intellectual property of Example Studio LLC - copyright 2017. \nIf you have any questions contact us at office@studio.example \n\nGoogle+:\n \nFacebook: \n \nPrivacy Policy :  \n \nMusic license:\n'Fun in a Bottle', 'Moonlight Hall', 'The Path of the Goblin King v2',\n'Tenebrous Brothers, 'Carnival - Act One', 'Serpentine Trek', \n'Not As It Seems', 'Alchemists Tower' Kevin MacLeod \n(incompetech.com) Licensed under Creative Commons: By Attribution 3.0  \nhttp://creativecommons.org/licenses/by/3.0/\n";
	}

	void Update () {
		
		if(Input.GetKeyUp (KeyCode.Escape)) 
		{
			this.gameObject.SetActive(false);
			// The object is already inactive here, but the rest of this Update still runs in the
			// same frame.
			ButtonCom.SendMessage("ButtonClick", "***About escape");
		}  
		if (Input.GetMouseButtonDown (0)) {
			rez = RaycastFunct(Input.mousePosition);
			if (rez != string.Empty && rez != "Zatamni" && rez != "Slider") {
			}
		}
		// Ignores releases when the press hit nothing or hit "Zatamni", so those presses never
		// trigger an action.
		if (Input.GetMouseButtonUp (0) && rez != string.Empty && rez != "Zatamni") {
			string pom = RaycastFunct (Input.mousePosition);
			// Dragging off the pressed collider before release cancels the click.
			if (rez == pom) {
				if(pom == "btnBack"){
					this.gameObject.SetActive(false);
					ButtonCom.SendMessage("ButtonClick", "About ***" +pom);

				} else if(pom == "btnLink1"){
					Debug.Log ("Google+");
					Application.OpenURL ("https://community.example/halloween-games");
					ButtonCom.SendMessage("ButtonClick", "About ***" +pom);

				} else if(pom == "btnLink2"){
					Debug.Log ("Facebook");
					Application.OpenURL ("https://social.example/studio-page");
					ButtonCom.SendMessage("ButtonClick", "About ***" +pom);


				}else if(pom == "btnLink3"){
					Debug.Log ("Privacy Policy ");
					Application.OpenURL ("http://studio.example/privacy-policy/");
					ButtonCom.SendMessage("ButtonClick", "About ***" +pom);
				}


			}
		}
		
	}
	private string RaycastFunct(Vector3 tach) {
		// Only colliders within 30 units count. Returns the first hit's name, or an empty string.
		Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward*4.71f);
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit, 30f))
			return hit.transform.name;
		
		return string.Empty;
	}
}
