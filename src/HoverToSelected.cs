/*
 * Makes the button keyboard-selected whenever the pointer starts hovering over it.
 */
using UnityEngine;

public class HoverToSelected : MonoBehaviour {
	[SerializeField]
	private UIButton button;

	UIEventListener listener;

	private void Start() {
		
		// If no button is assigned, it uses the UIButton on this object.
		if (button == null) {
			button = GetComponent<UIButton>();
		}
		
		listener = UIEventListener.Get(button.gameObject);
		listener.onHover += OnButtonHover;
	}

	void OnDestroy() {
		if (listener) {
			listener.onHover -= OnButtonHover;
		}
	}

	void OnButtonHover(GameObject go, bool isOver) {
		if(isOver) {
			MelreRex.NGUIUtilities.MakeKeyboardSelected(go);
		}
	}
}
