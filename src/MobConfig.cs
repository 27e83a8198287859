using UnityEngine;

/// <summary>
/// Config for enemy units, fixing their pool to "mobs".
/// </summary>
public class MobConfig : FighterConfig
{
	// Use this for initialization
	void Awake ()
    {
		base.Awake();
        // Set after base.Awake so it wins over any group name the base sets.
        groupName = "mobs";
	}
}
