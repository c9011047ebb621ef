/*
 * Runs the character-selection main menu. Awake adjusts the layout for some screen aspect ratios
 * and sets up background music and ads on the first load only. It also hides the lock icon of each
 * character whose unlock key is already in PlayerPrefs. Update raycasts once on press and again on
 * release, and acts only when both hits name the same object; it then dispatches on that name to
 * open panels, load a character scene, ask for a purchase or offer a reward video. Unlock state is
 * kept in static flags mirrored by PlayerPrefs keys, which the Kupljen methods and OtkljucajSve
 * write and UcitajScenu reads before loading a scene.
 */
using System.Collections;
using UnityEngine;

public class BiranjeGlavna : MonoBehaviour
{

    //////////////////////////////////////////////KATANSKA LOGIKA
    public GameObject HolderDugmici;
    public GameObject RestoreDugme;
    public GameObject katanac2;
    public GameObject katanac3;
    public GameObject katanac4;
    public GameObject UnlockAll;
    /// <summary>
    /// Static, so the flags survive scene reloads within one run; Awake only ever sets them to true
    /// from PlayerPrefs and never clears them.
    /// </summary>
    public static bool unlocked2 = false;
    public static bool unlocked3 = false;
    public static bool unlocked4 = false;
    public GameObject Pozadinska;
    public GameObject Zavesa;
    public GameObject Kontrolor;
    public GameObject EkranSettings;
    public SoundHolderBiranje zvuci;
    public GameObject Parser;
    /// <summary>
    /// Holds the background-music instance, which is created only on the first Awake of the run.
    /// </summary>
    private GameObject pom;
    private int brojPaljenja = 0;
    /// <summary>
    /// Toggle for DugmiciMenu: 0 means the next press fires the "dole" triggers and 1 means "gore".
    /// Awake and UcitajScenu reset it to 0 so each scene visit starts from "dole".
    /// </summary>
    public static int provera = 0;
    /// <summary>
    /// Static, so the first-launch block in Awake runs once per run even when this scene is loaded
    /// again.
    /// </summary>
    public static bool prviput = true;
    private int stanje = 1;
    public GameObject Shop;
    public GameObject Jezici;
    public GameObject About;
    public GameObject zavesaL;
    public GameObject zavesaD;
    /// <summary>
    /// Name of the object hit on the last press; on release it is compared with a fresh raycast.
    /// </summary>
    private string rez = string.Empty;
    public GameObject moreGames;
    public GameObject mg_back;
    public GameObject ButtonCom;
    public GameObject PitalicaVideo;
    public GameObject PitalicaKraj;
    public GameObject btnWatchVideo;
    public TextMesh txtWatchVideo;
    /// <summary>
    /// Name of the last locked character button that opened the video prompt; the btnWatchVideo
    /// branch reads it to pick which unlock method to call.
    /// </summary>
    public static string pomGO;
    public static GameObject btnPom;

    //////////////////////////PONASAŠANJE PRED KOLIDERIMA
    public GameObject[] cudovistaColider;

    // Use this for initialization
    private void Awake()
    {
        GlavnaSkripta.stanjeDugmica = 0;

        // Only ratios strictly between 1.33 and 1.77, other than exactly 1.6, get the enlarged
        // layout and an orthographic size of 12. For example, 4:3 (about 1.333) and 3:2 (1.5)
        // pass, while 16:9 (about 1.778) does not.
        float screennaspect = Camera.main.aspect;
        if (screennaspect > 1.33f && screennaspect < 1.77f && screennaspect != 1.6f)
        {
            // Found by name; if no object is named "Pozadina", the scale assignment below throws.
            GameObject pozadina = GameObject.Find("Pozadina");
            moreGames.transform.localScale = new Vector3(1.2f, 1.3f, 1.0f);
            mg_back.transform.localPosition = new Vector3(11.7f, 6.76f, 0.0f);
            Zavesa.transform.localScale = new Vector3(1.5f, 1.5f, 1.0f);
            Camera.main.orthographicSize = 12.0f;
            pozadina.transform.localScale = new Vector3(1.4f, 1.4f, 1.0f);

        }
        provera = 0;
        Lokalizacija();
        // On later loads Parser is always activated. On the first load it is activated only if
        // Lokalizacija finds no "jezik" key.
        if (prviput == false)
        {
            Parser.SetActive(true);
        }
        if (prviput == true)
        {   //ovde se odlucuje sta ce dalje
            Kontrolor.SendMessage("Reklame");
            pom = Instantiate(Pozadinska) as GameObject;
            // A missing music key is stored as 1, meaning on. Any stored value other than 1 mutes
            // the instance just created.
            if (!PlayerPrefs.HasKey("muzika"))
            {
                PlayerPrefs.SetInt("muzika", 1);
            }
            else if (PlayerPrefs.GetInt("muzika") != 1)
            {
                pom.GetComponent<AudioSource>().volume = 0.0f;
            }
            prviput = false;
        }
        //Otkljucavanja
        if (PlayerPrefs.HasKey("Otkljucan2"))
        {
            unlocked2 = true;
            katanac2.SetActive(false);
        }
        if (PlayerPrefs.HasKey("Otkljucan3"))
        {
            unlocked3 = true;
            katanac3.SetActive(false);
        }
        if (PlayerPrefs.HasKey("Otkljucan4"))
        {
            unlocked4 = true;
            katanac4.SetActive(false);
        }
        // When all three characters are unlocked, UnlockAll is shown, the restore button is hidden
        // and the button holder moves down to y = -1.2. Kupljen1, Kupljen2 and Kupljen3 repeat
        // this same check.
        if (unlocked2 == true && unlocked3 == true && unlocked4 == true)
        {
            UnlockAll.SetActive(true);
            RestoreDugme.SetActive(false);
            HolderDugmici.transform.localPosition = new Vector3(0.0f, -1.2f, 0.0f);

        }

    }

    private void Start()
    {

        // Counts visits to this scene in "reklamaInt" and resets "cbLogicPU" to 0 on every even
        // count. For example, a stored 3 becomes 4, and the reset runs.
        int brojacRekl = PlayerPrefs.GetInt("reklamaInt", 0);
        brojacRekl = brojacRekl + 1;
        PlayerPrefs.SetInt("reklamaInt", brojacRekl);
        if (brojacRekl % 2 == 0)
        {
            PlayerPrefs.SetInt("cbLogicPU", 0);
        }
    }

    //Funkcije za otkljucavanje
    public void Kupljen1()
    {
        unlocked2 = true;
        PlayerPrefs.SetString("Otkljucan2", "aaaaa");
        katanac2.SetActive(false);
        if (unlocked2 == true && unlocked3 == true && unlocked4 == true)
        {
            UnlockAll.SetActive(true);
            RestoreDugme.SetActive(false);
            HolderDugmici.transform.localPosition = new Vector3(0.0f, -1.2f, 0.0f);

        }
    }
    public void Kupljen2()
    {
        unlocked3 = true;
        PlayerPrefs.SetString("Otkljucan3", "aaaaa");
        katanac3.SetActive(false);
        if (unlocked2 == true && unlocked3 == true && unlocked4 == true)
        {
            UnlockAll.SetActive(true);
            RestoreDugme.SetActive(false);
            HolderDugmici.transform.localPosition = new Vector3(0.0f, -1.2f, 0.0f);

        }
    }
    public void Kupljen3()
    {
        unlocked4 = true;
        PlayerPrefs.SetString("Otkljucan4", "aaaaa");
        katanac4.SetActive(false);
        if (unlocked2 == true && unlocked3 == true && unlocked4 == true)
        {
            UnlockAll.SetActive(true);
            RestoreDugme.SetActive(false);
            HolderDugmici.transform.localPosition = new Vector3(0.0f, -1.2f, 0.0f);

        }
    }
    /// <summary>
    /// Unlocks all three at once. Unlike the single-character methods, it hides UnlockAll instead
    /// of showing it.
    /// </summary>
    public void OtkljucajSve()
    {
        unlocked2 = true;
        unlocked3 = true;
        unlocked4 = true;
        katanac2.SetActive(false);
        katanac3.SetActive(false);
        katanac4.SetActive(false);
        PlayerPrefs.SetString("Otkljucan2", "aaaaa");
        PlayerPrefs.SetString("Otkljucan3", "aaaaa");
        PlayerPrefs.SetString("Otkljucan4", "aaaaa");
        UnlockAll.SetActive(false);
        RestoreDugme.SetActive(false);
        HolderDugmici.transform.localPosition = new Vector3(0.0f, -1.2f, 0.0f);
    }
    //PROVERE
    public void Lokalizacija()
    {
        if (!PlayerPrefs.HasKey("jezik"))
        {
            Parser.SetActive(true);
        }

    }

    // Update is called once per frame
    private void Update()
    {
        // Each Escape press closes at most one thing, in this order: video prompt, About, settings
        // (through its SacuvajIZatvori message), then more-games (re-enabling all four colliders).
        // With none of these open, it shows the quit prompt and disables colliders 0 and 1.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (PitalicaVideo.activeSelf == true)
            {
                PitalicaVideo.SetActive(false);
            }
            else if (this.About.activeSelf == true)
            {
                this.About.SetActive(false);
            }
            else if (EkranSettings.activeSelf == true)
            {
                EkranSettings.SendMessage("SacuvajIZatvori");

            }
            else if (moreGames.activeSelf == true)
            {
                moreGames.SetActive(false);
                cudovistaColider[0].GetComponent<BoxCollider>().enabled = true;
                cudovistaColider[1].GetComponent<BoxCollider>().enabled = true;
                cudovistaColider[2].GetComponent<BoxCollider>().enabled = true;
                cudovistaColider[3].GetComponent<BoxCollider>().enabled = true;
            }

            else
            {
                PitalicaKraj.SetActive(true);
                cudovistaColider[0].GetComponent<BoxCollider>().enabled = false;
                cudovistaColider[1].GetComponent<BoxCollider>().enabled = false;
            }
        }
        if (Input.GetMouseButtonDown(0))
        {
            // Records what was pressed. AnimateButton reacts only to names containing "Dugme", so
            // other hits give no press feedback here.
            rez = RaycastFunct(Input.mousePosition);
            if (rez != string.Empty)
            {       //mali qv za dugmadNe
                AnimateButton(GameObject.Find(rez), 1);
            }
        }
        if (Input.GetMouseButtonUp(0)) //end click
        {
            // Runs on every release, hit or not. The watch-video button and its text are shown
            // with the unlock prompt only when both DaLiImaVideo and imaRewardVideo are true;
            // otherwise the text reads "LOCKED!". When a video exists but no reward video, the
            // font size is left as it was.
            if (Adtools_3.DaLiImaVideo() == true)
            {
                if(Adtools_3.imaRewardVideo == true)
                {
                    btnWatchVideo.gameObject.SetActive(true);
                    txtWatchVideo.text = "WATCH VIDEO \nAND UNLOCK?";
                    txtWatchVideo.fontSize = 20;
                }
                else
                {
                    btnWatchVideo.gameObject.SetActive(false);
                    txtWatchVideo.text = "LOCKED!";
                }
            }
            else
            {
                btnWatchVideo.gameObject.SetActive(false);
                txtWatchVideo.text = "LOCKED!";
                txtWatchVideo.fontSize = 35;
            }

            Debug.Log("Kliknuto je na: " + rez);
            // A press on "Zatamni" or on nothing does nothing. Otherwise the release must land on
            // the same object as the press: pressing DugmeShop and releasing on the background
            // only plays the release animation.
            if (rez != string.Empty && rez != "Zatamni")
            {    //mali qv za dugmad
                AnimateButton(GameObject.Find(rez), 2);
                string krajnjiRez = RaycastFunct(Input.mousePosition);
                if (rez == krajnjiRez)
                {
                    if (krajnjiRez == "DugmeMoreApps")
                    {
                        moreGames.SetActive(true);
                        ButtonCom.SendMessage("ButtonClick", "Glavna scena***" + krajnjiRez);
                    }
                    else if (krajnjiRez == "DugmeSound")
                    {
                        EkranSettings.SetActive(true);
                        ButtonCom.SendMessage("ButtonClick", "Glavna scena***" + krajnjiRez);
                    }
                    else if (krajnjiRez == "Mecka1Menu")
                    {
                        StartCoroutine(UcitajScenu(1));
                        ButtonCom.SendMessage("ButtonClick", "Glavna scena***" + krajnjiRez);
                    }
                    else if (krajnjiRez == "Mecka2Menu")
                    {
                        // Character buttons 2 to 4 remember their name in pomGO, then load the
                        // scene if unlocked or open the video prompt if locked. Character 1 always
                        // loads.
                        pomGO = krajnjiRez;
                        if (unlocked2)
                        {
                            StartCoroutine(UcitajScenu(2));
                        }
                        else
                        {
                            PitalicaVideo.SetActive(true);
                        }
                        ButtonCom.SendMessage("ButtonClick", "Glavna scena***" + krajnjiRez);
                    }
                    else if (krajnjiRez == "Mecka3Menu")
                    {
                        pomGO = krajnjiRez;
                        if (unlocked3)
                        {
                            StartCoroutine(UcitajScenu(3));
                        }
                        else
                        {
                            PitalicaVideo.SetActive(true);
                        }
                        ButtonCom.SendMessage("ButtonClick", "Glavna scena***" + krajnjiRez);
                    }
                    else if (krajnjiRez == "Mecka4Menu")
                    {
                        pomGO = krajnjiRez;
                        if (unlocked4)
                        {
                            StartCoroutine(UcitajScenu(4));
                        }
                        else
                        {
                            PitalicaVideo.SetActive(true);
                        }
                        ButtonCom.SendMessage("ButtonClick", "Glavna scena***" + krajnjiRez);
                    }
                    else if (krajnjiRez == "DugmeMG")
                    {
                        // DugmeMG disables all four character colliders while more-games is open;
                        // DugmeBack and Escape re-enable them.
                        cudovistaColider[0].GetComponent<BoxCollider>().enabled = false;
                        cudovistaColider[1].GetComponent<BoxCollider>().enabled = false;
                        cudovistaColider[2].GetComponent<BoxCollider>().enabled = false;
                        cudovistaColider[3].GetComponent<BoxCollider>().enabled = false;
                        moreGames.SetActive(true);
                        ButtonCom.SendMessage("ButtonClick", "Glavna scena***" + krajnjiRez);
                    }
                    else if (krajnjiRez == "DugmeBack")
                    {
                        cudovistaColider[0].GetComponent<BoxCollider>().enabled = true;
                        cudovistaColider[1].GetComponent<BoxCollider>().enabled = true;
                        cudovistaColider[2].GetComponent<BoxCollider>().enabled = true;
                        cudovistaColider[3].GetComponent<BoxCollider>().enabled = true;
                        moreGames.SetActive(false);
                        ButtonCom.SendMessage("ButtonClick", "Glavna scena***" + krajnjiRez);
                    }
                    else if (krajnjiRez == "DugmeMenu")
                    {
                        DugmiciMenu();
                        ButtonCom.SendMessage("ButtonClick", "Glavna scena***" + krajnjiRez);
                    }
                    else if (krajnjiRez == "DugmeShop")
                    {
                        Shop.SetActive(true);
                        ButtonCom.SendMessage("ButtonClick", "Glavna scena***" + krajnjiRez);
                    }
                    else if (krajnjiRez == "DugmeAbout")
                    {
                        About.SetActive(true);
                        ButtonCom.SendMessage("ButtonClick", "Glavna scena***" + krajnjiRez);
                    }
                    else if (krajnjiRez == "DugmeLike")
                    {
                        Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
                        ButtonCom.SendMessage("ButtonClick", "Glavna scena ***" + krajnjiRez);
                    }
                    else if (krajnjiRez == "BtnTabla1")
                    {
                        StartCoroutine(UcitajScenu(1));
                        ButtonCom.SendMessage("ButtonClick", "Glavna scena***" + krajnjiRez);
                    }
                    else if (krajnjiRez == "BtnTabla2")
                    {
                        // Locked board buttons ask Kontrolor for a purchase, unlike the character
                        // buttons, which offer a video.
                        if (unlocked2 == true)
                        {
                            StartCoroutine(UcitajScenu(2));
                        }
                        else
                        {
                            Kontrolor.SendMessage("KupiMecku2");
                        }

                        ButtonCom.SendMessage("ButtonClick", "Glavna scena***" + krajnjiRez);
                    }
                    else if (krajnjiRez == "BtnTabla3")
                    {
                        if (unlocked3 == true)
                        {
                            StartCoroutine(UcitajScenu(3));
                        }
                        else
                        {
                            Kontrolor.SendMessage("KupiMecku3");
                        }

                        ButtonCom.SendMessage("ButtonClick", "Glavna scena***" + krajnjiRez);
                    }
                    else if (krajnjiRez == "BtnTabla4")
                    {
                        if (unlocked4 == true)
                        {
                            StartCoroutine(UcitajScenu(4));
                        }
                        else
                        {
                            Kontrolor.SendMessage("KupiMecku4");
                        }

                        ButtonCom.SendMessage("ButtonClick", "Glavna scena***" + krajnjiRez);
                    }
                    else if (rez == "btnClose")
                    {
                        btnPom = GameObject.Find(krajnjiRez);
                        zvuci.PustiZvukDugme();
                        btnPom.GetComponent<Animation>()["DugmeAnim"].speed = 1;
                        btnPom.GetComponent<Animation>().Play("DugmeAnim");
                        if (PitalicaVideo.activeSelf == true)
                        {
                            PitalicaVideo.SetActive(false);
                        }
                    }
                    else if (rez == "btnWatchVideo")
                    {
                        zvuci.PustiZvukDugme();
                        // Requests the reward video, then checks odgledanvideo in the same pass.
                        // The unlock applies only if that flag is already true here, and clearing
                        // it means one watched video unlocks one character. The mapping is
                        // Mecka2Menu to Kupljen1, Mecka3Menu to Kupljen2 and Mecka4Menu to
                        // Kupljen3.
                        Adtools_3.PrikaziRewardVideo();
                        if(Adtools_3.imaRewardVideo == true)
                        {
                            if(pomGO == "Mecka2Menu" && Adtools_3.odgledanvideo == true)
                            {
                                Adtools_3.odgledanvideo = false;
                                Debug.Log("Pusten je video kad se zavrsi odkljucaj: " + pomGO);
                                Kupljen1();
                                PitalicaVideo.SetActive(false);

                            }
                            else if (pomGO == "Mecka3Menu" && Adtools_3.odgledanvideo == true)
                            {
                                Adtools_3.odgledanvideo = false;
                                Debug.Log("Pusten je video kad se zavrsi odkljucaj: " + pomGO);
                                Kupljen2();
                                PitalicaVideo.SetActive(false);
                            }
                            else if (pomGO == "Mecka4Menu" && Adtools_3.odgledanvideo == true)
                            {
                                Adtools_3.odgledanvideo = false;
                                Debug.Log("Pusten je video kad se zavrsi odkljucaj: " + pomGO);
                                Kupljen3();
                                PitalicaVideo.SetActive(false);
                            }

                        }
                        else
                        {
                            // With no reward video available, the prompt stays open and shows
                            // "LOCKED!".
                            Debug.Log("Nema video ali kliknuto je za otkljucavanje lika: "+pomGO);
                            PitalicaVideo.SetActive(true);
                            txtWatchVideo.text = "LOCKED!";
                            txtWatchVideo.fontSize = 35;

                        }
                    }
                    else if (krajnjiRez == "dugmeNo")
                    {
                        // Closes the quit prompt and re-enables colliders 0 and 1, the same two
                        // that Escape disabled.
                        btnPom = GameObject.Find(krajnjiRez);
                        PitalicaKraj.SetActive(false);
                        cudovistaColider[0].GetComponent<BoxCollider>().enabled = true;
                        cudovistaColider[1].GetComponent<BoxCollider>().enabled = true;
                        zvuci.PustiZvukDugme();
                        btnPom.GetComponent<Animation>()["DugmeAnim"].speed = 1;
                        btnPom.GetComponent<Animation>().Play("DugmeAnim");

                    }
                    else if (krajnjiRez == "dugmeYes")
                    {
                        btnPom = GameObject.Find(krajnjiRez);
                        zvuci.PustiZvukDugme();
                        btnPom.GetComponent<Animation>()["DugmeAnim"].speed = 1;
                        btnPom.GetComponent<Animation>().Play("DugmeAnim");
                        Application.Quit();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Finds the three right-side buttons by hierarchy path, so renaming or moving them breaks the
    /// lookup. Each call flips all three between the "dole" and "gore" triggers.
    /// </summary>
    private void DugmiciMenu()
    {
        GameObject dugmeReklama = GameObject.Find("Dugmici/DugmiciDesno/DugmeSound");
        GameObject dugmeMore = GameObject.Find("Dugmici/DugmiciDesno/DugmeLike");
        GameObject dugmePomoc = GameObject.Find("Dugmici/DugmiciDesno/DugmeAbout");
        if (provera == 0)
        {
            dugmePomoc.GetComponent<Animator>().SetTrigger("dole");
            dugmeReklama.GetComponent<Animator>().SetTrigger("dole");
            dugmeMore.GetComponent<Animator>().SetTrigger("dole");

            provera = 1;
        }
        else
        {
            dugmePomoc.GetComponent<Animator>().SetTrigger("gore");
            dugmeReklama.GetComponent<Animator>().SetTrigger("gore");
            dugmeMore.GetComponent<Animator>().SetTrigger("gore");


            provera = 0;
        }
    }

    private IEnumerator UcitajScenu(int p)
    {
        // Set before the one-second wait so the loaded scene can read which character was chosen.
        GlavnaSkripta.MedvedRedniBroj = p;
        // Re-finds the music instance by its clone name, because the Pozadinska field itself holds
        // the prefab.
        Pozadinska = GameObject.Find("Pozadinska(Clone)");
        provera = 0;



        // The curtain shows during the wait; its sound is disabled when music is off.
        Zavesa.SetActive(true);
        if (PlayerPrefs.GetInt("muzika") != 1)
        {
            Zavesa.GetComponent<AudioSource>().enabled = false;
        }
        yield return new WaitForSeconds(1);

        // Character 1 always loads, while 2 to 4 load only if still unlocked. For any other
        // number, or a locked character, the curtain stays up and nothing loads.
        if (p == 1)
        {
            Application.LoadLevel("Mecka1Scena");
            Pozadinska.GetComponent<AudioSource>().volume = 0.0f;
        }
        else if (p == 2 && unlocked2)
        {
            Application.LoadLevel("Mecka2Scena");
            Pozadinska.GetComponent<AudioSource>().volume = 0.0f;
        }
        else if (p == 3 && unlocked3)
        {
            Application.LoadLevel("Mecka3Scena");

            Pozadinska.GetComponent<AudioSource>().volume = 0.0f;
        }
        else if (p == 4 && unlocked4)
        {
            Application.LoadLevel("Mecka4Scena");

            Pozadinska.GetComponent<AudioSource>().volume = 0.0f;
        }
    }

    /// <summary>
    /// Onoff 1 plays the press animation forward with a click sound. Any other value plays it
    /// backward from its end (speed -1, normalizedTime 1) as the release. Only names containing
    /// "Dugme" are animated.
    /// </summary>
    private void AnimateButton(GameObject btn, int Onoff)
    {
        if (Onoff == 1)
        {
            if (btn.name.Contains("Dugme"))
            {
                zvuci.PustiZvukDugme();
                btn.GetComponent<Animation>()["DugmeAnim"].speed = 1;
                btn.GetComponent<Animation>().Play("DugmeAnim");
            }
        }
        else
        {
            if (btn.name.Contains("Dugme"))
            {
                btn.GetComponent<Animation>()["DugmeAnim"].speed = -1;
                btn.GetComponent<Animation>()["DugmeAnim"].normalizedTime = 1;
                btn.GetComponent<Animation>().Play("DugmeAnim");
            }
        }
    }

    private string RaycastFunct(Vector3 tach)
    {
        // Adds 4.71 to the screen point's z before building the ray, then casts up to 30 units. It
        // returns the name of the first object hit, or an empty string for a miss.
        var ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit, 30.0f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
