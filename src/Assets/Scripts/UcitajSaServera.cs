/*
 * Keeps the more-games list in the static igre dictionary. Start runs the loading only while
 * bAzurirano is false. It first fills igre from the cached XML in moreGamesDataPath, then
 * downloads the same-named XML from serverPath. On success it overwrites the cache, replaces igre
 * with the web list, and starts downloads for images that are not yet stored. bAzurirano is set
 * once those downloads have been started, and PodesiMoreGamesWWW checks it before building
 * banners. DontDestroyOnLoad keeps this object across scene loads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.IO;
public class UcitajSaServera : MonoBehaviour {
    public static bool bAzurirano = false;
    public static string moreGamesDataPath;
    public string serverPath=string.Empty;
    bool bDopuniListuSlika;
    public string xmlName = "banner.xml";
    bool bGreskaWeb;

    public static string stanjeXML = string.Empty;
	
	XmlDocument xmlDocWeb;
	XmlDocument xmlDocLoc;

    public TextMesh info;
public static  Dictionary<string, IgraPodaci> igre = new Dictionary<string, IgraPodaci>();
Dictionary<string, IgraPodaci> igreWeb = new Dictionary<string, IgraPodaci>();
    bool bPostojiLokalniXML = true;
    // Use this for initialization
	void Start () {
        DontDestroyOnLoad(gameObject);
        Debug.Log(serverPath);
        // Android uses persistentDataPath. Other platforms use a folder under dataPath.
        moreGamesDataPath = Application.dataPath + "/MoreGamesData/";
        if (Application.platform == RuntimePlatform.Android)
        {
            moreGamesDataPath = Application.persistentDataPath + "/MoreGamesData/";
            Debug.Log("Android");
        }
        
        Debug.Log("****More games folder: " + moreGamesDataPath);
        if (!bAzurirano)
        {
            PreuzmiLokalnuListu();
            StartCoroutine(PreuzmiWebListu());
		}


	}

    void PreuzmiLokalnuListu()
    {
        if (System.IO.Directory.Exists(moreGamesDataPath))
        {
            // Any failure here (a missing file, bad XML, a missing node, or a repeated Naziv that
            // makes Dictionary.Add throw) marks the local XML as absent. igre may keep the entries
            // parsed before the failure.
            try
            {
                using (System.IO.StreamReader fajlXMLLokalni = new System.IO.StreamReader(moreGamesDataPath + xmlName))
                {
                    xmlDocLoc = new XmlDocument();
                    // A null resolver stops the parser from fetching external entities or DTDs.
                    xmlDocLoc.XmlResolver = null;
                    xmlDocLoc.LoadXml(fajlXMLLokalni.ReadToEnd());
                }
                ParseGameInfoLocal(xmlDocLoc.SelectNodes("draleTec/Igra"));
                Debug.Log("LOC" + igre.Count);
            }
            catch
            {
                bPostojiLokalniXML = false;
                stanjeXML = "\nNE POSTOJI LOKALNI XML";
            }
        }
        else
        {
            try
            {
                bPostojiLokalniXML = false;

                bDopuniListuSlika = true;

                // When the folder doesn't exist, it is created here.
                System.IO.Directory.CreateDirectory(moreGamesDataPath);

            }
            catch
            {
                stanjeXML = "\nNE POSTOJI LOKALNI DIR";
            }
        }

    }

    IEnumerator PreuzmiWebListu()
    {
        
        // The list is fetched from serverPath + xmlName.
        WWW www = new WWW(serverPath + xmlName);
        Debug.Log(serverPath);
        yield return www;
        if (www.error == null)
        {try
        {
            xmlDocWeb = new XmlDocument();
            xmlDocWeb.XmlResolver = null;
            xmlDocWeb.LoadXml(www.text);
            Debug.Log(www.text);
            ParseGameInfoWeb(xmlDocWeb.SelectNodes("draleTec/Igra"));
            bGreskaWeb = false;
            Debug.Log("WEB"+igreWeb.Count);
            ZameniXML();
            
            StartCoroutine( AzurirajSlike());
           

        }
        catch
        {
            bGreskaWeb = true;
        }
        }
        else
        {
            Debug.Log("ERROR: " + www.error);
            bGreskaWeb = true;
            
        }

    }

    void ZameniXML( )
    {
     
        try
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            // File.Delete does nothing if the file is missing. igre is replaced only after the
            // write succeeds, and from then on it refers to the same dictionary object as igreWeb.
            File.Delete(moreGamesDataPath+ xmlName);
            using (XmlWriter writer = XmlWriter.Create(moreGamesDataPath + xmlName, settings))
                xmlDocWeb.Save(writer);
            Debug.Log("ZAMENA LOKALNOG XML FAJLA");
            igre = igreWeb;
            stanjeXML = "\nZAMENA XML";
        }
        catch
        {
            Debug.Log("ERROR");
        }
    }

    IEnumerator AzurirajSlike()
    {
        Debug.Log("AzurirajSlike ");
        // Images already on disk are never downloaded again, and names that resolve outside the
        // folder are skipped.
        foreach (KeyValuePair<string, IgraPodaci> kvp in igreWeb)
        {
            if (UnutarFoldera(moreGamesDataPath, kvp.Value.Slika) && !File.Exists(moreGamesDataPath + kvp.Value.Slika))
            {
                Debug.Log("UCITAVANJE****" + moreGamesDataPath + kvp.Value.Slika);
                StartCoroutine(LoadDraleTecImg(serverPath + kvp.Value.Slika, moreGamesDataPath + kvp.Value.Slika));
            }
        }
        // The downloads run as separate coroutines, so this flag is set before they finish.
        bAzurirano = true;
        yield return null;
    }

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
    /// A node missing Slika, Naziv or Adresa makes SelectSingleNode return null and throws. Entries
    /// are keyed by Naziv, so a repeated name throws too. Either way the exception is caught in
    /// PreuzmiWebListu.
    /// </summary>
    void ParseGameInfoWeb(XmlNodeList nodes)
    {
        foreach (XmlNode node in nodes)
        {
            string igra_slika = node.SelectSingleNode("Slika").InnerText;
            string igra_naziv =  node.SelectSingleNode("Naziv").InnerText;
            string igra_link = node.SelectSingleNode("Adresa").InnerText;
            igreWeb.Add(igra_naziv, new IgraPodaci(igra_naziv, igra_slika, igra_link));
        }

    }

    void ParseGameInfoLocal(XmlNodeList nodes)
    {
        foreach (XmlNode node in nodes)
        {
            string igra_slika = node.SelectSingleNode("Slika").InnerText;
            string igra_naziv = node.SelectSingleNode("Naziv").InnerText;
            string igra_link = node.SelectSingleNode("Adresa").InnerText;
            igre.Add(igra_naziv, new IgraPodaci(igra_naziv, igra_slika, igra_link));
        }

    }

    /// <summary>
    /// The downloaded image is decoded into a texture and saved as PNG under the name the XML
    /// gives, whatever its original format.
    /// </summary>
    IEnumerator LoadDraleTecImg(string url, string putanjaSnimanje)
    {
        Texture2D texture = new Texture2D(1, 1);
        WWW www = new WWW(url);
        yield return www;
        if (www.error == null)
        {
            www.LoadImageIntoTexture(texture);
            
            SaveTextureToFile(texture, putanjaSnimanje);

        }
        else
        {
            Debug.Log(www.url);
            Debug.Log("ERROR: " + www.error);

        }

    }

    /// <summary>
    /// A failed write is only logged. The image is then missing on disk and will be requested again
    /// on the next update.
    /// </summary>
    void SaveTextureToFile(Texture2D texture, string putanjaSnimanje)
    {
        try
        {
            Debug.Log("snimanje: " + putanjaSnimanje);
            File.WriteAllBytes(putanjaSnimanje, texture.EncodeToPNG());
        }
        catch
        {
            Debug.Log("GRESKA snimanje: " + putanjaSnimanje);
        }
    }
}
