using System;
using UnityEngine;

/// <summary>
/// The bus's controller. The pedals set the vertical input: 1 accelerates, 0 releases, -1 brakes.
/// </summary>
[Serializable]
public class CarMain : MonoBehaviour
{
	public float verticalInputValue;

	public float speed = 10f;

	public virtual void SetVerticalInput(float value)
	{
		verticalInputValue = value;
	}

	/// <summary>
	/// The bus moves along its facing by the input, so it halts once the input is 0.
	/// </summary>
	public virtual void Update()
	{
		gameObject.rigidbody.velocity = transform.forward * (verticalInputValue * speed);
	}
}
