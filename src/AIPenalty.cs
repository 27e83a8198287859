/*
 * While its unit fights, raises A* pathfinding penalties over a cube about 3.33 grid nodes per
 * side around it, and submits a zero-penalty update over the same bounds when the fight stops.
 * After each change, units on the Minion and Enemy layers within repathRadius are sent MeleeRepath
 * so they request new paths.
 */
using UnityEngine;
using Pathfinding;


public class AIPenalty : MonoBehaviour
{
	public int meleePenalty =	20000;
	public int rangePenalty = 2000;

	public bool showLog = false;
	
	PenaltyInfo _penaltyInfo;
	Vector3 size;
	Collider _collider;
	Bounds bounds;
	GraphUpdateObject guo;
	bool isActive;
	float penaltyBoundsFactor;

	float repathRadius;

	LayerMask unitMask;
	string[] unitMaskNames = {"Minion", "Enemy"};

	void Awake()
	{
		_collider = collider;
		_penaltyInfo = new PenaltyInfo();
		guo = new GraphUpdateObject();

		repathRadius = GameSettings.Instance.repathRadius;

		unitMask = LayerMaskExtensions.NamesToMask(unitMaskNames);
	}

	void OnSpawned()
	{
		meleePenalty = GameSettings.Instance.meleePenalty;
		rangePenalty = GameSettings.Instance.rangePenalty;
		penaltyBoundsFactor = 3.33f * AstarPath.active.astarData.gridGraph.nodeSize;
		size = Vector3.one * penaltyBoundsFactor;
		bounds = new Bounds(_collider.bounds.center, size);
	}

	void OnRangeBegin(AICombat target)
	{
		addPenalty(rangePenalty);
	}

	void OnMeleeBegin(AICombat target)
	{
		addPenalty(meleePenalty);
	}	

	void OnStopFighting()
	{
		clearPenalty();
	}

	void addPenalty(int amount)
	{
		// Only the first Begin of a fight applies, so a melee start after a range start keeps the
		// range penalty.
		if (isActive == true)
		{
			return;
		}

		bounds.center = _collider.bounds.center;
		isActive = true;
		updatePenalty(amount);

		Notify();
	}

	void clearPenalty()
	{
		if (isActive == false)
		{
			return;
		}

		isActive = false;
		updatePenalty(0);

		Notify();
	}

	void updatePenalty(int amount)
	{
		guo.addPenalty = amount;
		guo.bounds = bounds;
		AstarPath.active.UpdateGraphs(guo);
	}

	void Notify()
	{
		Collider[] repathColliders = Physics.OverlapSphere(bounds.center, repathRadius, unitMask);

		for (int i = 0; i < repathColliders.Length; i++)
		{
		    repathColliders[i].SendMessage("MeleeRepath");
		}	
	}

	void Log(string msg)
	{
	}
}
