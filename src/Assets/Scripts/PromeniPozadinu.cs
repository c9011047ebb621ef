/*
 * Switches the scene background among six numbered variants, either stepping to the next one or
 * picking one at random. Each variant turns on its own decoration objects and hides the rest. It
 * then loads the texture Pozadine/<number> from Resources onto the shared background material.
 */
using UnityEngine;

public class PromeniPozadinu : MonoBehaviour
{
    public Material PozadinaMat;  
    public GameObject PozadinaDodaciZima;
    public GameObject PozadinaDodaciJesen;
    public GameObject PozadinaDodaciUlica;
    public GameObject PozadinaDodaciGrmi;
    public GameObject PozadinaOldTown;
    public GameObject PozadinaSuma;
    public GameObject PozadinaCave;

    int red_broj;
    GameObject obj;
    // Use this for initialization
    void Start()
    {
        // red_broj starts at 0, so this first call shows variant 1.
        Promeni(false);
    }
    public void Promeni(bool shuffle)
    {
        if (shuffle == false)
        {
            // Steps through 1, 2, ... 6 and then wraps back to 1.
            red_broj++;
            if (red_broj > 6)
            {
                red_broj = 1;
            }
        }
        else
        {
            // Random.Range with integers excludes the upper bound, so this yields 1 to 6 and may
            // repeat the current variant.
            red_broj = Random.Range(1, 7);
        }

        if (red_broj == 2)
        {
            PozadinaDodaciZima.SetActive(false);
            PozadinaDodaciJesen.SetActive(true);
            PozadinaDodaciUlica.SetActive(false);
            PozadinaDodaciGrmi.SetActive(false);
            PozadinaOldTown.SetActive(false);
            PozadinaSuma.SetActive(false);
            PozadinaCave.SetActive(false);
        }
        else if (red_broj == 3)
        {
            PozadinaDodaciZima.SetActive(true);
            PozadinaDodaciJesen.SetActive(false);
            PozadinaDodaciUlica.SetActive(false);
            PozadinaDodaciGrmi.SetActive(false);
            PozadinaOldTown.SetActive(false);
            PozadinaSuma.SetActive(false);
            PozadinaCave.SetActive(false);
        }
        else if (red_broj == 1)
        {
            // Variant 1 is the only one that shows two decoration objects.
            PozadinaDodaciZima.SetActive(false);
            PozadinaDodaciJesen.SetActive(false);
            PozadinaDodaciUlica.SetActive(true);
            PozadinaDodaciGrmi.SetActive(true);
            PozadinaOldTown.SetActive(false);
            PozadinaSuma.SetActive(false);
            PozadinaCave.SetActive(false); 
        }
        else if (red_broj == 6)
        {
            PozadinaDodaciZima.SetActive(false);
            PozadinaDodaciJesen.SetActive(false);
            PozadinaDodaciUlica.SetActive(false);
            PozadinaDodaciGrmi.SetActive(false);
            PozadinaOldTown.SetActive(true);
            PozadinaSuma.SetActive(false);
            PozadinaCave.SetActive(false);
        }
        else if (red_broj == 5)
        {
            PozadinaDodaciZima.SetActive(false);
            PozadinaDodaciJesen.SetActive(false);
            PozadinaDodaciUlica.SetActive(false);
            PozadinaDodaciGrmi.SetActive(false);
            PozadinaOldTown.SetActive(false);
            PozadinaSuma.SetActive(true);
            PozadinaCave.SetActive(false);
        }
        else if (red_broj == 4)
        {
            PozadinaDodaciZima.SetActive(false);
            PozadinaDodaciJesen.SetActive(false);
            PozadinaDodaciUlica.SetActive(false);
            PozadinaDodaciGrmi.SetActive(false);
            PozadinaOldTown.SetActive(false);
            PozadinaSuma.SetActive(false);
            PozadinaCave.SetActive(true);
        }
        else
        {
            // Any other number hides every decoration.
            PozadinaDodaciZima.SetActive(false);
            PozadinaDodaciJesen.SetActive(false);
            PozadinaDodaciUlica.SetActive(false);
            PozadinaDodaciGrmi.SetActive(false);
            PozadinaOldTown.SetActive(false);
            PozadinaSuma.SetActive(false);
            PozadinaCave.SetActive(false);
        }

        // Assigning to the material asset changes every renderer that shares it. The resource name
        // must match the number, e.g. variant 4 loads Pozadine/4, and a missing resource leaves
        // mainTexture null.
        PozadinaMat.mainTexture = Resources.Load("Pozadine/" + red_broj.ToString()) as Texture;
        // Lets Unity release assets that are no longer referenced, such as the texture just
        // replaced.
        Resources.UnloadUnusedAssets();
    }
}
