/*
 * Points the description label's Localize component at the term key carried by each
 * OnUpdateDescription message. The Localize is fetched once in Awake, so the label needs one
 * before any message arrives.
 */
using I2.Loc;
using UnityEngine;

public class LoadDescription : MonoBehaviour {
	
	[SerializeField]
	private UILabel unitDescription;
	
	private Localize localize;
	
	void Awake() {
		localize = unitDescription.transform.GetComponent<Localize>();
		Messenger<string>.AddListener("OnUpdateDescription", OnUpdateDescription);
	}
	
	void OnDestroy() {
		Messenger<string>.RemoveListener("OnUpdateDescription", OnUpdateDescription);
	}
	
	void OnUpdateDescription(string key) {
		localize.SetTerm(key, null);
	}
}
