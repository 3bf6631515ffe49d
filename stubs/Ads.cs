// Stand-ins for the ad and analytics services the scripts call, which are not served here: Unity Ads
// (Advertisement), the Flurry agent and the component of the "Chartboost" ad object. They show no ad
// and send nothing: each prints what it is asked to do.
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		private static string gameId;

		public static void Initialize(string appId) => gameId = appId;

		/// <summary>Ready once initialised with a game id.</summary>
		public static bool isReady() => !string.IsNullOrEmpty(gameId);

		public static void Show() => Debug.Log("Unity ad shown");
	}
}

public class FlurryAgent
{
	public static readonly FlurryAgent Instance = new FlurryAgent();

	public void onStartSession(string apiKey) => Debug.Log("Flurry session started with key " + apiKey);

	public void logEvent(string eventName) => Debug.Log("Flurry event " + eventName);
}

public class Chartboost : MonoBehaviour
{
	public void ShowInterstitial() => Debug.Log("Chartboost interstitial shown");
}
