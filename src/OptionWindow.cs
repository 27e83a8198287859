using UnityEngine;

/// <summary>
/// Singleton window that survives scene loads when persistent is set.
/// </summary>
public class OptionWindow : SingletonMonoBehaviour<OptionWindow> {
	
	public bool persistent;
	
	protected sealed override void AwakeSingleton() {
		if (persistent) {
			DontDestroyOnLoad(gameObject);
		}
	}
}
