using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;
using ChartboostSDK;
using GoogleMobileAds.Api;

/// <summary>
/// The game's ad manager: one instance, kept across scenes, that starts each ad network with the ids
/// in AddIds and shows its ads.
/// </summary>
public class adstest : MonoBehaviour
{
	public static adstest Instance;
	InterstitialAd interstitial;

	void Awake()
	{
		if (Instance == null) {
			Instance = this;
			DontDestroyOnLoad (gameObject);
		} else {
			Destroy (gameObject);
		}
	}

	public void Initunity_videoAd(){
		Advertisement.Initialize (AddIds.UnityAdId);
	}

	public void InitChartBoost(){
		Chartboost.cacheInterstitial ();
	}

	public void Init_AppLovin_SDK(){
		AppLovin.InitializeSdk ();
	}

	public void Init_IronSourceSDK(){
		IronSource.Agent.init (AddIds.IronSourceAppID);
	}

	/// <summary>
	/// Shows the AdMob interstitial loaded by the last call, if any, and loads the next one.
	/// </summary>
	public void ShowPreloadInterstitial(){
		if (interstitial != null && interstitial.IsLoaded ()) {
			interstitial.Show ();
		}
		interstitial = new InterstitialAd (AddIds.AdmobInterstitialId);
		interstitial.LoadAd (new AdRequest ());
	}

	public void ShowApplovinBanner(){
		AppLovin.ShowAd ();
	}

	public void HideApplovinBanner(){
		AppLovin.HideAd ();
	}

	public void Show_Applovin_interstitial(){
		AppLovin.ShowInterstitial ();
	}

	public void ShowChartBoost(){
		Chartboost.showInterstitial ();
	}

	public void IronSourceshowRewardedVideo(){
		IronSource.Agent.showRewardedVideo ();
	}

	public IEnumerator Show_unity_videoAd(){
		Advertisement.Show ();
		yield break;
	}

	/// <summary>
	/// Hands Unity Ads' result to the callback, or Failed when no ad is ready.
	/// </summary>
	public IEnumerator ShowRewardedAd(Action<ShowResult> result){
		if (Advertisement.IsReady ()) {
			Advertisement.Show (new ShowOptions { resultCallback = result });
		} else {
			result (ShowResult.Failed);
		}
		yield break;
	}
}
