/*
 * Turns the object each frame to face the main camera, sharing its up direction.
 */
using UnityEngine;

public class TreeScr : MonoBehaviour {
	void Update () {
		transform.LookAt(transform.position + Camera.main.transform.rotation * Vector3.back,
			Camera.main.transform.rotation * Vector3.up); 
	}
}
