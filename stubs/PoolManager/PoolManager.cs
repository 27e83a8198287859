// Stand-in for Path-o-logical Games' PoolManager (PoolManager.Pools, SpawnPool): real pools that spawn and despawn instances.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames {
	public static class PoolManager {
		// Every awake SpawnPool by poolName; an unknown name throws KeyNotFoundException. Tests may Clear() it.
		public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
	}

	// A pool of instances grouped under this object; one PrefabPool per prefab, made on the first Spawn if not created before.
	public class SpawnPool : MonoBehaviour, IEnumerable<Transform> {
		public string poolName = "";
		public bool dontDestroyOnLoad = false;

		readonly List<PrefabPool> prefabPools = new List<PrefabPool>();
		readonly List<Transform> spawned = new List<Transform>();

		void Awake() {
			if (poolName == "") poolName = name;
			if (dontDestroyOnLoad) DontDestroyOnLoad(gameObject);
			PoolManager.Pools[poolName] = this;
		}

		void OnDestroy() {
			SpawnPool p;
			if (PoolManager.Pools.TryGetValue(poolName, out p) && (object)p == this) PoolManager.Pools.Remove(poolName);
		}

		// Number of spawned (active) instances.
		public int Count { get { return spawned.Count; } }

		public IEnumerator<Transform> GetEnumerator() { return spawned.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return spawned.GetEnumerator(); }

		public void CreatePrefabPool(PrefabPool prefabPool) {
			if (GetPrefabPool(prefabPool.prefab) != null) {
				Debug.LogWarning(string.Format("SpawnPool {0}: a PrefabPool for {1} already exists.", poolName, prefabPool.prefab.name));
				return;
			}
			prefabPool.spawnPool = this;
			prefabPools.Add(prefabPool);
			if (prefabPool.preloadTime) StartCoroutine(prefabPool.PreloadOverTime());
			else prefabPool.Preload(prefabPool.preloadAmount);
		}

		PrefabPool GetPrefabPool(Transform prefab) {
			for (int i = 0; i < prefabPools.Count; i++) {
				if (prefabPools[i].prefab == prefab) return prefabPools[i];
			}
			return null;
		}

		public Transform Spawn(Transform prefab) {
			return Spawn(prefab, Vector3.zero, Quaternion.identity);
		}

		// Reuses a despawned instance or instantiates a new one; null when the prefab pool's limit is reached.
		public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot) {
			PrefabPool pp = GetPrefabPool(prefab);
			if (pp == null) {
				pp = new PrefabPool(prefab);
				CreatePrefabPool(pp);
			}
			Transform inst = pp.SpawnInstance(pos, rot);
			if (inst == null) return null;
			spawned.Add(inst);
			inst.gameObject.BroadcastMessage("OnSpawned", SendMessageOptions.DontRequireReceiver);
			return inst;
		}

		// Sends OnDespawned, puts the instance back under the pool and deactivates it.
		public void Despawn(Transform instance) {
			PrefabPool pp = null;
			for (int i = 0; i < prefabPools.Count && pp == null; i++) {
				if (prefabPools[i].spawned.Contains(instance)) pp = prefabPools[i];
			}
			if (pp == null) {
				Debug.LogError(string.Format("SpawnPool {0}: {1} is not a spawned instance of this pool.", poolName, instance.name));
				return;
			}
			spawned.Remove(instance);
			pp.spawned.Remove(instance);
			pp.despawned.Add(instance);
			instance.gameObject.BroadcastMessage("OnDespawned", SendMessageOptions.DontRequireReceiver);
			instance.parent = transform;
			instance.gameObject.SetActive(false);
			if (pp.cullDespawned && !pp.culling && pp.TotalCount > pp.cullAbove) StartCoroutine(pp.Cull());
		}
	}
}
