/*
 * Uses back and forward buttons to cycle through the child UIPanels, showing one at a time.
 */
using UnityEngine;

public class PickTransparency : MonoBehaviour {

	[SerializeField]
	private GameObject backBtn;
	[SerializeField]
	private GameObject forwardBtn;
	
	private UIPanel[] panels;
	public int idx = 0;

	void Start () {
		UIEventListener.Get(backBtn).onClick += Back;
		UIEventListener.Get(forwardBtn).onClick += Forward;
		
		panels = GetComponentsInChildren<UIPanel>();
		// Every panel is hidden first, so only the panel at idx ends up shown.
		foreach(UIPanel panel in panels) {
			NGUITools.SetActive(panel.gameObject, false);
		}
		UIWindow.Show(panels[idx]);
	}
	
	void Forward(GameObject go) {
		idx++;
		if(idx == panels.Length) idx = 0;
		UIWindow.Show(panels[idx]);
	}
	
	void Back(GameObject go) {
		// Back wraps around: with 3 panels, Back from 0 sets idx to 3 and then decrements it to 2.
		if(idx == 0) idx = panels.Length;
		idx--;
		UIWindow.Show(panels[idx]);
	}
}
