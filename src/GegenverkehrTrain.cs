using System;
using UnityEngine;

[Serializable()]
public class GegenverkehrTrain : MonoBehaviour
{
	public ShowTree tree;

	public FindNearestSplinePoint splinePosA;

	public FindNearestSplinePoint splinePosB;

	public CRSplineFollow follow;

	public CRSplineFollow trainFollow;

	public float maxDistance = 0.1f;

	public float maxDistanceP = 200f;

	public float offset = 15f;

	public float speed = 3f;

	public Transform[] notAround;

	public float forbiddenDistance = 1000f;

	private float distance;

	private float way = -1f;

	public float totalTravelled;

	public float chance = 0.1f;

	public virtual void Awake()
	{
		InvokeRepeating("ShowSomeGegenverkehr", 0f, 5f);
	}

	public virtual void Start()
	{
		enabled = false;
	}

	public virtual void OnEnable()
	{
		splinePosA.CalculatePosition();
		splinePosB.CalculatePosition();
		distance = splinePosA.p - splinePosB.p;
		way = distance * offset * 3f;
		follow.enabled = true;
		follow.SetPosition(splinePosA.p - way * 0.3f);
		tree.show = true;
		totalTravelled = 0f;
		bool trainBackwards = trainFollow.transform.forward.z <= 0f;
		bool followBackwards = follow.transform.forward.z <= 0f;
		if (trainBackwards == followBackwards)
		{
			enabled = false;
		}
	}

	public virtual void OnDisable()
	{
		follow.enabled = false;
		tree.show = false;
	}

	public virtual void Update()
	{
		float step = distance * speed * Time.deltaTime;
		totalTravelled += Mathf.Abs(step);
		follow.position = follow.position + step;
		if (totalTravelled >= maxDistance || Vector3.Distance(trainFollow.transform.position, follow.transform.position) >= maxDistanceP)
		{
			enabled = false;
		}
	}

	public virtual void ShowSomeGegenverkehr()
	{
		if (!StopSettings.IsTrainInAnyStation() && UnityEngine.Random.value <= chance)
		{
			bool trainNearby = false;
			for (int i = 0; i < notAround.Length; i++)
			{
				if (Vector3.Distance(notAround[i].position, trainFollow.transform.position) <= forbiddenDistance)
				{
					trainNearby = true;
					break;
				}
			}
			if (!trainNearby)
			{
				enabled = true;
			}
		}
	}
}
