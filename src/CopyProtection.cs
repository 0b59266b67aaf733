using System;
using UnityEngine;

[Serializable()]
public class CopyProtection : MonoBehaviour
{
	public virtual void Main()
	{
	}
}
