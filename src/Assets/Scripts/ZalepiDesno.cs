/*
 * At start, snaps the object's x to the screen's right edge, keeping y and z.
 */
using UnityEngine;

public class ZalepiDesno : MonoBehaviour {

	// Use this for initialization
	void Start () {
		transform.position = new Vector3 (Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, 0, 0)).x,
			transform.position.y,
			transform.position.z);	
	}
}
