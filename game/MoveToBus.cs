using System;
using UnityEngine;

/// <summary>
/// On each passenger. GamePlay sets isBusReachedAtPoint at a pick-up stop and isBusStopAtPoint at
/// a drop-off stop, once the bus stands at the stop point.
/// </summary>
[Serializable]
public class MoveToBus : MonoBehaviour
{
	public bool isBusReachedAtPoint;

	public bool isBusStopAtPoint;

	public GameObject bus;

	public GameObject stationPoint;

	public float speed = 2f;

	public virtual void Update()
	{
		if (isBusReachedAtPoint && WalkTo(bus))
		{
			Debug.Log(gameObject.name + " boarded the bus");
			gameObject.SetActive(false);
		}
		if (isBusStopAtPoint && WalkTo(stationPoint))
		{
			Debug.Log(gameObject.name + " reached the station");
			isBusStopAtPoint = false;
		}
	}

	/// <summary>
	/// Takes one frame's step toward the target and tells whether it is there.
	/// </summary>
	public virtual bool WalkTo(GameObject target)
	{
		transform.position = Vector3.MoveTowards(transform.position, target.transform.position, speed * Time.deltaTime);
		return Vector3.Distance(transform.position, target.transform.position) < 0.01f;
	}
}
