/*
 * Builds the more-games banner grid from UcitajSaServera.igre and opens a game's link when its
 * banner is clicked. Start launches a coroutine that waits 0.1 s and then, if the loader has set
 * bAzurirano, creates one banner per entry under the container. Each banner gets its image from
 * the local data folder. The coroutine then sizes the container's 2D collider and sets the static
 * pomRangeY scroll range that MGSlider reads. Banners are named by their creation index, and
 * Update relies on those names to map a raycast hit on release back to an entry. The entry's
 * address opens unless MGSlider.bDisableCLick marks the release as the end of a drag.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;

public class PodesiMoreGamesWWW : MonoBehaviour {


    public GameObject bannerPrefab;
    private int brojBanera;
    public int brRedova;
    public int brKolona = 2;
    /// <summary>
    /// Vertical spacing between banner rows, in the container's local units.
    /// </summary>
    float stepY = 4.8f;

    public GameObject MeniMoreGames;
    Transform mg_holder;
    Transform mg_slider;
    MGSlider mgs;
    public float SlideY;
    public TextMesh info;
    public GameObject ButtonCom;

    int br_banner = 0;
    string rez = string.Empty;

	// Use this for initialization
	void Start () {		
        StartCoroutine(SacekajAzuriranje());
        mg_holder = MeniMoreGames.transform.FindChild("MG_Container");
        mg_slider = MeniMoreGames.transform.FindChild("klizac");
        mgs = mg_slider.GetComponent<MGSlider>();
		
	}


    /// <summary>
    /// Shared with MGSlider: how far the container can scroll. It is 0 when every row fits.
    /// </summary>
    public static float pomRangeY = 0;

    /// <summary>
    /// bAzurirano is checked only once, after the short wait. If it is still false, no banners are
    /// built by this coroutine.
    /// </summary>
    IEnumerator SacekajAzuriranje()
    {
        yield return new WaitForSeconds(0.1f);
        Debug.Log("********KRAJ");
        info.text += "\n  UC " +UcitajSaServera.igre.Count;
        info.text += "\n " + UcitajSaServera.moreGamesDataPath;

        if (UcitajSaServera.bAzurirano) PopuniBanere();
        
        yield return new WaitForSeconds(1);


    }

    void PopuniBanere()
    {
        brojBanera = UcitajSaServera.igre.Count;
        // Rows = ceil(entries / columns). For example, 5 games in 2 columns give 3 rows.
        brRedova = Mathf.CeilToInt((brojBanera * 1.0f) / (brKolona * 1.0f));
        int redBroj = 0;
        int kolonaBroj = 0;
        Debug.Log(UcitajSaServera.igre.Count);
        foreach (KeyValuePair<string, IgraPodaci> kvp in UcitajSaServera.igre)
        {
            GameObject banner = (Instantiate(bannerPrefab) as GameObject);
            // The index string is the name Update later matches against.
            banner.name = br_banner.ToString();
            IgraPodaci inf = banner.GetComponent<IgraPodaci>();

            inf.Adresa = kvp.Value.Adresa;
            inf.Slika = kvp.Value.Slika;
            inf.Naziv = kvp.Value.Naziv;
            float setX = 8.0f;
            float setY = 6.0f;

            // The first column sits at x -0.5 and the others at x 8. When kolonaBroj reaches
            // brKolona, placement wraps to a new row. With 2 columns, index 0 goes to (-0.5, 6),
            // index 1 to (8, 6), and index 2 to (-0.5, 1.2).
            if (kolonaBroj == 0) setX = -0.5f;
            if (kolonaBroj == brKolona)
            {
                kolonaBroj = 0;
                redBroj++;
                setX = -0.5f;
            }

            banner.transform.parent = mg_holder;
            banner.transform.localPosition = new Vector3(setX, setY - (redBroj * stepY));




            BoxCollider bbc = banner.GetComponent<BoxCollider>();
            try
            {
                string putanjaSlike = UcitajSaServera.moreGamesDataPath + inf.Slika;
                // The image name must resolve inside the data folder. Otherwise it throws, and the
                // catch below treats it like any other load failure.
                if (!UnutarFoldera(UcitajSaServera.moreGamesDataPath, inf.Slika)) throw new FileNotFoundException(putanjaSlike);
                Texture2D myTexture = new Texture2D(1, 1);
                FileStream fileStream = new FileStream(putanjaSlike, FileMode.Open, FileAccess.Read);
                byte[] bytes = new byte[fileStream.Length];
                fileStream.Read(bytes, 0, (int)fileStream.Length);
                myTexture.LoadImage(bytes);
                fileStream.Close();
                // The pivot (1, 1) is the sprite's top-right corner. The box collider is then
                // fitted to the sprite's bounds so the raycast hits the visible image.
                Sprite bmp = Sprite.Create(myTexture, new Rect(0, 0, myTexture.width,myTexture.height), new Vector2(1f,1f));
                Debug.Log("IMAGE BOUNDS SIZE " + bmp.bounds.size);
                banner.transform.FindChild("slika").GetComponent<SpriteRenderer>().sprite = bmp;

                bbc.center = bmp.bounds.center;
                bbc.size = bmp.bounds.size;
                Debug.Log("BOX BOUNDS SIZE " + bbc.size);
            }
            catch (System.Exception e)
            {
                Debug.Log("ERROR: " + e.Message);
                // Any failure (a missing or escaping path, or an unreadable file) disables the
                // banner's collider, so raycasts can't hit it.
                bbc.enabled = false;
            }
            br_banner++;
            kolonaBroj++;
        }


        BoxCollider2D ccc = (BoxCollider2D)mg_holder.GetComponent<Collider2D>();
        // More than 3 rows makes the list scrollable. For example, 5 rows give pomRangeY = 2.5 *
        // 4.8 = 12, a collider height of 27 and an offset of -6, so the collider grows downward
        // over the extra rows.
        if ((brRedova - 3) > 0)
        {
            pomRangeY = (brRedova -2.5f)* stepY;

            ccc.size = new Vector2(19, 15 + pomRangeY);
            ccc.offset = new Vector2(-0.4f, -pomRangeY / 2);
            ccc.enabled = true;
        }
        else
        {
            // When the list fits, the range is 0 and the container collider is disabled.
            pomRangeY = 0;
            ccc.size = new Vector2(19, 15);
            ccc.offset = new Vector2(-0.4f, 0);
            ccc.enabled = false;
        }
    
    }

    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
                rez = RaycastFunct(Input.mousePosition);
                // "Zatamni" and empty hits are ignored. The hit name is compared with each index
                // string, and the matching banner is fetched by that name.
                if (rez != string.Empty && rez != "Zatamni")
                {
                    string rez1 = RaycastFunct(Input.mousePosition);
                    if (rez == rez1)
                    {
                        for (int i = 0; i < UcitajSaServera.igre.Count; i++)
                        {
                            if (rez1 == i.ToString())
                            {
                                GameObject pomObj = GameObject.Find(i.ToString());
                                IgraPodaci lPodaci = pomObj.GetComponent<IgraPodaci>();
                                ButtonCom.SendMessage("ButtonClick", "More games***" + lPodaci.Naziv);
                                // The click is always reported through ButtonCom, but the URL
                                // opens only when the last press was not a drag.
                                if (!MGSlider.bDisableCLick) Application.OpenURL(lPodaci.Adresa);
                            }
                        }
                    }
                }
        }
         
    }

    /// <summary>
    /// Both paths are fully resolved, and a separator is appended to the base so that a folder like
    /// "MoreGamesData2" can't pass as "MoreGamesData". For example, "../x.png" resolves outside the
    /// base and returns false, as does any path that makes GetFullPath throw.
    /// </summary>
    private static bool UnutarFoldera(string baza, string ime)
    {
        try
        {
            string punaBaza = Path.GetFullPath(baza);
            if (!punaBaza.EndsWith(Path.DirectorySeparatorChar.ToString())) punaBaza += Path.DirectorySeparatorChar;
            string puna = Path.GetFullPath(baza + ime);
            return puna.StartsWith(punaBaza, System.StringComparison.Ordinal);
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Returns the name of the nearest 3D collider hit within 30 units, or an empty string.
    /// </summary>
    string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);


        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        else return string.Empty;
    }
}
