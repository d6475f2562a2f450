/*
 * Checks the garage screen the way a player sees it: paging through the buses with their prices,
 * spec bars and locks, buying with cash from rewarded videos, the paid unlock of every bus, and
 * where Select and Back lead. Most tests start a run with Play and one of Game's word lists, then
 * read PlayerPrefs and which objects are shown.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static Game;

public class GarageTests
{
	/// <summary>
	/// Counts every transform under the named object, leaving out the object itself. For example,
	/// Spec1 with three bars under it gives 3.
	/// </summary>
	static int Bars(string spec) => Find(spec).transform.GetComponentsInChildren<Transform>().Count(t => t.name != spec);

	[Fact]
	public void BrowsesTheBuses()
	{
		Play(ToGarage);
		Assert.Equal("0", Text("Price"));
		Assert.Equal(3, Bars("Spec1"));
		Assert.False(Shown("Lock"));
		Then("RightButtonClicked");
		Assert.True(Shown("2"));
		Assert.False(Shown("1"));
		Assert.Equal("1500", Text("Price"));
		Assert.Equal(5, Bars("Spec1"));
		Assert.True(Shown("Lock"));
		// Bus 2 goes left to bus 1, and bus 1 goes left to bus 3, so paging wraps around past the
		// first bus.
		Then("LeftButtonClick", "LeftButtonClick");
		Assert.True(Shown("3"));
		Assert.Equal("2500", Text("Price"));
		Assert.Equal(9, Bars("Spec4"));
	}

	[Fact]
	public void BuysWithCashOrSaysNotEnough()
	{
		Assert.Contains("+ NotEnoughCash", Play(ToGarage.Append("RightButtonClicked").Append("BuyButton").ToArray()));
		Assert.Equal(0, PlayerPrefs.GetInt("Car1"));
		// Each video pays 1000, so two videos give 2000. Buying bus 2 at 1500 then leaves the 500
		// checked below.
		Then("WatchVideoEarnCash", "WatchVideoEarnCash", "BuyButton", "1");
		Assert.Equal(1, PlayerPrefs.GetInt("Car1"));
		Assert.Equal(500, PlayerPrefs.GetInt("TotalReward"));
		Assert.Equal("500", Text("Cash"));
		Assert.False(Shown("Lock"));
	}

	[Fact]
	public void WatchingAVideoEarnsCash()
	{
		Assert.Contains("[Unity Ads] video: shown", Play(ToGarage.Append("WatchVideoEarnCash").ToArray()));
		Assert.Equal(1000, PlayerPrefs.GetInt("TotalReward"));
		Assert.Equal("1000", Text("Cash"));
	}

	[Fact]
	public void NoRewardWhenNoAdIsReady()
	{
		// Host.Launch is called without Play, so the LAN reachability that Play sets is never set.
		// One MoveNext of the coroutine is enough to get Failed back through the callback.
		Host.Launch();
		var ads = new GameObject("Ads", typeof(adstest)).GetComponent<adstest>();
		ShowResult? result = null;
		ads.ShowRewardedAd(r => result = r).MoveNext();
		Assert.Equal(ShowResult.Failed, result);
	}

	[Fact]
	public void UnlockBusesUnpaidChangesNothing()
	{
		Assert.Contains("[store] unlock_buses: not paid", Play(ToGarage.Append("UnlockBuses").Append("RightButtonClicked").ToArray()));
		Assert.True(Shown("Lock"));
		Assert.True(Shown("UnlockBuses"));
	}

	[Fact]
	public void UnlockBusesPaidOpensAll()
	{
		Play(ToGarage.Append("UnlockBuses").ToArray());
		// Nothing in the game makes the store pay, so the test pays here. The purchase has to land
		// before the buses are paged for the lock to be gone.
		Pay("unlock_buses");
		Then("RightButtonClicked", "RightButtonClicked");
		Assert.False(Shown("UnlockBuses"));
		Assert.False(Shown("Lock"));
		Assert.Equal(1, PlayerPrefs.GetInt("Car2"));
	}

	[Fact]
	public void SelectOpensTheLevel()
	{
		Play(ToLevel);
		Assert.Equal(3, Scene);
		Assert.Equal("1", PlayerPrefs.GetString("Carname"));
	}

	[Fact]
	public void SelectingALockedBusTriesToBuyIt()
	{
		// The cash is 0 and bus 2 costs 1500, so Select stays in scene 2 and shows the
		// not-enough-cash panel instead of loading a level.
		Play(ToGarage.Append("RightButtonClicked").Append("SelectButton").ToArray());
		Assert.Equal(2, Scene);
		Assert.True(Shown("NotEnoughCash"));
	}

	[Fact]
	public void BackGoesToLevelSelection()
	{
		Play(ToGarage.Append("BackButton").ToArray());
		Assert.Equal(1, Scene);
	}
}
