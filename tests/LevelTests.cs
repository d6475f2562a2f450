/*
 * Plays the driving level from start to finish: which bus the garage choice puts in the scene and
 * wires to the minimap, camera, dashboard and traffic manager, the route table, stopping at the
 * pick stop, boarding passengers, winning at the drop stop, and losing on time or by falling.
 * Other tests cover pause, restart, cameras, the traffic car, the route line and a walking
 * character. Game's word lists build on one another, so a test can stop at any stage, such as
 * ToPickStop or Won, and add its own words through Then.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class LevelTests
{
	/// <summary>
	/// The parking component of Bus1, which is the bus the default garage choice opens.
	/// </summary>
	static parking Bus => Get<parking>("Bus1");

	[Fact]
	public void LevelShowsTheGaragesBusOnly()
	{
		// Two videos give 2000 and bus 2 costs 1500, so the purchase goes through and Select opens
		// the level with Bus2.
		Play(ToGarage.Concat(new[] { "WatchVideoEarnCash", "WatchVideoEarnCash", "RightButtonClicked", "BuyButton", "SelectButton" }).ToArray());
		var bus = Find("Bus2");
		Assert.True(bus.activeSelf);
		Assert.False(Find("Bus1").activeSelf || Find("Bus3").activeSelf);
		Assert.Same(bus, Get<bl_MiniMap>("Minimap").m_Target);
		Assert.Same(bus, Get<RCC_Camera>("RCCMainCamera").playerCar);
		Assert.Same(bus.GetComponent<RCC_CarControllerV3>(), Get<RCC_DashboardInputs>("Dashboard").currentCarController);
		Assert.Same(bus.transform, AIContoller.manager.player);
		Assert.True(bus.GetComponent<RCC_CarControllerV3>().canControl);
	}

	[Fact]
	public void RouteTableListsTheRouteFile()
	{
		Play(ToLevel);
		var table = Find("RouteTable").transform;
		var cells = Enumerable.Range(0, table.childCount).Select(i => table.GetChild(i).GetComponent<Text>().text);
		// The children are read in order: each route's name followed by its two numbers. The first
		// route's 120 and 300 come back below as the timer and the reward.
		Assert.Equal(new[] { "Market", "120", "300", "Harbour", "150", "500" }, cells);
	}

	[Fact]
	public void StoppingOnThePickStopOpensTheRouteDialog()
	{
		Assert.Contains("+ RouteDialog", Play(ToPickStop));
		Assert.False(Shown("Controls"));
		Assert.True(Bus.parked);
		Assert.True(Get<Rigidbody>("Bus1").isKinematic);
	}

	[Fact]
	public void DrivingPastThePickStopOpensNothing()
	{
		// The throttle is never released, so the bus does not stop. It ends up past z 20 with no
		// dialog opened.
		Play(ToLevel.Concat(new[] { "Vertical=1", "90" }).ToArray());
		Assert.False(Shown("RouteDialog"));
		Assert.True(Find("Bus1").transform.position.z > 20);
	}

	[Fact]
	public void MissionBoardsThePassengersAndShowsTheDropStop()
	{
		Play(ToPickStop.Append("SelectCurrentMission:0").ToArray());
		Assert.Equal(120, GameController.timePerLevel);
		// 120 seconds shown as minutes : seconds.
		Assert.Equal("2 : 0", Text("TimerText"));
		Assert.True(Get<Animation>("Bus1").isPlaying);
		Assert.Equal("outside", Get<RCC_Camera>("RCCMainCamera").view);
		Assert.True(Shown("Completed"));
		Assert.Equal("Objective1", Get<Image>("Completed").sprite.name);
		Assert.Equal("Objective2", Get<Image>("NextObjective").sprite.name);
		Assert.Contains("+ NextObjective", Then("60"));
		Then("220");
		foreach (var name in new[] { "Passenger1", "Passenger2" })
		{
			Assert.Same(Find("Bus1").transform, Find(name).transform.parent);
			Assert.Equal("HaveSeat", Get<Animator>(name).state);
		}
		// The two passengers take seats from the front of the list, which leaves Seat3 and Seat4
		// free.
		Assert.Equal(new[] { "Seat3", "Seat4" }, Bus.seatPosition.Select(s => s.name));
		Assert.True(Shown("DropStop1"));
		Assert.False(Shown("PickStop") || Shown("DropStop2"));
		Assert.True(Shown("Controls"));
		Assert.False(Bus.parked);
		// The bus Animation's clip is expected to be set to play backwards.
		Assert.Equal(-1, Get<Animation>("Bus1").clip.speed);
	}

	[Fact]
	public void StoppingOnTheDropStopWins()
	{
		// Won without its last step: the reward of 300 is already in Cash, but the dialog has not
		// opened yet.
		Play(Won.SkipLast(1).ToArray());
		Assert.Equal("300", Text("Cash"));
		Assert.False(Shown("GameOverDialog"));
		Assert.Contains("+ GameOverDialog", Then("60"));
		Assert.Equal("300", Text("Score"));
		Assert.Matches("^1[0-9] Sec$", Text("Time"));
		Assert.True(Shown("Next"));
		Assert.Null(Get<Image>("GameOverImage").sprite);
		Assert.Equal(300, PlayerPrefs.GetInt("TotalReward"));
		// levels becomes 2, which is why Lock2 is hidden both after Next and after going back
		// through the menu.
		Assert.Equal(2, PlayerPrefs.GetInt("levels"));
		Assert.False(Get<RCC_CarControllerV3>("Bus1").canControl);
		Then("NextButton");
		Assert.False(Shown("Lock2"));
		Then("Load_back_button", "Playbutton");
		Assert.False(Shown("Lock2"));
	}

	[Fact]
	public void WonDialogHasNoNextFromScene7()
	{
		Play("Yes", "Playbutton", "UnlockLevels");
		Pay("unlock_levels");
		// Index 4 opens scene 7, just as index 0 opens scene 3. Only the driving part of Won is
		// replayed after that.
		Then("Load_selected:4", "SelectButton");
		Assert.Equal(7, Scene);
		Then(Won.Skip(ToLevel.Length).ToArray());
		Assert.True(Shown("GameOverDialog"));
		Assert.False(Shown("Next"));
	}

	[Fact]
	public void TimeRunningOutLoses()
	{
		Play(ToPickStop.Append("SelectCurrentMission:0").ToArray());
		// The 120-second limit runs out between these two steps. IsGameOver turns true before the
		// dialog appears, and the dialog shows 60 steps later, with no reward saved.
		Then("3584");
		Assert.False(GameController.IsGameOver);
		Then("30");
		Assert.True(GameController.IsGameOver);
		Then("60");
		Assert.True(Shown("GameOverDialog"));
		Assert.Equal("GameOver", Get<Image>("GameOverImage").sprite.name);
		Assert.False(Shown("Next"));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalReward"));
	}

	[Fact]
	public void FallingOffTheGroundLoses()
	{
		Play(ToLevel.Concat(new[] { "Vertical=1", "300", "Vertical=0", "90" }).ToArray());
		// Driving on at full throttle takes the bus off the ground. Once it falls below y -6, the
		// loss dialog is shown.
		Assert.True(Find("Bus1").transform.position.y < -6);
		Assert.True(Shown("GameOverDialog"));
		Assert.Equal("GameOver", Get<Image>("GameOverImage").sprite.name);
	}

	[Fact]
	public void PauseAndResume()
	{
		// Pause shows a rewarded video and sets timeScale to 0, while PauseGame shows an
		// interstitial from a different ad network.
		Assert.Contains("[IronSource] rewarded video: shown", Play(ToLevel.Append("Pause").ToArray()));
		Assert.True(Shown("PauseDialog"));
		Assert.False(Shown("Controls"));
		Assert.Equal(0, Time.timeScale);
		Assert.False(Get<Button>("Pause").interactable);
		Then("ResumeGame");
		Assert.False(Shown("PauseDialog"));
		Assert.True(Shown("Controls"));
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("[AppLovin] interstitial: shown", Then("PauseGame"));
	}

	[Fact]
	public void RestartLoadsTheLevelAgain()
	{
		Play(ToLevel.Concat(new[] { "Vertical=1", "30", "PauseGame", "Vertical=0" }).ToArray());
		var output = Then("RestartGame");
		Assert.Contains("[Chartboost] interstitial: shown", output);
		Assert.Contains("scene 3", output);
		// Restarting from the paused state must set timeScale back to 1 and put the bus back at z
		// 0.
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, Find("Bus1").transform.position.z);
	}

	[Fact]
	public void MainMenuButtonGoesToTheMenu()
	{
		Play(ToLevel.Append("MainMenuButton").ToArray());
		Assert.Equal(0, Scene);
	}

	[Fact]
	public void DashboardShowsTheDistance()
	{
		// 150 steps at full throttle are expected to show 0.1 km on the dashboard.
		Assert.Contains("Dashboard: \"0.1 km\"", Play(ToLevel.Concat(new[] { "Vertical=1", "150" }).ToArray()));
	}

	[Fact]
	public void CameraChangeSwapsTheCameras()
	{
		Play(ToLevel.Append("CameraChange").ToArray());
		Assert.False(Get<Camera>("RCCMainCamera").enabled);
		Assert.True(Get<Camera>("InsideCamera").enabled);
		Then("CameraChange");
		Assert.True(Get<Camera>("RCCMainCamera").enabled);
		Assert.False(Get<Camera>("InsideCamera").enabled);
	}

	[Fact]
	public void TrafficCarDrivesItsLoop()
	{
		Play(ToLevel);
		var car = Get<TrafficCarController>("TrafficCar");
		var seen = new List<int>();
		// The waypoint is sampled every 10 steps and only changes are kept, so the car is expected
		// to go 1, 2, 3 and then wrap back to 0.
		for (int i = 0; i < 50; i++)
		{
			Then("10");
			if (seen.LastOrDefault() != car.waypoint) seen.Add(car.waypoint);
		}
		Assert.Equal(new[] { 1, 2, 3, 0 }, seen.Take(4));
	}

	[Fact]
	public void TrafficCarBrakesForAnObstacle()
	{
		Play(ToLevel.Append("60").ToArray());
		var car = Find("TrafficCar").transform;
		float speed = Get<Rigidbody>("TrafficCar").velocity.magnitude;
		// The obstacle is a BoxCollider placed 5 units ahead on the car's heading. The car is
		// expected to lose more than 1 of its speed, with brakeTorque set to 750 and motorTorque
		// set to 0.
		new GameObject("Obstacle", typeof(BoxCollider)).transform.position = car.position + car.forward * 5;
		Then("15");
		Assert.True(Get<Rigidbody>("TrafficCar").velocity.magnitude < speed - 1);
		Assert.Equal(750, Find("Wheel1").GetComponent<WheelCollider>().brakeTorque);
		Assert.Equal(0, Find("Wheel1").GetComponent<WheelCollider>().motorTorque);
	}

	[Fact]
	public void RouteLineWaterAndLookCamera()
	{
		Play(ToLevel.Append("30").ToArray());
		Assert.Equal(new[] { 0f, 20, 60 }, Get<LineRenderer>("RouteLine").positions.Select(p => p.z));
		// A route with a single point is built at run time, and its line is expected to hold
		// exactly one position after one step.
		var unsaved = new GameObject("UnsavedRoute", typeof(Paths));
		new GameObject("Point5").transform.SetParent(unsaved.transform, false);
		var line = new GameObject("UnsavedLine", typeof(PathInfo), typeof(LineRenderer)).GetComponent<PathInfo>();
		line.vertexpoint = unsaved.transform;
		line.linerenderer = line.GetComponent<LineRenderer>();
		Then("1");
		Assert.Single(line.linerenderer.positions);
		Assert.Equal(Time.time * 0.1f, Get<Renderer>("Water").material.offset.y, 4);
		var look = Find("LookCamera").transform;
		// A dot product near 1 means the LookCamera faces the traffic car.
		Assert.Equal(1, Vector3.Dot(look.forward, (Find("TrafficCar").transform.position - look.position).normalized), 2);
	}

	[Fact]
	public void DropStopWithNobodyPickedUpResets()
	{
		Play(ToLevel);
		Find("DropStop1").SetActive(true);
		// The drop stop is turned on before anyone has been picked up. The bus is set at z 60 and
		// is expected to get Objective3, then have the controls and the drop stop back after 90
		// steps.
		Find("Bus1").transform.position = new Vector3(0, 1, 60);
		Then("2");
		Assert.True(Shown("Completed"));
		Assert.Equal("Objective3", Get<Image>("Completed").sprite.name);
		Assert.False(Shown("Controls") || Shown("DropStop1") || Shown("GameOverDialog"));
		Then("90");
		Assert.True(Shown("Controls") && Shown("DropStop1"));
		Assert.False(Bus.parked);
	}

	[Fact]
	public void TooFewSeatsTakesNobody()
	{
		Play(ToPickStop);
		// Only the first seat is left, which is too few for two passengers. Nobody boards,
		// Passenger1 stays under PickStop, and its animator state stays null.
		Bus.seatPosition.RemoveRange(1, 3);
		Then("SelectCurrentMission:0");
		Assert.Equal("Objective0", Get<Image>("Completed").sprite.name);
		Then("90");
		Assert.True(Shown("Controls") && Shown("DropStop1"));
		Assert.Same(Find("PickStop").transform, Find("Passenger1").transform.parent);
		Assert.Null(Get<Animator>("Passenger1").state);
	}

	[Fact]
	public void CharacterWalksToTheBus()
	{
		Play();
		// Scene 20 is built here with a target named 2, which matches the Carname set below. The
		// walker stays still until ismoving is set, then heads toward (10, 0, 10) at speed 2.
		Engine.Register(20, () =>
		{
			new GameObject("2").transform.position = new Vector3(10, 0, 10);
			new GameObject("Walker", typeof(CharacterManager), typeof(Animation)).GetComponent<CharacterManager>().speed = 2;
		});
		PlayerPrefs.SetString("Carname", "2");
		UnityEngine.SceneManagement.SceneManager.LoadScene(20);
		Then("1");
		var walker = Get<CharacterManager>("Walker");
		Then("30");
		Assert.Equal(Vector3.zero.z, walker.transform.position.z);
		walker.ismoving = true;
		Then("30");
		var at = walker.transform.position;
		Assert.True(at.x > 0.5f && at.z > 0.5f && Vector3.Distance(at, Vector3.zero) < 2.1f);
		Assert.Equal("Walk", walker.GetComponent<Animation>().clip.name);
	}
}
