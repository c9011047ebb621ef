/*
 * Fills the scene's text meshes from a localisation XML chosen by the saved jezik preference,
 * falling back to local_en when no such resource exists.
 */
using UnityEngine;
using System.Xml;

public class PrevodiDrugaScena : MonoBehaviour
{

    public TextMesh[] Tekstovi;
    private TextAsset aset;
    void Start()
    {
        Lokalizuj();
    }

    void Lokalizuj()
    {
        string prefferedLanguage = PlayerPrefs.GetString("jezik");

        aset = (TextAsset)Resources.Load("Lokalizacija/" + prefferedLanguage);
        if (aset == null)
        {
            aset = (TextAsset)Resources.Load("Lokalizacija/local_en");
        }
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(aset.ToString());
        XmlNode node = doc.FirstChild;


        // Copies the first 13 children of the root element by position, so Tekstovi and the XML
        // each need at least 13 entries in matching order.
        for (int i = 0; i < 13; i++)
        {
            Tekstovi[i].text = node.ChildNodes[i].InnerText;
        }
        if (prefferedLanguage == "local_ar")
        {
            SrediArapski();
        }
    }

    public void SrediArapski()
    {

        // Reverses every text character by character, so abc becomes cba.
        for (int i = 0; i < Tekstovi.Length; i++)
        {
            string temp = Tekstovi[i].text;
            Tekstovi[i].text = string.Empty;
            for (int j = 0; j < temp.Length; j++)
            {
                Tekstovi[i].text += temp[temp.Length - j - 1];
            }
        }
    }
}
