/*
 * Tests drive the menu through the static Game helpers: Play starts a run with the given taps, and
 * Then continues the same run. The text each returns is searched for log lines, while Shown, Find,
 * Scene and PlayerPrefs are checked between calls.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Game;

public class MenuTests
{
	[Fact]
	public void AdsStartOnEveryMenuStart()
	{
		var first = Play();
		Assert.Contains("[Unity Ads] initialised UNITY_AD_ID_PLACEHOLDER", first);
		Assert.Contains("[IronSource] initialised IRONSOURCE_APP_ID_PLACEHOLDER", first);
		Assert.Contains("[AppLovin] banner: shown", first);
		Assert.Contains("[AdMob] interstitial loaded ADMOB_INTERSTITIAL_ID_PLACEHOLDER", first);
		// The regex dot matches the closing bracket, and exactly one match must appear after going
		// to level selection and back, so ad setup runs again on return.
		Assert.Single(Regex.Matches(Then("Playbutton", "Load_back_button"), "Unity Ads. initialised"));
	}

	[Theory]
	[InlineData("Yes", 1)]
	[InlineData("No", 0)]
	public void ConsentIsAskedAndSaved(string answer, int userBasedAds)
	{
		Play();
		Assert.True(Shown("ConsentDialog"));
		Assert.Contains("[Chartboost] interstitial loaded", Then(answer));
		Assert.False(Shown("ConsentDialog"));
		// The consent flag is saved as 1 for either answer, while UserBasedADS follows the answer.
		Assert.Equal(1, PlayerPrefs.GetInt("Conscent_toggle"));
		Assert.Equal(userBasedAds, PlayerPrefs.GetInt("UserBasedADS"));
		// Returning to the menu after answering must not ask again.
		Then("Playbutton", "Load_back_button");
		Assert.False(Shown("ConsentDialog"));
	}

	[Fact]
	public void PlayOpensLevelSelection()
	{
		Assert.Contains("scene 1", Play("Playbutton"));
		Assert.Equal(1, Scene);
	}

	[Fact]
	public void StorePagesOpen()
	{
		var opened = Play("MoreAppsLink", "Button_Rateus");
		Assert.Contains("[open] https://play.google.com/store/apps/developer?id=Example+Studio", opened);
		Assert.Contains("[open] market://details?id=com.example.coachbus", opened);
	}

	[Theory]
	[InlineData("Onyesclick")]
	[InlineData("Quit_button_click")]
	public void Quits(string tap)
	{
		// Scene stays 0 even though Playbutton is tapped after the quit tap.
		Assert.Contains("[quit]", Play(tap, "Playbutton"));
		Assert.Equal(0, Scene);
	}

	[Fact]
	public void OfflinePausesUntilBackOnline()
	{
		Play();
		Application.internetReachability = NetworkReachability.NotReachable;
		// With reachability lost, the dialog appears and timeScale is 0; once it is restored, the
		// dialog goes and timeScale is 1.
		Assert.Contains("+ NoInternetDialog", Then("1"));
		Assert.Equal(0, Time.timeScale);
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Assert.Contains("- NoInternetDialog", Then("1"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void StoreAnswersUnpaid()
	{
		Assert.Contains("BuyProductID FAIL. Not initialized.", Play("BuyConsumable"));
		// After a round trip the store answers, but both products fail and nothing is processed.
		var answers = Then("Playbutton", "Load_back_button", "BuyConsumable", "BuySubscription");
		Assert.Contains("OnPurchaseFailed: FAIL. Product: 'consumable', PurchaseFailureReason: PaymentDeclined", answers);
		Assert.Contains("OnPurchaseFailed: FAIL. Product: 'subscription'", answers);
		Assert.DoesNotContain("ProcessPurchase", answers);
	}

	[Fact]
	public void RestoreIsNotSupportedHere()
	{
		Assert.Contains("RestorePurchases FAIL. Not initialized.", Play("RestorePurchases"));
		Assert.Contains("RestorePurchases FAIL. Not supported on this platform. Current = LinuxPlayer",
			Then("Playbutton", "Load_back_button", "RestorePurchases"));
	}

	[Fact]
	public void PlayButtonPulses()
	{
		Play("20");
		// Scale must exceed 1.25 here and fall under 1.05 at the next step.
		Assert.True(Find("Play").transform.localScale.x > 1.25f);
		Then("21");
		Assert.True(Find("Play").transform.localScale.x < 1.05f);
	}
}
