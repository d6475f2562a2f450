/*
 * Turns this object every frame so that it faces the target object.
 */
using UnityEngine;

public class CameraLook : MonoBehaviour {

	public GameObject target;

	void Start () {
	
	}
	void Update () {
		transform.LookAt (target.transform);
	}
}
