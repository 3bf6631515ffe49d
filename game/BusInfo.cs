using System;
using UnityEngine;

/// <summary>
/// On each stop's trigger: what GamePlay.OnTriggerStay takes of the stop when the bus halts in it.
/// </summary>
[Serializable]
public class BusInfo : MonoBehaviour
{
	public bool isPick;

	public bool isDrop;

	public GameObject peoplesArrObj;

	public GameObject busStopShade;

	public GameObject busStopPoint;

	public GameObject busStopCameraPoint;

	public float timetoNextStation;
}
