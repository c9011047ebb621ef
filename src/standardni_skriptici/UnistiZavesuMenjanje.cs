using UnityEngine;
using System.Collections;

public class UnistiZavesuMenjanje : MonoBehaviour {
	// Use this for initialization
	void Start () {
		StartCoroutine(SkloniZavesu());
	}
	
	IEnumerator SkloniZavesu() {
		
		//Vidi da l je nama onaj što je bio u prvoj sceni(onaj preko celog ekrana)
		if (GameObject.Find("ZavesaIzPrve") != null)
		{
			GameObject.Find("ZavesaIzPrve").GetComponent<Animation>().Play("ZavesaNaGore");
			// Gives the animation one second to play before the object is destroyed.
			yield return new WaitForSeconds(1f);
			Destroy(GameObject.Find("ZavesaIzPrve"));
		}
		yield return null;
	}
}
