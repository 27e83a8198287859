using System.Collections.Generic;

/// <summary>
/// Part of a wave: its mobs spawn in order, a random time between min and max apart.
/// </summary>
[System.Serializable]
public class Group {
	public string name;
	public List<MobConfig> members;
	public float minTimeBetweenMembers;
	public float maxTimeBetweenMembers;
}
