/*
 * Handles the shop screen: a pointer press and release on the same named collider triggers a
 * purchase or closes the screen. Each buy button reports the click to ButtonCom, then asks
 * Kontrolor to buy the matching character unless its flag in BiranjeGlavna is already set. Buy All
 * always forwards KupiSve. Escape hides the screen without sending any message.
 */
using UnityEngine;

public class ShopSkripta : MonoBehaviour {
    public GameObject ButtonCom;
    public GameObject Kontrolor;

    string rez = string.Empty;

	// Use this for initialization
	void Start () { 
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            this.gameObject.SetActive(false);
        }
        if (Input.GetMouseButtonDown(0))
        {
            rez = RaycastFunct(Input.mousePosition);
            if (rez != string.Empty && rez != "Zatamni" && rez != "Slider")
            {

            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            // The release must hit the same object that the press recorded in rez; empty and
            // Zatamni presses are ignored.
            if (rez != string.Empty && rez != "Zatamni")
            {

                string izlazniRaycast = RaycastFunct(Input.mousePosition);
                if (rez == izlazniRaycast)
                {
                    if (izlazniRaycast == "btnBack")
                    {
                        this.gameObject.SetActive(false);
                        ButtonCom.SendMessage("ButtonClick", "Shop***" + izlazniRaycast);
                    }
                    else if (izlazniRaycast == "btnBuyZombi")
                    {
                        ButtonCom.SendMessage("ButtonClick", "Shop***" + izlazniRaycast);
                        // Skips the purchase request when character 2 is already unlocked; the
                        // click is still reported above.
                        if (!BiranjeGlavna.unlocked2)
                        {
                            Kontrolor.SendMessage("KupiMecku2");
                        }
                        Debug.Log("Buy Zombi");
                    }
                    else if (izlazniRaycast == "btnBuyWitch")
                    {
                        ButtonCom.SendMessage("ButtonClick", "Shop***" + izlazniRaycast);
                        if (!BiranjeGlavna.unlocked3)
                        {
                            Kontrolor.SendMessage("KupiMecku3");
                        }
                        Debug.Log("Buy Witch");
                    }
                    else if (izlazniRaycast == "btnBuyVamp")
                    {
                        ButtonCom.SendMessage("ButtonClick", "Shop***" + izlazniRaycast);
                        if (!BiranjeGlavna.unlocked4)
                        {
                            Kontrolor.SendMessage("KupiMecku4");
                        }
                        Debug.Log("Buy Vampir");
                    }
                    else if (izlazniRaycast == "btnBuyAll")
                    {
                        ButtonCom.SendMessage("ButtonClick", "Shop***" + izlazniRaycast);
                        // There is no unlocked check here, so KupiSve is sent even if some
                        // characters are already owned.
                        Kontrolor.SendMessage("KupiSve");
                        Debug.Log("Buy All");
                    }

                }
            }
        }
    }

    /// <summary>
    /// Same lookup as in SettingsSkripta: the name of the first collider within 30 units under the
    /// pointer, or an empty string.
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
