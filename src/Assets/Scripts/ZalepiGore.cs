/*
 * At start, sets the object's y to 1.5 units below the screen's top edge.
 */
using UnityEngine;

public class ZalepiGore : MonoBehaviour {

	// Use this for initialization
	void Start () {
	 	transform.position = new Vector3 (transform.position.x, 
										  Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y - 1.5f,
										  transform.position.z);	
	}
	
 
}
