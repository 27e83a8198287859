// Stand-in for Path-o-logical Games' PoolManager PrefabPool: the instances of one prefab in a SpawnPool (preload, limit, cull).
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames {
	public class PrefabPool {
		public Transform prefab;
		public int preloadAmount = 1;
		public bool preloadTime = false;
		public int preloadFrames = 2;
		public bool limitInstances = false;
		public int limitAmount = 100;
		public bool cullDespawned = false;
		public int cullAbove = 50;
		public int cullDelay = 60;
		public int cullMaxPerPass = 5;

		internal SpawnPool spawnPool;
		internal readonly List<Transform> spawned = new List<Transform>();
		internal readonly List<Transform> despawned = new List<Transform>();
		internal bool culling;

		public PrefabPool(Transform prefab) {
			this.prefab = prefab;
		}

		internal int TotalCount { get { return spawned.Count + despawned.Count; } }

		internal Transform SpawnInstance(Vector3 pos, Quaternion rot) {
			Transform inst;
			if (despawned.Count > 0) {
				inst = despawned[0];
				despawned.RemoveAt(0);
				inst.position = pos;
				inst.rotation = rot;
				inst.gameObject.SetActive(true);
			} else {
				if (limitInstances && TotalCount >= limitAmount) return null;
				inst = NewInstance(pos, rot);
			}
			spawned.Add(inst);
			return inst;
		}

		Transform NewInstance(Vector3 pos, Quaternion rot) {
			Transform inst = (Transform)Object.Instantiate(prefab, pos, rot);
			inst.name = prefab.name + (TotalCount + 1).ToString("000");
			inst.parent = spawnPool.transform;
			return inst;
		}

		// Preloaded instances are made inactive, without OnSpawned/OnDespawned.
		internal void Preload(int amount) {
			for (int i = 0; i < amount && TotalCount < preloadAmount; i++) {
				if (limitInstances && TotalCount >= limitAmount) return;
				Transform inst = NewInstance(Vector3.zero, Quaternion.identity);
				inst.gameObject.SetActive(false);
				despawned.Add(inst);
			}
		}

		// Spreads the preload over preloadFrames frames.
		internal IEnumerator PreloadOverTime() {
			int frames = Mathf.Max(1, preloadFrames);
			int perFrame = Mathf.Max(1, preloadAmount / frames);
			while (TotalCount < preloadAmount && !(limitInstances && TotalCount >= limitAmount)) {
				Preload(perFrame);
				yield return null;
			}
		}

		// Every cullDelay seconds destroys up to cullMaxPerPass despawned instances while the total is above cullAbove.
		internal IEnumerator Cull() {
			culling = true;
			while (TotalCount > cullAbove) {
				yield return new WaitForSeconds(cullDelay);
				for (int i = 0; i < cullMaxPerPass && TotalCount > cullAbove && despawned.Count > 0; i++) {
					Transform inst = despawned[despawned.Count - 1];
					despawned.RemoveAt(despawned.Count - 1);
					Object.Destroy(inst.gameObject);
				}
				if (despawned.Count == 0) break;
			}
			culling = false;
		}
	}
}
