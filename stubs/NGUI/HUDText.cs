// Stand-in for the HUDText floating text add-on of NGUI (working replacement, not the library).
// Each Add puts a UILabel child under the HUD object (numbers signed, "+5" / "-3"); the label stays for its
// stay time, then rises and fades out over a second and is destroyed.
using System.Collections.Generic;
using UnityEngine;

public class HUDText : MonoBehaviour {
	const float fadeTime = 1f;
	const float rise = 40f;

	class Entry {
		public UILabel label;
		public float age, stay;
	}

	List<Entry> mList = new List<Entry>();

	public void Add(object obj, Color c, float stayDuration) {
		if (obj == null) return;
		string text = obj.ToString();
		if (obj is int || obj is float || obj is double || obj is long) {
			double v = System.Convert.ToDouble(obj);
			text = (v > 0 ? "+" : "") + text;
		}
		GameObject go = NGUITools.AddChild(gameObject);
		go.name = "HUD " + text;
		Entry e = new Entry();
		e.label = go.AddComponent<UILabel>();
		e.label.text = text;
		e.label.color = c;
		e.stay = stayDuration;
		mList.Add(e);
	}

	void Update() {
		float dt = RealTime.deltaTime;
		for (int i = mList.Count - 1; i >= 0; --i) {
			Entry e = mList[i];
			e.age += dt;
			float fade = (e.age - e.stay) / fadeTime;
			if (e.label == null || fade >= 1f) {
				if (e.label != null) Destroy(e.label.gameObject);
				mList.RemoveAt(i);
			} else if (fade > 0f) {
				e.label.alpha = 1f - fade;
				e.label.transform.localPosition = new Vector3(0f, rise * fade, 0f);
			}
		}
	}
}
