/*
 * Holds per-unit settings that are set in the Unity inspector: identity, gold and mana costs for
 * each level, prefabs with their vertical offsets, and LOD distances.
 */
using UnityEngine;

public class BaseConfig : MonoBehaviour 
{
	public string groupName;
	public string unitName;
	public UnitRace unitRace;
	public UnitClass unitClass;
	public int maxLevel;
	public int startLevel = 1;
	/// <summary>
	/// Indexed by level minus one; UIUnitSelector reads the entry at startLevel - 1.
	/// </summary>
	public int[] goldCost;
	public int[] manaCost;
	public Transform unitPrefab;      
	public Transform teleportPrefab;
	public float unitYOffset;
	public float teleportYOffset;
	public float[] hudYOffset;

	public bool isMinion = false;

	public float[] lodDistances;

	protected virtual void Awake()
	{
		// Resets isMinion to false on wake, overriding any value set in the inspector.
		isMinion = false;
	}
}
