using System;
using UnityEngine;

[Serializable()]
public class TurnCarWheels : MonoBehaviour
{
	public Transform[] wheels;

	public Vector3 axis = new Vector3(0f, 0f, 1f);

	public float maxDegreesPerSecond = 360f;

	public MoveCar mc;

	public virtual void LateUpdate()
	{
		Vector3 turn = axis * maxDegreesPerSecond * mc.speed * Time.deltaTime;
		if (turn.sqrMagnitude > 0)
		{
			for (int i = 0; i < wheels.Length; i++)
			{
				wheels[i].Rotate(turn);
			}
		}
	}
}
