/*
 * Keeps a label showing the gold amount: Start writes SceneManager's current gold, then each
 * GoldValue message rewrites it while the component is enabled.
 */
using UnityEngine;

public class UIGoldDisplay : MonoBehaviour {
	private UILabel label;

	void Awake() {
		label = GetComponent<UILabel>();
	}

	void Start () {
		this.OnGoldValue(SceneManager.Instance.GoldAmount);
	}

	void OnEnable() {
		Messenger<int>.AddListener("GoldValue", this.OnGoldValue);
	}
	
	void OnDisable() {
		Messenger<int>.RemoveListener("GoldValue", this.OnGoldValue);
	}
	
	void OnGoldValue(int amount) {
		this.label.text = string.Format("Gold: {0}", amount);
	}
}
