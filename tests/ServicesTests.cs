using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// Saved progress, and the ads and analytics starter.
/// </summary>
public class ServicesTests
{
	[Fact]
	public void ProgressIsSavedAndResetAllWritesTheDefaultsAndRelocksTheBuses()
	{
		GameConstants.SetBus(3);
		GameConstants.SetRoute(2);
		GameConstants.SetXp(250);
		GameConstants.SetKm(12.5f);
		PlayerPrefs.SetInt("FreeMode", 1);
		PlayerPrefs.SetInt("Bus2", 0);
		Assert.Equal((3, 2, 250, 12.5f), (GameConstants.GetBus(), GameConstants.GetRoute(), GameConstants.GetXp(), GameConstants.GetKm()));
		GameConstants.ResetAll();
		// ResetAll is expected to write the defaults: XP 100, and 0 for bus, route, km and free
		// mode.
		Assert.Equal((0, 0, 100, 0f, 0), (GameConstants.GetBus(), GameConstants.GetRoute(), GameConstants.GetXp(), GameConstants.GetKm(), PlayerPrefs.GetInt("FreeMode")));
		// The reset is expected to write these values for Bus0 to Bus3, overwriting the 0 set for
		// Bus2 above.
		Assert.Equal(new[] { 0, 200, 500, 1000 }, Array.ConvertAll(new[] { "Bus0", "Bus1", "Bus2", "Bus3" }, PlayerPrefs.GetInt));
		AudioClip clip = new AudioClip();
		AudioSource source = GameConstants.CreateAudioSource(clip, new GameObject("Speaker"));
		Assert.Same(clip, source.clip);
		Assert.False(source.playOnAwake || source.loop);
	}

	[Fact]
	public void AdInitializerStartsAdsAndAnalyticsOncePerRun()
	{
		// A new run: the flag is static so that it outlives scene loads.
		typeof(AdInitializer).GetField("initialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		Engine.Clear();
		// A null id leaves ads not ready and the sleep timeout starts at 0, so the asserts below
		// show that AdInitializer changed both.
		Advertisement.Initialize(null);
		Screen.sleepTimeout = 0;
		new GameObject("Ads").AddComponent(typeof(AdInitializer));
		// Both starters get Start on the same frame, and the test expects only one Flurry session
		// from them.
		new GameObject("Ads").AddComponent(typeof(AdInitializer));
		string output = LevelTests.Output(() => Engine.Frame(Level.Step));
		Assert.Single(output.Split('\n'), line => line.StartsWith("Flurry session started with key YOUR_FLURRY_API_KEY"));
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.True(Advertisement.isReady());
	}

	[Fact]
	public void AUnityAdShowsWhenReadyElseTheChartboostInterstitialAndEventsGoToFlurry()
	{
		Engine.Clear();
		AdInitializer ads = (AdInitializer)new GameObject("Ads").AddComponent(typeof(AdInitializer));
		Advertisement.Initialize(null);
		Assert.Contains("Loging Flurry", LevelTests.Output(ads.ShowUnityAds));
		// The scene was cleared, so no Chartboost object exists yet and the call is expected to
		// throw.
		Assert.Throws<NullReferenceException>(ads.ShowChartboostInterstetial);
		new GameObject("Chartboost").AddComponent(typeof(Chartboost));
		// With Unity ads still not ready, this is expected to end at the Chartboost interstitial.
		Assert.Contains("Chartboost interstitial shown", LevelTests.Output(ads.ShowRandomIntertetial));
		Advertisement.Initialize("game");
		string output = LevelTests.Output(ads.ShowUnityAds);
		Assert.Contains("Unity ad shown", output);
		Assert.DoesNotContain("Chartboost", output);
		Assert.Contains("Flurry event LevelCompleted", LevelTests.Output(() => ads.LogFlurryEvent("LevelCompleted")));
	}
}
