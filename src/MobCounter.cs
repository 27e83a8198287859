/*
 * Tracks how many mobs of this object's wave remain. Start adds the member counts of all groups
 * and broadcasts a starting gold and mana grant. MobDone counts down and broadcasts WaveFinished
 * once none are left.
 */
using UnityEngine;

public class MobCounter : MonoBehaviour
{
    int mobCount;

    int suggestedGoldCount;
    int suggestedManaCount;
    float startingManaFactor = .6f;

    WaveSpawner spawner;

    void Start()
    {
        SceneManager.Instance.AddWaveCount();
        CalculateCounts();
        Messenger<int>.Broadcast("GoldChanged", suggestedGoldCount);
        Messenger<int>.Broadcast("ManaChanged", suggestedManaCount);
    }

    void CalculateCounts()
    {
        spawner = GetComponent<WaveSpawner>();
        Wave wave = spawner.GetWave();

        int count = 0;
        int numGroups = 0;
        suggestedGoldCount += wave.suggestedGoldStart;
        numGroups += wave.groups.Count;

        for( int i = 0; i < wave.groups.Count; i++ )
        {
            count += wave.groups[i].members.Count;
        }

        // Example: suggestedGoldStart 100 over 2 groups gives round(100 × 0.6 / 2) = 30 mana.
        suggestedManaCount = Mathf.RoundToInt((suggestedGoldCount * startingManaFactor) / numGroups);

        AddToCount(count);
    }

    public void AddToCount(int add)
    {
        mobCount += add;
    }

    public void MobDone()
    {
        mobCount--;

        // Groups of 3 and 4 give 7, so the seventh MobDone fires WaveFinished.
        if( mobCount < 1 )
        {
            Messenger.Broadcast("WaveFinished");
        }
    }

}
