// Stand-ins for the ad networks that adstest calls: Unity Ads, Chartboost, AppLovin, IronSource and
// Google Mobile Ads. No ad is fetched or shown: each prints what it was asked to load or show, and
// shows an ad only after its network was initialised or the ad loaded.
using System;

static class AdNetwork
{
	internal static bool Show(string network, bool ready, string ad)
	{
		Console.WriteLine($"[{network}] {ad}: " + (ready ? "shown" : "not ready"));
		return ready;
	}
	internal static bool Init(string network, string what)
	{
		Console.WriteLine($"[{network}] {what}");
		return true;
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }
	public class ShowOptions { public Action<ShowResult> resultCallback; }
	public static class Advertisement
	{
		static bool initialized;
		public static void Initialize(string gameId) => initialized = AdNetwork.Init("Unity Ads", "initialised " + gameId);
		public static bool IsReady() => initialized;
		/// <summary>A video that shows reports Finished.</summary>
		public static void Show(ShowOptions showOptions = null)
		{
			if (AdNetwork.Show("Unity Ads", initialized, "video"))
				showOptions?.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}

namespace ChartboostSDK
{
	public static class Chartboost
	{
		static bool cached;
		public static void cacheInterstitial() => cached = AdNetwork.Init("Chartboost", "interstitial loaded");
		public static void showInterstitial() => AdNetwork.Show("Chartboost", cached, "interstitial");
	}
}

public static class AppLovin
{
	static bool initialized;
	public static void InitializeSdk() => initialized = AdNetwork.Init("AppLovin", "initialised");
	public static void ShowAd() => AdNetwork.Show("AppLovin", initialized, "banner");
	public static void HideAd() => Console.WriteLine("[AppLovin] banner hidden");
	public static void ShowInterstitial() => AdNetwork.Show("AppLovin", initialized, "interstitial");
}

public class IronSource
{
	public static IronSource Agent = new IronSource();
	bool initialized;
	public void init(string appKey) => initialized = AdNetwork.Init("IronSource", "initialised " + appKey);
	public void showRewardedVideo() => AdNetwork.Show("IronSource", initialized, "rewarded video");
}

namespace GoogleMobileAds.Api
{
	public class AdRequest { }
	public class CustomNativeEventArgs : EventArgs { }
	public class AdFailedToLoadEventArgs : EventArgs { }
	public class InterstitialAd
	{
		string adUnitId;
		bool loaded;
		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) => loaded = AdNetwork.Init("AdMob", "interstitial loaded " + adUnitId);
		public bool IsLoaded() => loaded;
		public void Show() => AdNetwork.Show("AdMob", loaded, "interstitial");
	}
}
