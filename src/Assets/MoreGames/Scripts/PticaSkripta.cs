/*
 * Animates a flapping bird by cycling the first four textures of slike every 0.1 s for 40 frames.
 * Update restarts the loop whenever it ends, so slike needs at least four entries.
 */
using UnityEngine;
using System.Collections;

public class PticaSkripta : MonoBehaviour {

	bool leti;
	public Texture2D[] slike;
	
	void OnEnable () {
		leti = false;
	}
	
	void Update () {
		if(!leti)
		{
			StartCoroutine(Leti());
		}
	}
	
	
	IEnumerator Leti()
	{
		leti = true;
		for(int i=0; i<40; i++)
		{
			GetComponent<Renderer>().material.mainTexture = slike[i%4];
			yield return new WaitForSeconds(0.1f);
		}
		leti = false;
	}
}
