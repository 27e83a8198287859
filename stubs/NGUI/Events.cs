// Stand-in for NGUI 3's EventDelegate and UIEventListener (small working replacement, not the library).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Wraps a callback, or a component and method name, as an EventDelegate that lists of them run in
/// turn; UIEventListener forwards object messages to delegates. Unlike NGUI's EventDelegate, this
/// one has no parameters and no one-shot flag, so a target method must take no arguments and
/// running a list never removes a delegate from it.
/// </summary>
[Serializable]
public class EventDelegate {
	public delegate void Callback();

	Callback mCallback;
	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;

	public EventDelegate(Callback call) { mCallback = call; }

	// The serialized form of a scene: a method (private ones too) without arguments on a component.
	public EventDelegate(MonoBehaviour target, string methodName) { mTarget = target; mMethodName = methodName; }

	public bool Execute() {
		if (mCallback != null) { mCallback(); return true; }
		if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return false;
		MethodInfo m = null;
		for (Type t = mTarget.GetType(); m == null && t != null; t = t.BaseType)
			m = t.GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
		if (m == null) return false;
		m.Invoke(mTarget, null);
		return true;
	}

	public override bool Equals(object obj) {
		if (obj is Callback) return mCallback != null && mCallback.Equals(obj);
		EventDelegate d = obj as EventDelegate;
		if (d == null) return false;
		if (mCallback != null) return mCallback.Equals(d.mCallback);
		return d.mCallback == null && (object)mTarget == (object)d.mTarget && mMethodName == d.mMethodName;
	}

	public override int GetHashCode() { return mCallback != null ? mCallback.GetHashCode() : (mMethodName ?? "").GetHashCode(); }

	// Runs every delegate of the list; a delegate removed by an earlier one in the same pass is skipped.
	public static void Execute(List<EventDelegate> list) {
		if (list == null || list.Count == 0) return;
		EventDelegate[] copy = list.ToArray();
		for (int i = 0; i < copy.Length; ++i)
			if (copy[i] != null && list.Contains(copy[i])) copy[i].Execute();
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback) {
		if (list == null) return null;
		foreach (EventDelegate d in list) if (d.Equals(callback)) return d;
		EventDelegate ed = new EventDelegate(callback);
		list.Add(ed);
		return ed;
	}

	public static void Add(List<EventDelegate> list, EventDelegate ev) {
		if (list == null || ev == null || list.Contains(ev)) return;
		list.Add(ev);
	}

	public static void Set(List<EventDelegate> list, EventDelegate ev) {
		if (list == null) return;
		list.Clear();
		if (ev != null) list.Add(ev);
	}

	public static void Set(List<EventDelegate> list, Callback callback) {
		Set(list, callback != null ? new EventDelegate(callback) : null);
	}
}

// Turns the NGUI messages that UICamera sends to its object into delegates.
public class UIEventListener : MonoBehaviour {
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);
	public delegate void ObjectDelegate(GameObject go, GameObject obj);

	public VoidDelegate onClick, onDoubleClick;
	public BoolDelegate onHover, onPress, onSelect;
	public VectorDelegate onDrag;
	public ObjectDelegate onDrop;

	void OnClick() { if (onClick != null) onClick(gameObject); }
	void OnDoubleClick() { if (onDoubleClick != null) onDoubleClick(gameObject); }
	void OnHover(bool isOver) { if (onHover != null) onHover(gameObject, isOver); }
	void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
	void OnSelect(bool selected) { if (onSelect != null) onSelect(gameObject, selected); }
	void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }
	void OnDrop(GameObject go) { if (onDrop != null) onDrop(gameObject, go); }

	public static UIEventListener Get(GameObject go) {
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}
