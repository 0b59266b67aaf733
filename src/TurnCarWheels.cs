using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable()]
public class TurnCarWheels : MonoBehaviour
{
	public Transform[] wheels;

	public Vector3 axis = new Vector3(0f, 0f, 1f);

	public float maxDegreesPerSecond = 360f;

	public MoveCar mc;

	public virtual void LateUpdate()
	{
		Vector3 val = axis * maxDegreesPerSecond * mc.speed * Time.deltaTime;
		if (!RuntimeServices.EqualityOperator((object)val, (object)0))
		{
			for (int num = 0; num < wheels.Length; num++)
			{
				wheels[num].Rotate(val);
			}
		}
	}

	public virtual void Main()
	{
	}
}
