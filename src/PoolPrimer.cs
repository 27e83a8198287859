/*
 * Warms up object pools after the screen fade so that first spawns need not instantiate. Start
 * caches the unit menu and every WaveSpawner. A FadeFinished message starts PrimePool, which
 * launches the effect, minion and mob priming coroutines one frame apart. Each of them hands its
 * prefabs to Spawn one per frame, and the minion and mob stages then prime the matching health-bar
 * prefab.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;

public class PoolPrimer : MonoBehaviour {
  #region constants
  const string effectsPool = "effects";
  const string healthPool = "health";
  #endregion

  #region fields
  [SerializeField]
  private int primeAmountMinion = 5;
  [SerializeField]
  private int primeAmountMinionHealth = 10;
  [SerializeField]
  private int primeAmountMaxMob = 10;
  [SerializeField]
  private int primeAmountMobHealth = 20;
  [SerializeField]
  private int primeAmountEffects = 3;

  [SerializeField]
  private Transform[] effectPrefabs;
  #endregion

  #region Unity methods
  /// <summary>
  /// PrimeMinions and PrimeMobs read these cached references, so priming relies on Start having run
  /// before FadeFinished arrives.
  /// </summary>
  void Start() {
    GameObject go = GameObject.FindGameObjectWithTag("UserPopupMenu");
    menu = go.GetComponentInChildren<UINewUnitMenuDial>();
    waveSpawners = Object.FindObjectsOfType<WaveSpawner>();    
  }

  void OnEnable() {
    Messenger.AddListener("FadeFinished", OnFadeFinished);
  }

  void OnDisable() {
    Messenger.RemoveListener("FadeFinished", OnFadeFinished);
  }
  #endregion

  #region event callbacks
  void OnFadeFinished() {
    StartCoroutine(PrimePool());
  }
  #endregion

  #region private methods
  /// <summary>
  /// Each stage is started as its own coroutine rather than awaited, so the three stages overlap:
  /// minion priming begins one frame after effects start, not after they end.
  /// </summary>
  IEnumerator PrimePool() { 
    yield return null;
    StartCoroutine(PrimeEffects());
    yield return null;
    StartCoroutine(PrimeMinions());
    yield return null;
    StartCoroutine(PrimeMobs());
  }

  IEnumerator PrimeEffects() {
    for (int i = 0; i < effectPrefabs.Length; i++) {
      Spawn(effectsPool, effectPrefabs[i], primeAmountEffects);
      yield return null;
    }
  }
  IEnumerator PrimeMinions() {
    List<BaseConfig> minionConfigs = menu.GetActiveMinionConfigs();
    for (int i = 0; i < minionConfigs.Count; i++) {
      Spawn(minionConfigs[i].groupName, minionConfigs[i].unitPrefab, primeAmountMinion);
      yield return null; 
    }
    // minion health
    Transform minionHealthPrefab = HealthPlaneManager.Instance.GetMinionPrefab(); 
    PrimeHealth(minionHealthPrefab, primeAmountMinionHealth);
  }

    IEnumerator PrimeMobs() {
      // Mobs from all spawners are merged by name and their counts summed. For example, an "orc"
      // with count 4 on one spawner and 9 on another becomes one entry with count 13. The
      // first-seen entry's config is kept.
      List<PreSpawnInfo> allMobs = new List<PreSpawnInfo>();
      for (int i = 0; i < waveSpawners.Length; i++) {
      WaveSpawner spawner = (WaveSpawner)waveSpawners[i];
        List<PreSpawnInfo> mobs = spawner.GetActiveMobConfigs();
        for (int j = 0; j < mobs.Count; j++) {
          string cName = mobs[j].name;
          int idx = allMobs.FindIndex(item => (item.name == cName));
          PreSpawnInfo info;
          if (idx < 0) {
             allMobs.Add(mobs[j]);
            // add to my collection
          }
          // otherwise increment amount
          else {
           // The entry is read, changed and written back at idx, so the summed count is what the
           // list holds.
           info = allMobs[idx];
            info.count += mobs[j].count;
            allMobs[idx] = info;
          }
       
        }
      }
      for (int i = 0; i < allMobs.Count; i++) {
        PreSpawnInfo info = allMobs[i];
        // just precache for some amount < max
        int preloadAmount = Mathf.Clamp(info.count, 1, primeAmountMaxMob);
        Spawn(info.config.groupName, info.config.unitPrefab, preloadAmount);
        yield return null;
      }

      // mob health
      Transform mobHealthPrefab = HealthPlaneManager.Instance.GetMobPrefab();
      PrimeHealth(mobHealthPrefab, primeAmountMobHealth);
    }

    void PrimeHealth(Transform prefab, int primeAmount) {
      Spawn(healthPool, prefab, primeAmount);
    }

    /// <summary>
    /// Registers a new PrefabPool under the spawn pool named groupName. Preloading is spread over
    /// frames, one frame per instance. Despawned instances above 40 are culled after a 5 second
    /// delay, at most 5 per pass, and instance count is unlimited.
    /// </summary>
    void Spawn(string groupName, Transform prefab, int primeAmount) {
      PrefabPool pool = new PrefabPool(prefab);
      pool.preloadAmount = primeAmount;
      pool.preloadTime = true;
      pool.preloadFrames = primeAmount;
      pool.cullDespawned = true;
      pool.cullAbove = 40;
      pool.cullDelay = 5;
      pool.cullMaxPerPass = 5;
      pool.limitInstances = false;
      pool.limitAmount = 0;
      PoolManager.Pools[groupName].CreatePrefabPool(pool);
    }
    #endregion

  private UINewUnitMenuDial menu;
  private Object[] waveSpawners;
}
