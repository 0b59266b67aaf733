using System;
using UnityEngine;
using System.Collections;

[Serializable()]
[RequireComponent(typeof(CRSpline))]
public class AutoVerkehr : MonoBehaviour
{
	public GameObject prefab;

	public Transform respawnGroup;

	public int maxCars = 10;

	public float chance = 0.1f;

	public Transform trainPos;

	public float maxDistance = 200f;

	private CRSpline onSpline;

	private bool lock_Spawn;

	public virtual void Start()
	{
		onSpline = GetComponent<CRSpline>();
		InvokeRepeating("SpawnCars", 0f, 1f);
	}

	public virtual void SpawnCars()
	{
		if (UnityEngine.Random.value <= chance && respawnGroup.childCount <= 0 && Vector3.Distance(transform.position, trainPos.position) <= maxDistance)
		{
			StartCoroutine_Auto(Spawn(UnityEngine.Random.Range(1, maxCars + 1)));
		}
	}

	public virtual IEnumerator Spawn(int howMany)
	{
		if (lock_Spawn)
		{
			yield break;
		}
		lock_Spawn = true;
		for (int i = 0; i < howMany; i++)
		{
			GameObject newCar = (GameObject)UnityEngine.Object.Instantiate(prefab);
			newCar.transform.parent = respawnGroup;
			MoveCar mc = newCar.GetComponent<MoveCar>();
			CRSplineFollow f = newCar.GetComponent<CRSplineFollow>();
			f.spline = onSpline;
			f.Setup();
			mc.speed = mc.speed + mc.speed * 0.05f * UnityEngine.Random.value;
			mc.enabled = true;
			yield return new WaitForSeconds(UnityEngine.Random.value * 3f);
		}
		lock_Spawn = false;
	}
}
