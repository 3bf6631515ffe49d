using System;
using UnityEngine;

/// <summary>
/// Counts countDownSeconds down from startTime on Time.time.
/// </summary>
[Serializable]
public class GameTimer : MonoBehaviour
{
	public int countDownSeconds;

	public float startTime;

	public bool isPausedTimer;

	public int displaySeconds;

	public string text;

	public virtual void Start()
	{
		startTime = Time.time;
	}

	/// <summary>
	/// Only this frame updates displaySeconds, so it still holds the time left at arrival when
	/// GamePlay.AddingXP reads it right after BusStartAgain restarts the countdown.
	/// </summary>
	public virtual void Update()
	{
		// While held, the start moves with the time, so the seconds left stay as they were.
		if (isPausedTimer)
		{
			startTime += Time.deltaTime;
		}
		displaySeconds = Mathf.Max(0, Mathf.CeilToInt(countDownSeconds - (Time.time - startTime)));
		text = displaySeconds / 60 + ":" + (displaySeconds % 60).ToString("00");
	}
}
