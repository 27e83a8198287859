// Stand-in for Audio Toolkit's SingletonMonoBehaviour<T> (replacement: one instance per type, found or made on demand).
using System.Reflection;
using UnityEngine;

public abstract class SingletonMonoBehaviour<T> : MonoBehaviour where T : SingletonMonoBehaviour<T> {
	static T instance;
	static GameObject autoCreatePrefab;
	bool singletonAwoken;

	// The instance: the registered one, else one found in the scene, else a copy of the auto-create
	// prefab; null (with a warning) when there is none.
	public static T Instance {
		get {
			if (instance == null) {
				T found = (T)Object.FindObjectOfType(typeof(T));
				if (found == null && autoCreatePrefab != null) {
					GameObject go = (GameObject)Object.Instantiate(autoCreatePrefab);
					found = go.GetComponent<T>();
				}
				if (found == null) {
					Debug.LogWarning("No instance of " + typeof(T).Name + " found");
					return null;
				}
				Register(found);
			}
			return instance;
		}
	}

	public static bool DoesInstanceExist() {
		return instance != null;
	}

	public static void ActivateSingletonInstance() {
		T unused = Instance;
	}

	public static void SetSingletonAutoCreate(GameObject prefab) {
		autoCreatePrefab = prefab;
	}

	static void Register(T candidate) {
		instance = candidate;
		if (candidate.singletonAwoken) return;
		candidate.singletonAwoken = true;
		// Called by name on the concrete class, so a private redeclaration in a subclass runs.
		for (System.Type t = candidate.GetType(); t != null; t = t.BaseType) {
			MethodInfo m = t.GetMethod("AwakeSingleton", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
			if (m != null) {
				m.Invoke(candidate, null);
				return;
			}
		}
	}

	protected virtual void Awake() {
		// A second copy stays as it is but is not the singleton and does not run AwakeSingleton.
		if (instance == null) Register((T)this);
	}

	protected virtual void AwakeSingleton() {
	}
}
