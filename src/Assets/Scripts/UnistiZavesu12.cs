using UnityEngine;
using System.Collections;

public class UnistiZavesu12 : MonoBehaviour {

 
	public UnistiZavesu12 ()     //constructor
	{
		
	}


    /// <summary>
    /// Static, so it keeps its value across scene loads: the first Start leaves the curtain in
    /// place, later ones raise it.
    /// </summary>
    public static bool PrviPut = true;  // da bi se izvrsilo samo prvi put kada se stavi na glavnu scenu

    IEnumerator SkloniZavesu()
    {

        GameObject.Find("ZavesaMenjanje").GetComponent<Animation>().Play("ZavesaNaGore");
        // Waits for the raise animation before destroying the curtain.
        yield return new WaitForSeconds(1);
		Destroy(GameObject.Find("ZavesaMenjanje"));
    }

	// Use this for initialization
	void Start () {
	    if(!PrviPut)
		{
			StartCoroutine(SkloniZavesu());
		}
		else 
		{
		    PrviPut = false;
		}
	}
}
