/*
 * Spins this UI element around its z axis at 100 degrees per second.
 */
using UnityEngine;

public class Loading : MonoBehaviour {
	float rotationSpeed = 100;


	void Update () {
	
		GetComponent<RectTransform>().Rotate (0,0,rotationSpeed*Time.deltaTime);
	}
}
