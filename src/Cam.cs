/*
 * Sets the camera height once: 145 on screens narrower than 800 pixels, otherwise 127.5.
 */
using UnityEngine;

public class Cam : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		if(Screen.width < 800) {
			transform.position = new Vector3(transform.position.x, 145, transform.position.z);
		}
		else {
			transform.position = new Vector3(transform.position.x, 127.5f, transform.position.z);
		}		
	}
}
