/*
 * Pooled enemy fighter. OnMobSpawn stores the wave's MobCounter, prepares movement and the exit
 * position, and one frame later starts seeking along the given path and the main AI loop. Grabbing
 * gold takes it from the scene total. Dying broadcasts a third of the carried gold back along with
 * the mob's mana value. Both dying and finishing report to the counter, so the wave can end.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Pathfinding;

public class MobBase : FighterBase
{
    // private:
    GroupSpawner spawner;
    int groupIndex;

    int manaValue;
    int amountGoldCanCarry;
    int amountGoldCarrying;

    AIMoving aiMoving;
    AIMobSeek aiMobSeek;
    AIMainLoop aiMainLoop;

    MobCounter mobCounter;

    public override LayerMask getEnemyLayer()
    {
        // Layer mask with only the Minion bit set.
        return 1 << LayerMask.NameToLayer("Minion");
    }

    public override LayerMask getIgnoreLayer()
    {
        // Every layer except Enemy, Weapon and Ground.
        return ~(1 << LayerMask.NameToLayer("Enemy") | 1 << LayerMask.NameToLayer("Weapon") | 1 << LayerMask.NameToLayer("Ground"));
    }

    public override string getGroupName()
    {
        return "mobs";
    }

    public bool isCarryingGold()
    {
        return amountGoldCarrying > 0;
    }

    protected override void Awake()
    {
        base.Awake();
        aiMoving = GetComponent<AIMoving>();
        aiMobSeek = GetComponent<AIMobSeek>();
        aiMainLoop = GetComponent<AIMainLoop>();
    }

    protected override void loadDefaults()
    {
        // startLevel is 1-based: startLevel 1 reads index 0 of manaCost and goldCost.
        MobConfig c = UnitsManager.Instance.Mobs[unitName];
        manaValue = c.manaCost[c.startLevel - 1];
        amountGoldCanCarry = c.goldCost[c.startLevel - 1];
        // Assigned before the call below, so config is already set when base.loadDefaults runs.
        config = c;

        base.loadDefaults();
    }

    protected virtual void SetupKilledEvent()
    {
        unitHealth.KilledEvent += OnKilled;
    }

    protected override void OnKilled()
    {
        // A mob that isAlive reports as dead sends no gold, mana or MobDone.
        if( !isAlive )
        {
            return;
        }

        if( amountGoldCarrying > 0 )
        {
            // Integer division: carrying 10 returns 3 gold.
            Messenger<int>.Broadcast("GoldChanged", amountGoldCarrying / 3);
        }
        Messenger<int>.Broadcast("ManaChanged", manaValue);
        amountGoldCarrying = 0;

        SignalThatMobIsDone();

        base.OnKilled();
    }

    public void OnMobSpawn(MobCounter counter, Vector3 exitPosition, Path path)
    {
        mobCounter = counter;

        aiMoving.MobSpawned();
        aiMobSeek.OnSetExitPosition(exitPosition);
        StartCoroutine(StartMob(path));
    }

    IEnumerator StartMob(Path path)
    {
        // Seeking and the main loop start one frame after spawn, once movement and the exit have
        // been set.
        yield return null;
        aiMobSeek.OnStartSeek(path);

        aiMainLoop.StartMainLoop();
    }

    void OnGrabGold()
    {
        int goldAmount = SceneManager.Instance.GoldAmount;
        // Takes the smaller of capacity and scene gold: with capacity 50 and scene gold 30, the
        // mob carries 30 and broadcasts -30.
        if( amountGoldCanCarry > goldAmount )
        {
            amountGoldCarrying = goldAmount;
        }
        else
        {
            amountGoldCarrying = amountGoldCanCarry;
        }

        if( amountGoldCarrying > 0 )
        {
            Messenger<int>.Broadcast("GoldChanged", -amountGoldCarrying);
            SendMessage("OnCarryingGold");
        }
    }

    protected override void OnFinished()
    {
        base.OnFinished();
        SignalThatMobIsDone();
    }

    void SignalThatMobIsDone()
    {
        // signal for UI updates
        Messenger.Broadcast("MobDone");
        // mobCounter is set by OnMobSpawn, so it is null before that.
        mobCounter.MobDone();
    }

}
