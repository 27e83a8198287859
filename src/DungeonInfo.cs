/*
 * Shows the level title and a running gold total. Each GoldChanged amount is added as a delta, so
 * 50 then -20 shows 30. FixedUpdate rewrites the label every physics step, and the unit word stays
 * "gold" until a non-empty translation arrives.
 */
using I2.Loc;
using UnityEngine;

public class DungeonInfo : MonoBehaviour {

	private UILabel title;
	private UILabel gold;
	private int goldAmount;
	
	private string localized = "gold";
	
	void Awake() {
		title = transform.Find("Title").GetComponent<UILabel>();
		gold = transform.Find("Gold").GetComponent<UILabel>();
		Messenger<int>.AddListener("GoldChanged", OnGoldChanged);
	}
	
	void Start() {
		title.text = GameManager.Instance.LevelTitle;
		
	}
	
	void OnDestroy() {
		Messenger<int>.RemoveListener("GoldChanged", OnGoldChanged);
	}
	
	void OnGoldChanged(int amount) {
		goldAmount += amount;
	}
	
	void FixedUpdate () {
		gold.text = string.Format("{0} {1}", goldAmount, localized);
	}
	
	public void OnModifyLocalization() {
		if (string.IsNullOrEmpty(Localize.MainTranslation)) {
			return;
		}
		localized = Localize.MainTranslation;
	}
}
