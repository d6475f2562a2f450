/*
 * Shows a one-time rating prompt. UpdatePrefs sets the Rate-US flag, the next Start that sees the
 * flag opens the dialog and clears it, and either button clears it again and hides the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateUSDialog : MonoBehaviour 
{
	public GameObject rateUSDialog;

	public AudioClip click;

	void Start () 
	{
		if (PlayerPrefs.GetInt ("Rate-US") == 1) 
		{
			rateUSDialog.gameObject.SetActive (true);
			PlayerPrefs.SetInt ("Rate-US",0);
		}	
	}

	void Update ()
	{		
	}

	public static void UpdatePrefs()
	{
		PlayerPrefs.SetInt ("Rate-US", 1);
	}

	public void Rate_US_Now()
	{
		PlayerPrefs.SetInt ("Rate-US", 0);
		GetComponent<AudioSource>().PlayOneShot (click);
		Application.OpenURL ("market://details?id=com.example.bussimulator");
		rateUSDialog.gameObject.SetActive (false);
	}

	public void Rate_US_Later()
	{
		PlayerPrefs.SetInt ("Rate-US", 0);
		rateUSDialog.gameObject.SetActive (false);
	}
}
