/*
 * Fills three TextMeshes with localized strings. It loads the XML resource named by the "jezik"
 * pref, falls back to local_en, reads fixed child positions of the first node, and reverses the
 * texts for local_ar.
 */
using UnityEngine;
using System.Xml;

public class PrevodiPrvaScena : MonoBehaviour {
    private TextAsset aset;
    public TextMesh[] Tekstovi;

    // Use this for initialization
    void Start () {
        Lokalizuj();
	}


    void Lokalizuj()
    {
        Debug.Log(Application.systemLanguage.ToString());

        string jezikSrc = PlayerPrefs.GetString("jezik");
        aset = (TextAsset)Resources.Load("Lokalizacija/" + jezikSrc);
        if (aset == null)
        {
            aset = (TextAsset)Resources.Load("Lokalizacija/local_en");
        }
            XmlDocument xmldoc = new XmlDocument();
        xmldoc.LoadXml(aset.ToString());
        // FirstChild must be the root element for the child indexes to line up; an XML declaration
        // would be the first child instead.
        XmlNode Preview = xmldoc.FirstChild;                //ovde imamo pristup mapi
        Tekstovi[0].text = Preview.ChildNodes[13].InnerText;
        Tekstovi[1].text = Preview.ChildNodes[15].InnerText;
        Tekstovi[2].text = Preview.ChildNodes[16].InnerText;
        if(jezikSrc == "local_ar")
        {
            SrediArapski();
        }
    }
    /// <summary>
    /// Reverses every entry in Tekstovi character by character, for example "abc" to "cba", not
    /// just the three filled above.
    /// </summary>
    public void SrediArapski()
    {
        for (int i = 0; i < Tekstovi.Length; i++)
        {
            string pomeni=Tekstovi[i].text;
            Tekstovi[i].text=string.Empty;
            for (int j = 0; j < pomeni.Length; j++)
            {
                Tekstovi[i].text+= pomeni[pomeni.Length-j-1];
            }
        }
        
    }
	
}
