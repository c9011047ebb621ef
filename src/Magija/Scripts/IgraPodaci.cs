/*
 * Holds a name, an image and an address string for one entry, with a getter for the address.
 */
using UnityEngine;

public class IgraPodaci : MonoBehaviour
{
    public IgraPodaci(string naziv, string slika, string adresa)
    {        
        Adresa = adresa;
        Naziv = naziv;
        Slika = slika;
    }

    public string Adresa;
    public string Naziv;
    public string Slika;

    public string getAdresa()
    {
        return Adresa;
    }

    
}
