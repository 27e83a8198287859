/*
 * Builds a unit's stats from a Hashtable with named keys. Numbers go through the Utils converters,
 * and prefab and animation names are read as strings. Gold and mana costs are optional keys that
 * default to zero; every other key is read without checking that it exists. notInitialized turns
 * false only when the constructor finishes.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class BaseStats 
{
	public float meleeSpeed;
	public float rangeSpeed;
	public int meleeAttack;
	public int rangeAttack;
	public int hitpoints;
	public int goldCost;
	public int manaCost;
	public float meleeRadius;
	public float rangeRadius;
	public float speed;
	public string prefab;
	public string idleAnim;
	public string meleeAttackAnim;
	public string rangeAttackAnim;
	public string runAnim;
	public string walkAnim;

    public bool notInitialized = true;

    public BaseStats(Hashtable values)
    {
		// `as string` yields null when the key is missing or holds a value that is not a string.
		prefab = values["prefab"] as string;
		speed = Utils.ToFloat(values["speed"]);
		meleeSpeed = Utils.ToFloat(values["melee speed"]);
		rangeSpeed = Utils.ToFloat(values["range speed"]);
		hitpoints = Utils.ToInt(values["hitpoints"]);
		meleeAttack = Utils.ToInt32(values["melee attack"]);
		rangeAttack = Utils.ToInt32(values["range attack"]);
		meleeRadius = Utils.ToFloat(values["melee radius"]);
		rangeRadius = Utils.ToFloat(values["range radius"]);
		idleAnim = values["idle anim"] as string;
		meleeAttackAnim = values["melee attack anim"] as string;
		rangeAttackAnim = values["range attack anim"] as string;
		runAnim = values["run anim"] as string;
		walkAnim = values["walk anim"] as string;

		goldCost = 0;
		// Without the key, goldCost keeps its default of zero; the same holds for mana below.
		if (values.ContainsKey("gold cost")) {
			goldCost = Utils.ToInt( values["gold cost"]);
		}

		manaCost = 0;
		if (values.ContainsKey("mana cost")) {
			manaCost = Utils.ToInt( values["mana cost"]);
		}

        // Set last, so it turns false only after every field above has been assigned.
        notInitialized = false;
    }
}
