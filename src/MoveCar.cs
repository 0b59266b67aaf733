using System;
using UnityEngine;

[Serializable()]
public class MoveCar : MonoBehaviour
{
	public CRSplineFollow follow;

	public float speed = 3f;

	public virtual void Update()
	{
		follow.position = follow.position + Time.deltaTime * speed;
		if (follow.position >= 1f)
		{
			Destroy(gameObject);
		}
	}
}
