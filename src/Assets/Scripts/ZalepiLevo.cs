/*
 * At start, moves the object's x to the world x of the screen's left edge.
 */
using UnityEngine;

public class ZalepiLevo : MonoBehaviour {

	// Use this for initialization
	void Start () {
		transform.position = new Vector3 (Camera.main.ScreenToWorldPoint (new Vector3 (0, 0, 0)).x,
											transform.position.y,
											transform.position.z);	 
	}
}
