/*
 * Drives the example level through Level.NewGame and Level.Act, as Level.Main does, and checks the
 * bus's texts, scene objects and printed output. Each test starts a new game, which resets
 * progress and reloads the scene. Time, PlayerPrefs and timeScale are static and carry over, so
 * the assembly attribute runs the tests one at a time.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The level as the example builds and runs it.
/// </summary>
public class LevelTests
{
	/// <summary>
	/// From the bus at one stop (or the start) to the next 100 ahead: driven in, halted, served.
	/// </summary>
	private const string ServeStop = "race,wait 9.5,release,wait 9.6";

	/// <summary>
	/// Actions are split on commas, so no single action may contain one. The level is returned so
	/// that calls can chain and read its bus.
	/// </summary>
	public static Level Run(Level level, string actions)
	{
		foreach (string action in actions.Split(','))
		{
			level.Act(action);
		}
		return level;
	}

	public static string Output(Action act)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			act();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	[Fact]
	public void StartShowsSavedProgressAndKeepsOnlyTheSelectedBusesCamerasAndLights()
	{
		Level level = Level.NewGame(2, false);
		// Progress saved after the start is expected to show only once Restart has rebuilt the
		// bus.
		GameConstants.SetXp(340);
		GameConstants.SetKm(1234f);
		GamePlay bus = Run(level, "Restart").bus;
		Assert.Equal("340", bus.xpText.text);
		Assert.Equal("12.3", bus.kmText.text);
		Assert.Equal("Bus2Camera1", bus.Camera1.name);
		Assert.Equal("red24", bus.redL4.name);
		Assert.NotNull(GameObject.Find("white21"));
		// Find sees only objects active in the hierarchy, so null here means bus 0's light is
		// inactive or gone.
		Assert.Null(GameObject.Find("white01"));
		Assert.Equal(3, bus.busStopCount);
		Assert.True(bus.left.activeSelf && bus.right.activeSelf && !bus.streeing.activeSelf);
		Assert.False(Level.Up(bus.pauseBg) || Level.Up(bus.LevelCompletedBg));
	}

	[Fact]
	public void FreeModeHidesTheStopsAfterTheyAreCounted()
	{
		Level level = Run(Level.NewGame(0, true), ServeStop);
		// FindGameObjectsWithTag skips inactive objects, so an empty result means every stop is
		// hidden, yet the count of 3 remains.
		Assert.Empty(GameObject.FindGameObjectsWithTag("BusStop"));
		Assert.Equal(3, level.bus.busStopCount);
		Assert.Equal("100", level.bus.xpText.text);
	}

	[Fact]
	public void DrivingMovesTheBusCountsKmAndTimeAndSetsTheBrakeLights()
	{
		// Each frame at speed 10 moves the bus 0.5, and 5.2 seconds are 104 frames: z = 52. The
		// timer started on the build's frame, so 30 - 5.2 = 24.8 seconds are left, and the
		// ceiling, 25, shows as 0:25.
		Level level = Run(Level.NewGame(0, false), "race,wait 5.2");
		GamePlay bus = level.bus;
		Assert.Equal(52f, bus.transform.position.z, 0.01f);
		Assert.Equal("0.5", bus.kmText.text);
		Assert.Equal("0:25", bus.timeText.text);
		Run(level, "brake,wait 0.1");
		Assert.True(bus.redL1.activeSelf && bus.redL4.activeSelf);
		Assert.Equal(2f, bus.redL4.GetComponent<Light>().intensity);
		Assert.Equal(1f, bus.whiteL1.GetComponent<Light>().intensity);
		Run(level, "release,wait 0.1");
		Assert.False(bus.redL1.activeSelf || bus.redL4.activeSelf);
		Assert.Equal(0.5f, bus.whiteL2.GetComponent<Light>().intensity);
	}

	[Fact]
	public void TheCrashNumberRisesOncePerTwentyFiveContacts()
	{
		Level level = Level.NewGame(0, false);
		for (int contact = 1; contact <= 50; contact++)
		{
			level.Act("hit");
			// Integer division: contacts 1 to 24 show 0, 25 to 49 show 1, and 50 shows 2.
			Assert.Equal((contact / 25).ToString(), level.bus.crashText.text);
		}
		Assert.Equal(50, level.bus.CrashCount);
	}

	[Theory]
	[InlineData(0, "Within Time\n+50 XP")]
	[InlineData(35, "Late Deduction\n+25 XP")]
	public void ServingAStopPicksUpThePassengersAndAwardsXp(int idle, string message)
	{
		Level level = Level.NewGame(0, false);
		GamePlay bus = level.bus;
		// 9.5 seconds of race are 190 frames of 0.5, putting the bus at 95, inside the stop at
		// 100. On release, CarMain's Update zeroes the velocity before the engine moves bodies. An
		// idle of 35 seconds outlasts the 30-second countdown.
		Assert.Contains("AudioSource plays BusStop", Output(() => Run(level, "wait " + idle + ",race,wait 9.5,release,wait 1")));
		string held = bus.timeText.text;
		Assert.True(bus.isReachedAtStop && bus.gameTimerController.isPausedTimer);
		Run(level, "wait 1.1");
		Assert.Equal(100f, bus.transform.position.z);
		Assert.True(bus.busStopCamera.gameObject.activeSelf);
		Assert.Equal(held, bus.timeText.text);
		Run(level, "wait 3");
		// Passengers are named from z / 100 and their index, so the stop at 100 holds Passenger10
		// and Passenger11. Find returns null once each has boarded and been set inactive.
		Assert.Null(GameObject.Find("Passenger10") ?? GameObject.Find("Passenger11"));
		Run(level, "wait 2.5");
		Assert.False(bus.busStopCamera.gameObject.activeSelf || bus.gameTimerController.isPausedTimer);
		// 40 matches the timetoNextStation of the stop at 100.
		Assert.Equal(40, bus.gameTimerController.countDownSeconds);
		Assert.Equal("150", bus.xpText.text);
		Assert.Equal(message, bus.xpTextMessage.text);
		Assert.InRange(bus.peopleCount, 1, 2);
	}

	[Theory]
	[InlineData("race", 0.1f, false)]
	[InlineData("brake", 0.1f, true)]
	[InlineData("brake", 0.2f, false)]
	public void TheBusServesAStopOnlyWhenHaltedFromMinusToJustUnderPlusPointOne(string pedal, float speed, bool halts)
	{
		Level level = Level.NewGame(0, false);
		level.bus.transform.position = new Vector3(0f, 0f, 95f);
		level.bus.BusController.speed = speed;
		// The bus starts at 95, inside the trigger, and two frames run. Per the test's name, a
		// velocity of -0.1 counts as halted, while +0.1 and -0.2 do not.
		Assert.Equal(halts, Run(level, pedal + ",wait 0.1").bus.isReachedAtStop);
	}

	[Fact]
	public void TheLevelIsCompletedAfterTheLastStopWithPassengersDroppedOnTheWay()
	{
		Level level = Run(Level.NewGame(0, false), ServeStop + "," + ServeStop);
		GamePlay bus = level.bus;
		// The stop at 200 is a drop-off, so its passengers start at the door's x of 1 and walk to
		// the shade at x 5.
		Assert.Equal(5f, GameObject.Find("Passenger20").transform.position.x, 0.01f);
		Assert.Equal(5f, GameObject.Find("Passenger21").transform.position.x, 0.01f);
		Assert.False(Level.Up(bus.LevelCompletedBg));
		Assert.Contains("Chartboost interstitial shown", Output(() => Run(level, ServeStop)));
		Assert.Equal("250", bus.xpText.text);
		Assert.True(Level.Up(bus.LevelCompletedBg) && Level.Up(bus.CRestartButton) && Level.Up(bus.CHomeButton));
		Assert.True(bus.xpText.animation.IsPlaying("ScaleDownAnim") && bus.dashboard.GetComponent<Animation>().IsPlaying("ScaleDownAnim"));
	}

	[Fact]
	public void DeductingXpTakes25OnlyWhileXpStaysAtZeroOrAbove()
	{
		Level level = Run(Level.NewGame(0, false), "DeductingXP");
		Assert.Equal("75", level.bus.xpText.text);
		Assert.Equal("Crash\n+25 XP", level.bus.xpTextMessage.text);
		Assert.True(Level.Up(level.bus.xpTextMessage.gameObject));
		Run(level, "wait 2.1");
		Assert.Equal(3, level.bus.busStopCount);
		// From 25, the first deduction reaches 0; the second would go below zero and is expected
		// to leave it there.
		GameConstants.SetXp(25);
		Run(level, "DeductingXP,DeductingXP");
		Assert.Equal(0, GameConstants.GetXp());
	}

	[Fact]
	public void PauseStopsTimeAfterASecondAndResumeBringsBackTheHud()
	{
		Level level = Level.NewGame(0, false);
		GamePlay bus = level.bus;
		Assert.Contains("Chartboost interstitial shown", Output(() => level.Act("Paused")));
		Assert.True(Level.Up(bus.pauseBg) && bus.xpText.animation.IsPlaying("ScaleDownAnim") && !bus.left.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Run(level, "wait 1.1");
		// Engine.Frame multiplies each step by the scale, so from here Time.time stands still
		// until Resume restores 1.
		Assert.Equal(0f, Time.timeScale);
		Run(level, "Resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(!Level.Up(bus.pauseBg) && Level.Up(bus.xpText.gameObject) && bus.left.activeSelf && bus.right.activeSelf);
		// A resume within the second is expected to keep the delayed pause from landing
		// afterwards.
		Run(level, "Paused,wait 0.5,Resume,wait 1");
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void ResumeShowsTheChosenControls()
	{
		Level level = Run(Level.NewGame(0, false), "Paused,StreeingModeClick");
		GamePlay bus = level.bus;
		Assert.True(bus.steeringModeButton.transform.GetChild(0).gameObject.activeSelf);
		Assert.False(bus.arrowModeButton.transform.GetChild(0).gameObject.activeSelf);
		Run(level, "Resume");
		Assert.True(bus.streeing.activeSelf && !bus.left.activeSelf);
		Run(level, "Paused,ArrowModeClick,Resume");
		Assert.True(bus.left.activeSelf && bus.right.activeSelf && !bus.streeing.activeSelf);
	}

	[Fact]
	public void CameraClickCyclesCameraOneCameraTwoAndNone()
	{
		Level level = Level.NewGame(0, false);
		Assert.Contains("camera 1 |", level.Act("CameraClick"));
		Assert.Contains("camera 2 |", level.Act("CameraClick"));
		Assert.Contains("camera none |", level.Act("CameraClick"));
	}

	[Fact]
	public void LightClickTogglesTheLightsAndTheAmbientLight()
	{
		Level level = Run(Level.NewGame(0, false), "LightClick");
		GamePlay bus = level.bus;
		Assert.True(bus.frontLight1.activeSelf && bus.frontLight2.activeSelf && bus.redL3.activeSelf && bus.OffLight.activeSelf && !bus.OnLight.activeSelf);
		Assert.Equal(0.3f, RenderSettings.ambientLight.r);
		Run(level, "LightClick");
		Assert.False(bus.frontLight1.activeSelf || bus.redL3.activeSelf || bus.OffLight.activeSelf);
		Assert.Equal(0.7f, RenderSettings.ambientLight.r);
	}

	[Fact]
	public void HornAndBrakePlayTheirClips()
	{
		Level level = Level.NewGame(0, false);
		Assert.Contains("AudioSource plays Horn", Output(() => level.Act("HornClick")));
		Assert.Contains("AudioSource plays Button", Output(() => level.Act("BrackePressed")));
	}

	[Fact]
	public void RestartLoadsTheLevelAgainAndHomeTheMenuWithAnAd()
	{
		Level level = Run(Level.NewGame(0, false), "Paused,wait 1.1");
		GamePlay before = level.bus;
		// Restart destroys the scene, so Act finds the bus dead. Because GamePlay is the loaded
		// level, Act builds it again, and the old bus then reads false.
		Assert.StartsWith("loaded GamePlay", level.Act("CRestartButtonClick"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(!before && level.bus);
		Assert.Contains("Trying To Show Unity Ads", Output(() => level.Act("CHomeButtonClick")));
		// Home loads another level, so Act marks the level ended, which ends Main's loop.
		Assert.True(level.ended);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
