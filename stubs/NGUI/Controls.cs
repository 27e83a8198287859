// Stand-in for NGUI 3's controls (UIButtonColor, UIButton, UIPlaySound, UIKeyBinding, UIKeyNavigation, UIProgressBar,
// UISlider, UIPopupList, UIDraggableCamera); small working replacements, not the library.
using System.Collections.Generic;
using UnityEngine;

// Tints the widget of tweenTarget by the button's state (normal, hover, pressed, disabled).
public class UIButtonColor : MonoBehaviour {
	public enum State { Normal, Hover, Pressed, Disabled }

	public GameObject tweenTarget;
	public Color hover = new Color(0.88f, 0.78f, 0.59f, 1f);
	public Color pressed = new Color(0.72f, 0.64f, 0.48f, 1f);
	public Color disabledColor = Color.grey;

	State mState = State.Normal;
	UIWidget mWidget;
	Color mDefault;
	bool mInit;

	public State state {
		get { return mState; }
		set {
			if (!mInit) {
				mInit = true;
				if (tweenTarget == null) tweenTarget = gameObject;
				mWidget = tweenTarget.GetComponent<UIWidget>();
				if (mWidget != null) mDefault = mWidget.color;
			}
			mState = value;
			if (mWidget == null) return;
			mWidget.color = value == State.Hover ? hover : value == State.Pressed ? pressed : value == State.Disabled ? disabledColor : mDefault;
		}
	}

	protected virtual void OnHover(bool isOver) {
		if (enabled) state = isOver ? State.Hover : State.Normal;
	}

	protected virtual void OnPress(bool isPressed) {
		if (enabled) state = isPressed ? State.Pressed : UICamera.hoveredObject == gameObject ? State.Hover : State.Normal;
	}
}

// A button: its onClick delegates run on OnClick.
public class UIButton : UIButtonColor {
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick() {
		if (enabled) EventDelegate.Execute(onClick);
	}
}

public class UIPlaySound : MonoBehaviour {
	public AudioClip audioClip;
	public float volume = 1f;
	public float pitch = 1f;

	public void Play() { NGUITools.PlaySound(audioClip, volume, pitch); }
}

// Turns a key (EngineHost.PressKey) into a click on its object, or selects the object.
public class UIKeyBinding : MonoBehaviour {
	public enum Action { PressAndClick, Select }

	public KeyCode keyCode = KeyCode.None;
	public Action action = Action.PressAndClick;

	void Update() {
		if (keyCode == KeyCode.None || !Input.GetKeyDown(keyCode)) return;
		if (action == Action.PressAndClick) UICamera.KeyClick(gameObject);
		else UICamera.selectedObject = gameObject;
	}
}

// Keyboard selection: the arrow keys (OnKey from UICamera) move the selection to the neighbour set for that direction.
public class UIKeyNavigation : MonoBehaviour {
	public GameObject onUp, onDown, onLeft, onRight, onClick;
	public bool startsSelected;

	protected virtual void OnEnable() {
		if (startsSelected && UICamera.selectedObject == null) UICamera.selectedObject = gameObject;
	}

	protected virtual void OnKey(KeyCode key) {
		GameObject next = key == KeyCode.UpArrow ? onUp : key == KeyCode.DownArrow ? onDown
			: key == KeyCode.LeftArrow ? onLeft : key == KeyCode.RightArrow ? onRight : null;
		if (next != null && next.activeInHierarchy) UICamera.selectedObject = next;
	}

	protected virtual void OnClick() {
		if (onClick != null && onClick.activeInHierarchy) UICamera.selectedObject = onClick;
	}
}

// A 0..1 value; a change runs onChange with current set to this bar.
public class UIProgressBar : MonoBehaviour {
	public static UIProgressBar current;

	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] float mValue = 1f;

	public float value {
		get { return mValue; }
		set {
			float v = Mathf.Clamp01(value);
			if (v == mValue) return;
			mValue = v;
			UIProgressBar before = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = before;
		}
	}
}

// A progress bar the finger drags: a drag along x moves the value by delta over the width of the slider's collider.
public class UISlider : UIProgressBar {
	public float sliderValue { get { return value; } set { this.value = value; } }

	void OnDrag(Vector2 delta) {
		Collider c = collider;
		float width = c != null ? c.bounds.size.x : 0f;
		if (width > 0f) value += delta.x / width;
	}
}

// A choice among items; setting value (the item chosen) runs onChange with current set to this list.
public class UIPopupList : MonoBehaviour {
	public static UIPopupList current;

	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] string mSelectedItem;

	public string value {
		get { return mSelectedItem; }
		set {
			if (value == mSelectedItem) return;
			mSelectedItem = value;
			UIPopupList before = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = before;
		}
	}
}

// A camera that UIDragCamera drags; nothing in the game drives it here.
public class UIDraggableCamera : MonoBehaviour {
}
