/*
 * ScriptableObject asset describing one wave: its groups of mobs, the spacing between groups, and
 * the starting gold that MobCounter turns into gold and mana grants.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Wave : ScriptableObject
{
    public WaveDifficulty difficulty;

    public int suggestedGoldStart;

    public int totalGroupGoldCarry;  // mob group gold sacking amount

    public List<Group> groups = null;
    public float maxTimeBetweenGroups = 0;
    public float minTimeBetweenGroups = 0;
    public bool randomizeTime = false;

    public bool canSpawnGroups = false;
}
