using System;
using UnityEngine;

[Serializable()]
public class LightControl : MonoBehaviour
{
	public Light[] lights;

	public virtual void Start()
	{
		for (int i = 0; i < lights.Length; i++)
		{
			lights[i].enabled = false;
		}
	}

	public virtual void Click()
	{
		for (int i = 0; i < lights.Length; i++)
		{
			lights[i].enabled = !lights[i].enabled;
		}
	}
}
