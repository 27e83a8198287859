/*
 * Buff unit config that adds an amount and sets groupName to "buffs" on wake.
 */
using UnityEngine;

public class BuffConfig : BaseConfig
{
    public int amount;

    void Awake()
    {
        groupName = "buffs";
    }
}
