/*
 * Checks the level selection screen: which locks are shown, what picking an unlocked or a locked
 * level does, the paid unlock of every level, the back button, the rate-us dialog after a finished
 * level, and the loading spinner.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class LevelSelectionTests
{
	[Fact]
	public void LocksHideForUnlockedLevels()
	{
		Play("Playbutton");
		Assert.False(Shown("Lock1"));
		// Range(2, 9) gives Lock2 through Lock10, so only the first level starts open.
		Assert.All(Enumerable.Range(2, 9), i => Assert.True(Shown("Lock" + i)));
	}

	[Fact]
	public void UnlockedLevelOpensTheGarage()
	{
		Play("Playbutton");
		PlayerPrefs.SetInt("FTG", 1);
		var output = Then("Load_selected:0");
		Assert.Contains("[AppLovin] interstitial: shown", output);
		Assert.Contains("scene 2", output);
		// Picking entry 0 stores SelectedLevel 1, so the saved level is one more than the button
		// index. FTG is expected to be cleared from 1 back to 0.
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedLevel"));
		Assert.Equal(0, PlayerPrefs.GetInt("FTG"));
	}

	[Fact]
	public void LockedLevelDoesNothing()
	{
		Play("Playbutton", "Load_selected:1");
		Assert.Equal(1, Scene);
		Assert.False(Shown("Loading"));
	}

	[Fact]
	public void UnlockLevelsUnpaidChangesNothing()
	{
		Assert.Contains("[store] unlock_levels: not paid", Play("Playbutton", "UnlockLevels"));
		Assert.True(Shown("Lock2"));
		Assert.True(Shown("UnlockLevels"));
	}

	[Fact]
	public void UnlockLevelsPaidOpensAll()
	{
		Play("Playbutton", "UnlockLevels");
		Pay("unlock_levels");
		Assert.All(Enumerable.Range(1, 10), i => Assert.False(Shown("Lock" + i)));
		Assert.False(Shown("UnlockLevels"));
		// Index 9 is the last of the ten levels, and it opens only because the unlock was paid
		// for.
		Then("Load_selected:9");
		Assert.Equal(2, Scene);
	}

	[Fact]
	public void BackGoesToTheMenu()
	{
		Play("Playbutton", "Load_back_button");
		Assert.Equal(0, Scene);
	}

	[Fact]
	public void RateUsShowsOnceAfterALevel()
	{
		Play(ToLevel);
		Then("NextButton");
		Assert.Equal(1, Scene);
		Assert.True(Shown("RateUsDialog"));
		Then("Rate_US_Later");
		Assert.False(Shown("RateUsDialog"));
		// After Later, the player goes into the garage and comes back, and the dialog does not
		// show again.
		Then("Load_selected:0", "BackButton");
		Assert.False(Shown("RateUsDialog"));
	}

	[Fact]
	public void RateUsNowOpensTheStorePage()
	{
		Play(ToLevel);
		Assert.Contains("[open] market://details?id=com.example.bussimulator", Then("NextButton", "Rate_US_Now"));
		Assert.False(Shown("RateUsDialog"));
	}

	[Fact]
	public void SpinnerTurns()
	{
		Play("Playbutton");
		Find("Loading").SetActive(true);
		Then("30");
		// w is cos(θ/2), so a w between 0.6 and 0.7 means the spinner has turned about 91° to
		// 106°.
		Assert.InRange(Find("Spinner").transform.localRotation.w, 0.6f, 0.7f);
	}
}
