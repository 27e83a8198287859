using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Include diagonal navigation and fire off events on change
/// </summary>
public class AISKeyNavigation : UIKeyNavigation {
	public static GameObject selected;
	
	[HideInInspector]
	public List<EventDelegate> onChange = new List<EventDelegate>();

	protected override void OnKey(KeyCode key) {
		base.OnKey(key);
		FireOnChangeEvent();
	}

	protected override void OnClick ()
	{
		FireOnChangeEvent();
	}

	void FireOnChangeEvent() {
		// Selected is only set while the onChange handlers run, so read it inside a handler.
		selected = UICamera.selectedObject;
		EventDelegate.Execute(onChange);
		selected = null;
	}
}
