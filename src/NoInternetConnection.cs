/*
 * Pauses the game behind a dialog while the device reports no network. A single persistent
 * instance polls reachability each frame, sets Time.timeScale to 0 while offline and restores the
 * saved scale once the network returns.
 */
using UnityEngine;
using UnityEngine.UI;


public class NoInternetConnection : MonoBehaviour
{
	public RectTransform nointernetDialog;

	private static NoInternetConnection nointernetConnnection;

	private float cachetimescale;

	bool internetDisconnected;


	// Use this for initialization
	void Start()
	{
		// The first instance survives scene loads and any later copy destroys itself, so only one
		// poller runs.
		if (nointernetConnnection == null)
		{
			nointernetConnnection = this;
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(gameObject);
		}
	}

	// Update is called once per frame
	void Update()
	{
		if (Application.platform != RuntimePlatform.OSXEditor)
		{
			if (CheckInternetConnection() && !internetDisconnected)
			{
				nointernetDialog.gameObject.SetActive(true);
				cachetimescale = Time.timeScale;
				internetDisconnected = true;
				Time.timeScale = 0;
			}
			// Restores the cached scale only if the dialog is still active, so both the flag and
			// the dialog gate the resume.
			if (!CheckInternetConnection() && internetDisconnected && nointernetDialog.gameObject.activeSelf)
			{
				nointernetDialog.gameObject.SetActive(false);
				Time.timeScale = cachetimescale;
				internetDisconnected = false;
			}
		}
	}

	public void Quit_button_click()
	{
		Application.Quit();
	}

	public bool CheckInternetConnection()
	{
		// Returns true when the device has no reachable network, not when it is connected.
		return (Application.internetReachability == NetworkReachability.NotReachable);
	}
}
