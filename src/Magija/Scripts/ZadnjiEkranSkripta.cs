/*
 * Runs the final photo screen. Enabling it starts Slikaj, which hides the controls, saves a
 * screenshot under a new Photo0<n>.png name, hides the monster and camera, shows the picture in a
 * framed dialog and keeps its PNG bytes. Update then drives the dialog buttons: a press animates a
 * button, and releasing over the same button shares, saves, sets the wallpaper, goes home or
 * restarts. Escape returns to the dressing view, and path-based actions hand putanja to the
 * Komunikacija object by message.
 */
using UnityEngine;
using System.Collections;

public class ZadnjiEkranSkripta : MonoBehaviour
{
    public GameObject Sneg;
    GameObject Zatamni;
    public GameObject Glavna;
    public GameObject Zavesa;
    public GameObject Komunikacija;
    public GameObject Dugmici;
    public GameObject BtnHolder;
    public GameObject MeckaCela;
    GameObject KameraSlika;

    int brojka;
    public GameObject dodaci;
    public GameObject backOfPicture;
    public GameObject ram;

    /// <summary>
    /// PNG bytes of the captured photo, filled at the end of Slikaj and passed to FB_Manager by the
    /// Facebook button.
    /// </summary>
    byte[] screenshot;

    string putanja = string.Empty;
    string rez = string.Empty;

    public SoundHolderGlavna zvuci;

    public GameObject ButtonCom;
    void OnEnable()
    {
        // Screenshots are written into this folder, so it must exist before Slikaj polls for the
        // file.
        if (!System.IO.Directory.Exists(Application.persistentDataPath + "/Monster Dress Up"))
        {
            System.IO.Directory.CreateDirectory(Application.persistentDataPath + "/Monster Dress Up");
        }

        StartCoroutine(Slikaj());
    }

    IEnumerator Slikaj()
    {
        Dugmici.transform.localPosition = new Vector3(0, 0, 45);
        dodaci.SetActive(false);
        BtnHolder.SetActive(false);

        // The counter persists in PlayerPrefs: from a stored 3 the first candidate is Photo04.png,
        // and if that file already exists the loop moves on to Photo05.png.
        if (PlayerPrefs.HasKey("brojka"))
        {
            brojka = PlayerPrefs.GetInt("brojka");
        }
        else
        {
            brojka = 0;
        }
        brojka++;
        while (System.IO.File.Exists(Application.persistentDataPath + "/Monster Dress Up/Photo0" + brojka.ToString() + ".png"))
        {
            brojka++;
        }
        // Saved before capturing so that the next photo starts after this number.
        PlayerPrefs.SetInt("brojka", brojka);

        putanja = Application.persistentDataPath + "/Monster Dress Up/Photo0" + brojka.ToString() + ".png";

        Debug.Log("Poruka Unity:" + putanja);

        yield return new WaitForFixedUpdate();

        Resources.UnloadUnusedAssets();

        // Below 800 pixels wide the capture uses a supersize factor of 2, doubling the saved
        // image's resolution.
        if (Screen.width < 800)
        {
            // The relative name is expected to land under persistentDataPath, which is where the
            // loop below looks for it.
            Application.CaptureScreenshot("/Monster Dress Up/Photo0" + brojka.ToString() + ".png", 2);
        }
        else
        {
            Application.CaptureScreenshot("/Monster Dress Up/Photo0" + brojka.ToString() + ".png", 1);
        }

        // Capture finishes asynchronously, so the coroutine checks every two frames until the file
        // shows up.
        while (!System.IO.File.Exists(putanja))
        {
            Debug.Log("Petlja");
            yield return null;
            yield return null;
        }

        yield return new WaitForSeconds(.5f);
        Debug.Log("Unity: Kreirao sliku");

        Zatamni = GameObject.Find("Zatamni");
        if (Zatamni != null)
        {
            Zatamni.SetActive(false);
        }
        // The monster is hidden and reset to the origin, unit scale and no rotation.
        MeckaCela = GameObject.Find("PivotMonster");
        if (MeckaCela != null)
        {
            MeckaCela.SetActive(false);
            MeckaCela.transform.position = new Vector3(0, 0, 0);
            MeckaCela.transform.localScale = new Vector3(1, 1, 1);
            MeckaCela.transform.rotation = Quaternion.Euler(0, 0, 0);
        }

        KameraSlika = GameObject.Find("SlikaKamera");

        if (KameraSlika != null)
        {
            KameraSlika.SetActive(false);
        }
        Debug.Log("Ugasio kameru i zatamni");
        zvuci.PustiSlikaj();
        Komunikacija.SendMessage("DrugeReklame");
        yield return new WaitForSeconds(.5f);
        Sneg.SetActive(false);
        transform.GetChild(0).gameObject.SetActive(true);
        GameObject back = GameObject.Find("ZadnjiEkran/Dialog/DialogTex");

        // LoadImage resizes the texture to the PNG's own size, so the screen-sized dimensions
        // given here are replaced.
        Texture2D tex = new Texture2D(Screen.currentResolution.width, Screen.currentResolution.height, TextureFormat.RGBA32, false);

        tex.LoadImage(System.IO.File.ReadAllBytes(putanja));
        
        int width, height; 
        
        // The dialog is sized in whole units from the image: a 1080x1920 photo is not wider than
        // 1920, so it gets 1080/70 = 15 by 1920/70 = 27, and the frame is 17 by 29.
        if (tex.width > 1920)
        {
            width = tex.width/120;
            height = tex.height/120;
        }
        else
        {
            width = tex.width/70;
            height = tex.height/70;
        }
        
        int r_width = width + 2;
        int r_height = height + 2;

        Debug.Log("****** Pocetak kriticnog dela******");

        back.transform.localScale = new Vector3(width, height, 1f);
        back.GetComponent<Renderer>().material.mainTexture = tex;

        ram.transform.localScale = new Vector3(r_width, r_height, 1f);
        
        tex.Apply();

        // Re-encoding the loaded texture gives the bytes that the Facebook upload sends.
        screenshot = tex.EncodeToPNG();

        backOfPicture.SetActive(true);
        ram.SetActive(true);
        // The button holder is shown only after screenshot has been filled.
        BtnHolder.SetActive(true);
        Debug.Log("******* Prosao ********");
    }

    void Update()
    {
        // Escape undoes the photo screen: the dressing view, controls and monster come back, the
        // monster's animator is re-enabled, and this object deactivates.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Glavna.SetActive(true);
            Dugmici.transform.localPosition = new Vector3(0, 0, -10);
            dodaci.SetActive(true);
            transform.GetChild(0).gameObject.SetActive(false);
            if (MeckaCela != null)
            {
                MeckaCela.SetActive(true);
            }
            MeckaCela.transform.position = new Vector3(0, 0, 0);
            MeckaCela.transform.localScale = new Vector3(1, 1, 1);
            MeckaCela.transform.rotation = Quaternion.Euler(0, 0, 0);

            Debug.Log("Zadnji ekran reset 1");

            gameObject.SetActive(false);
            backOfPicture.SetActive(false);
            ram.SetActive(false);
            MeckaCela.GetComponent<Animator>().enabled = true;
        }


        // The name of the object under the press is kept in rez, and the darkening overlay Zatamni
        // is ignored.
        if (Input.GetMouseButtonDown(0))
        {
            rez = RaycastFunct(Input.mousePosition);
            if (rez != string.Empty && rez != "Zatamni")
            {
                AnimateButton(GameObject.Find(rez), 1);
            }
        }

        // An action fires only if the release lands on the same object as the press; releasing
        // elsewhere just plays the button animation back.
        if (Input.GetMouseButtonUp(0) && rez != string.Empty && rez != "Zatamni")
        {
            AnimateButton(GameObject.Find(rez), 2);
            string rez1 = RaycastFunct(Input.mousePosition);
            if (rez == rez1)
            {
                if (rez1 == "Dugme1Facebook")
                {
                    zvuci.PustiZvukDugme();
                
                    // The logged label joins the scene number and the button name, e.g.
                    // Scena3***Dugme1Facebook.
                    ButtonCom.SendMessage("ButtonClick", "Scena" + GlavnaSkripta.MedvedRedniBroj.ToString() + "***" + rez1);
                    FB_Manager fb = new FB_Manager();
                    // FB_Manager then initialises the SDK, logs in if needed and uploads these
                    // bytes.
                    fb.MyFBInit(screenshot);
                }
                else if (rez1 == "Dugme2Wallpaper")
                {
                    zvuci.PustiZvukDugme();

                    Komunikacija.SendMessage("Wallpaper", putanja);
                }
                else if (rez1 == "Dugme3SaveToSD")
                {
                    zvuci.PustiZvukDugme();
                    Komunikacija.SendMessage("SaveToSD", putanja);
                }
                else if (rez1 == "Dugme4Share")
                {
                    zvuci.PustiZvukDugme();

                    ButtonCom.SendMessage("ButtonClick", "Scena" + GlavnaSkripta.MedvedRedniBroj.ToString() + "***" + rez1);
                    Komunikacija.SendMessage("Share", putanja);
                }
                else if (rez1 == "Dugme5HomeZadnji")
                {
                    zvuci.PustiZvukDugme();

                    ButtonCom.SendMessage("ButtonClick", "Scena" + GlavnaSkripta.MedvedRedniBroj.ToString() + "***" + rez1);
                    // Home shows the curtain, waits a second, then loads the ScenaBiranje scene.
                    StartCoroutine(NaPocetak());
                }
                else if (rez1 == "Dugme6Restart")
                {
                    zvuci.PustiZvukDugme();

                    ButtonCom.SendMessage("ButtonClick", "Scena" + GlavnaSkripta.MedvedRedniBroj.ToString() + "***" + rez1);
                    // Restart restores the same state as Escape and also brings back the snow and
                    // the monster's collider.
                    Glavna.SetActive(true);
                    Dugmici.transform.localPosition = new Vector3(0, 0, -10);
                    dodaci.SetActive(true);
                    Sneg.SetActive(true);
                    MeckaCela.GetComponent<Animator>().enabled = true;
                    MeckaCela.GetComponent<BoxCollider>().enabled = true;
                    backOfPicture.SetActive(false);
                    transform.GetChild(0).gameObject.SetActive(false);
                    if (MeckaCela != null)
                    {
                        MeckaCela.SetActive(true);
                    }
                    MeckaCela.transform.position = new Vector3(0, 0, 0);
                    MeckaCela.transform.localScale = new Vector3(1, 1, 1);
                    MeckaCela.transform.rotation = Quaternion.Euler(0, 0, 0);

                    Debug.Log("Zadnji ekran reset 2");

                    gameObject.SetActive(false);
                }
            }
        }
    }

    IEnumerator NaPocetak()
    {
        Zavesa.SetActive(true);
        yield return new WaitForSeconds(1);
        Application.LoadLevel("ScenaBiranje");

    }

    /// <summary>
    /// Plays DugmeAnim forward when Onoff is 1 and backward from its end otherwise, and only for
    /// objects whose name contains Dugme.
    /// </summary>
    void AnimateButton(GameObject btn, int Onoff)
    {
        if (Onoff == 1)
        {
            if (btn.name.Contains("Dugme"))
            {
                btn.GetComponent<Animation>()["DugmeAnim"].speed = 1;
                btn.GetComponent<Animation>().Play("DugmeAnim");

                if (!btn.name.Contains("Home"))
                {
                }
            }
        }
        else
        {
            if (btn.name.Contains("Dugme"))
            {
                // A negative speed with normalizedTime 1 plays the clip from its end back to its
                // start.
                btn.GetComponent<Animation>()["DugmeAnim"].speed = -1;
                btn.GetComponent<Animation>()["DugmeAnim"].normalizedTime = 1;
                btn.GetComponent<Animation>().Play("DugmeAnim");
            }
        }
    }

    /// <summary>
    /// Casts from the camera through the screen point, up to 30 units, and returns the hit object's
    /// name, or an empty string when nothing is hit.
    /// </summary>
    string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }
}
