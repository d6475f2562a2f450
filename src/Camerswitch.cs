/*
 * Switches between the first two cameras in Cameras each time CameraChange is called, while the
 * game is neither over nor paused.
 */
using UnityEngine;

public class Camerswitch : MonoBehaviour {

	public UnityEngine.Camera Hcamera;
	public UnityEngine.GameObject CameraButton;
	RaycastHit hit;
	private Ray ray;
	public Camera[] Cameras;
	private CameraViews cv;
	private int counter;

	enum CameraViews
	{
		left = 0,
		right = 1,
		inside = 2,
		standard = 3
	}

	void Start () {
		// Starts from the assumption that Cameras[0] is the active view.
		cv = CameraViews.standard;
		counter = 0;
	}
	
	/// <summary>
	/// Standard disables Cameras[0] and enables Cameras[1], and inside does the reverse, so Cameras
	/// needs at least two entries.
	/// </summary>
	public void CameraChange() {
		if (!GameController.IsGameOver && !GameController.IsGamePaused) {
			switch (cv) {
			case CameraViews.standard:
				Cameras [counter].enabled = false;
				counter++;
				Cameras [counter].enabled = true;
				cv = CameraViews.inside;
				break;
			case CameraViews.inside:
				Cameras [counter].enabled = false;
				counter = 0;
				Cameras [counter].enabled = true;
				cv = CameraViews.standard;
				break;
			}
		}
	}
	// Update is called once per frame
	void Update () {
	}
}
