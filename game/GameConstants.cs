/*
 * Keeps the player's selected bus, selected route, xp and km in PlayerPrefs through paired setters
 * and getters. ResetAll writes FreeMode as 0, stores the static defaults and then writes fixed
 * values under the keys Bus0 to Bus3. A helper attaches a non-looping AudioSource that does not
 * play on its own.
 */
using System;
using UnityEngine;

[Serializable]
public class GameConstants
{
    [NonSerialized]
    public static int CBusNo;
    [NonSerialized]
    public static int Cxp = 100;
    [NonSerialized]
    public static int CRouteNo;
    [NonSerialized]
    public static float Ckm;
    
    public static void ResetAll()
    {
        PlayerPrefs.SetInt("FreeMode", 0);
        GameConstants.SetBus(GameConstants.CBusNo);
        GameConstants.SetRoute(GameConstants.CRouteNo);
        GameConstants.SetXp(GameConstants.Cxp);
        GameConstants.SetKm(GameConstants.Ckm);
        GameConstants.LockedAllBuses();
    }
    
    public static void LockedAllBuses()
    {
        // Each reset overwrites these four keys, undoing any later changes to them.
        PlayerPrefs.SetInt("Bus0", 0);
        PlayerPrefs.SetInt("Bus1", 200);
        PlayerPrefs.SetInt("Bus2", 500);
        PlayerPrefs.SetInt("Bus3", 1000);
    }
    
    public static void SetBus(int BusNo)
    {
        PlayerPrefs.SetInt("selectedBus", BusNo);
    }
    
    public static void SetRoute(int RouteNo)
    {
        PlayerPrefs.SetInt("selectedRoute", RouteNo);
    }
    
    public static void SetXp(int xp)
    {
        PlayerPrefs.SetInt("xp", xp);
    }
    
    public static void SetKm(float km)
    {
        PlayerPrefs.SetFloat("km", km);
    }
    
    public static int GetBus()
    {
        // GetInt returns 0 for a missing key, so before any save this gives bus 0 and GetXp gives
        // 0, not 100.
        return PlayerPrefs.GetInt("selectedBus");
    }
    
    public static int GetRoute()
    {
        Debug.Log("Rout is " + PlayerPrefs.GetInt("selectedRoute"));
        return PlayerPrefs.GetInt("selectedRoute");
    }
    
    public static int GetXp()
    {
        return PlayerPrefs.GetInt("xp");
    }
    
    public static float GetKm()
    {
        return PlayerPrefs.GetFloat("km");
    }
    
    public static AudioSource CreateAudioSource(AudioClip clip, GameObject gameObject)
    {
        AudioSource audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.clip = clip;
        audioSource.playOnAwake = false;
        audioSource.loop = false;
        // Linear rolloff makes the volume fall evenly with distance from the listener.
        audioSource.rolloffMode = AudioRolloffMode.Linear;
        audioSource.Stop();
        return audioSource;
    }
}
