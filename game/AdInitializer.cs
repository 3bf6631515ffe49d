/*
 * Starts the ad and analytics services once per game run from the first Start call, and offers
 * methods other scripts call to log analytics events and show a full-screen ad. Showing an ad
 * prefers Unity Ads when one is ready; otherwise it sends a message to a scene object found by
 * name, asking it to show its interstitial.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

public class AdInitializer : MonoBehaviour
{
	private string FLURRY_API = "YOUR_FLURRY_API_KEY";
	private string UNITY_ADS = "YOUR_UNITY_ADS_GAME_ID";
    private string adUnitId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
    private string adUnitIdIntestetial = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";

	/// <summary>
	/// Static, so it is shared by every instance; only the first Start to run initializes the
	/// services.
	/// </summary>
	private static bool initialized = false;
    void TestIntertestialInit()
	{
    }

	void Start()
	{
		TestIntertestialInit ();
		if(!initialized)
		{
			try
			{
                // Set before the service calls, so if one of them throws, later instances do not
                // retry.
                initialized = true;
                Screen.sleepTimeout = SleepTimeout.NeverSleep;
				Advertisement.Initialize(UNITY_ADS);
				FlurryAgent.Instance.onStartSession(FLURRY_API);
			}
			catch(Exception e)
			{
				Debug.Log("Error Initializing Ads");
			}
		}
	}

    public static void ShowBannerView()
    {
		try
		{
		}
		catch(Exception e)
		{
			Debug.Log("Exception Hiding Banner");
		}
    }

    public static void HideBannerView()
    {
    }

	public void ShowAdmobIntestetial ()
	{
	}

	public void LogFlurryEvent (string e)
	{
		try
		{
			FlurryAgent.Instance.logEvent(e);
		}
		catch(Exception e1)
		{
			Debug.Log("Loging Flurry");
		}
	}

	public void ShowUnityAds ()
	{
		try
		{
			Debug.Log("Trying To Show Unity Ads");
            if(Advertisement.isReady())
			{
                Debug.Log("Showing Unity Ads");
                Advertisement.Show();
			}
			else
			{
                // GameObject.Find returns null when no active object has this name, and the
                // resulting exception is caught below.
                GameObject.Find("Chartboost").SendMessage("ShowInterstitial");
			}
		}
		catch(Exception e)
		{
			Debug.Log("Loging Flurry");
		}
	}

	public void ShowChartboostInterstetial ()
	{
                GameObject.Find("Chartboost").SendMessage("ShowInterstitial");
	}

	public void ShowRandomIntertetial ()
	{
		try
		{
                // ShowUnityAds already falls back to the named scene object when Unity Ads is not
                // ready.
                ShowUnityAds();
		}
		catch(Exception e)
		{
			Debug.Log("Loging Flurry");
		}
	}

	void Update()
	{


	}

}
