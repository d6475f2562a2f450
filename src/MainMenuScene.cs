/*
 * Main menu. Play opens scene 1, other buttons open store pages or quit the app, and each button
 * plays a click sound. Start resets timeScale to 1 and initializes the ad services.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuScene : MonoBehaviour
{	
	public AudioClip click;

	void Start()
	{
		Time.timeScale = 1;
		InitAllADs ();
	}
	void Update()
	{
		
	}
	public void MoreAppsLink(){
		GetComponent<AudioSource> ().PlayOneShot (click);
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	public void Playbutton()
	{
		GetComponent<AudioSource> ().PlayOneShot (click);
		SceneManager.LoadScene (1);
	}
	public void Onyesclick(){
		GetComponent<AudioSource> ().PlayOneShot (click);
		Application.Quit ();
	}
	public void Button_Rateus () {

		GetComponent<AudioSource> ().PlayOneShot (click);
		Application.OpenURL("market://details?id=com.example.coachbus");

	}
	/// <summary>
	/// Initializes each ad service on the shared adstest instance, preloads an interstitial and
	/// shows a banner. It is static so it can be called without a menu instance.
	/// </summary>
	public static void InitAllADs(){
		adstest.Instance.Initunity_videoAd ();
		adstest.Instance.InitChartBoost ();
		adstest.Instance.Init_AppLovin_SDK ();
		adstest.Instance.ShowPreloadInterstitial ();
		adstest.Instance.Init_IronSourceSDK ();
		adstest.Instance.ShowApplovinBanner ();
	}
}
