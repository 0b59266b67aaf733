using System;
using UnityEngine;

[Serializable()]
public class LightControl : MonoBehaviour
{
	public Light[] lights;

	public virtual void Start()
	{
		for (int num = 0; num < lights.Length; num++)
		{
			lights[num].enabled = false;
		}
	}

	public virtual void Click()
	{
		for (int num = 0; num < lights.Length; num++)
		{
			lights[num].enabled = !lights[num].enabled;
		}
	}

	public virtual void Main()
	{
	}
}
