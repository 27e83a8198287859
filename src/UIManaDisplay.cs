/*
 * Keeps a label showing the mana amount: Start writes SceneManager's current mana, then each
 * ManaValue message rewrites it while the component is enabled.
 */
using UnityEngine;

public class UIManaDisplay : MonoBehaviour {
	private UILabel label;
	
	void Awake() {
		label = GetComponent<UILabel>();
	}

	void Start () {
		this.OnManaValue(SceneManager.Instance.ManaAmount);
	}

	void OnEnable() {
		Messenger<int>.AddListener("ManaValue", this.OnManaValue);
	}

	void OnDisable() {
		Messenger<int>.RemoveListener("ManaValue", this.OnManaValue);
	}

	void OnManaValue(int amount) {
		this.label.text = string.Format("Mana: {0}", amount);
	}
}
