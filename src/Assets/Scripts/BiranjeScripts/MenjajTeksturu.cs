/*
 * Puts textures on seven clothing materials. Start clears all seven to the blank texture, and
 * Promeni loads a replacement from Resources using the part's folder and the current character
 * number, then unloads unused assets.
 */
using UnityEngine;



public class MenjajTeksturu : MonoBehaviour
{
    public static bool Musko = true;
    public Material[] DeloviMat;                //Ovde cuvamo sve delove odevanja,kosa...
    public Texture2D Prazna;                    //Ovde cuvamo prazan asset da "cistimo" teksture za novu

    private int brojacMin;
    private int brojacMax;
    private int[] brojac;
    private int[] RukaveImaZensko = new int[12] { 22, 23, 24, 27, 28, 30, 31, 32, 33, 34, 39, 40 };
    private string[] FolderPaths = { "Kape/", "Naocare/", "Bluze/", "Pantalone/", "Cipele/", "Dodaci/", "Ogrlice/" };
    public int brojTextura = 10;
    private bool moze = true;
    private void Start()
    {
        Pocetak();
        // Sized to seven to match FolderPaths and the materials. Calling Promeni before Start
        // would index a null array.
        brojac = new int[7];
        brojacMin = 1;
        brojacMax = 10;

    }

    void Pocetak()
    {
        // DeloviMat must hold at least seven materials.
        for (int i = 0; i < 7; i++)
        {
            DeloviMat[i].mainTexture = Prazna;
        }
    }

    public void Promeni(int Deo, int elem, bool Shuffle)
    {

        if (brojac[Deo] <= brojacMax)
        {
            // For example, Deo 2, elem 5 and character 3 load "DELOVI/Bluze/Monster3/5".
            DeloviMat[Deo].mainTexture = Resources.Load("DELOVI/" + FolderPaths[Deo] + "Monster" + GlavnaSkripta.MedvedRedniBroj.ToString() + "/" + elem.ToString()) as Texture;
        }
        else
        {
            DeloviMat[Deo].mainTexture = Prazna;
        }
        // Frees textures no longer referenced after the swap.
        Resources.UnloadUnusedAssets();
    }

}
