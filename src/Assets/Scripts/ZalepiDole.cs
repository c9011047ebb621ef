/*
 * At start, moves the object's y to the world y of the screen's bottom edge, keeping x and z.
 */
using UnityEngine;

public class ZalepiDole : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    transform.position = new Vector3 (transform.position.x, 
	                                      Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).y,
	                                      transform.position.z);
	}
	
 
}
