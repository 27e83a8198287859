// Stand-in for the UIWindow window manager over NGUI panels (working replacement, not the library).
// One window (a UIPanel) is current; Show pushes the current one on a history stack and GoBack pops it.
// Showing fades the panel's alpha to 1 after activating its GameObject; hiding fades it to 0 and then
// deactivates the GameObject (TweenAlpha on unscaled time, so it works while the game is paused).
// Destroyed panels (a scene load) drop out of the stack by themselves.
using System.Collections.Generic;
using UnityEngine;

public static class UIWindow {
	const float fadeTime = 0.25f;

	static UIPanel mActive;
	static List<UIPanel> mHistory = new List<UIPanel>();
	// Windows registered with Add: base windows that GoBack does not close.
	static List<UIPanel> mBase = new List<UIPanel>();

	public static UIPanel current { get { return mActive != null ? mActive : null; } }

	// The current window is shown and done fading in.
	public static bool isOpen {
		get {
			UIPanel p = current;
			if (p == null || !p.gameObject.activeInHierarchy) return false;
			TweenAlpha tw = p.GetComponent<TweenAlpha>();
			return tw == null || !tw.enabled;
		}
	}

	// Registers a base window; with no current window it becomes the current one and is shown.
	public static void Add(UIPanel panel) {
		Prune();
		if (panel == null) return;
		if (!mBase.Contains(panel)) mBase.Add(panel);
		if (mActive == null) {
			mActive = panel;
			Open(panel);
		}
	}

	// Hides the current window (pushing it) and shows panel. Showing a window that is on the stack goes back to it.
	public static void Show(UIPanel panel) {
		Prune();
		if (panel == null) return;
		if (panel == mActive) {
			Open(panel);
			return;
		}
		int i = mHistory.IndexOf(panel);
		if (i >= 0) mHistory.RemoveRange(i, mHistory.Count - i);
		else if (mActive != null) mHistory.Add(mActive);
		if (mActive != null) Hide(mActive);
		mActive = panel;
		Open(panel);
	}

	// Hides the current window and shows the one before it (true). With nothing behind: a base window stays,
	// any other window is closed, and the result is false.
	public static bool GoBack() {
		Prune();
		if (mHistory.Count == 0) {
			if (mActive != null && !mBase.Contains(mActive)) Close();
			return false;
		}
		UIPanel prev = mHistory[mHistory.Count - 1];
		mHistory.RemoveAt(mHistory.Count - 1);
		if (mActive != null) Hide(mActive);
		mActive = prev;
		Open(prev);
		return true;
	}

	// Hides the current window and forgets the history: no window is current afterwards.
	public static void Close() {
		Prune();
		if (mActive != null) Hide(mActive);
		mActive = null;
		mHistory.Clear();
	}

	static void Prune() {
		mHistory.RemoveAll(p => p == null);
		mBase.RemoveAll(p => p == null);
		if (mActive == null) mActive = null;
	}

	static void Open(UIPanel panel) {
		NGUITools.SetActive(panel.gameObject, true);
		TweenAlpha.Begin(panel.gameObject, fadeTime, 1f).ignoreTimeScale = true;
	}

	// Once faded out, a window that is still hidden is deactivated (the delegate removes itself).
	static void Hide(UIPanel panel) {
		if (!panel.gameObject.activeInHierarchy) {
			NGUITools.SetActive(panel.gameObject, false);
			return;
		}
		TweenAlpha tw = TweenAlpha.Begin(panel.gameObject, fadeTime, 0f);
		tw.ignoreTimeScale = true;
		EventDelegate end = null;
		end = new EventDelegate(delegate {
			tw.onFinished.Remove(end);
			if (panel != null && panel != current && panel.alpha <= 0f) NGUITools.SetActive(panel.gameObject, false);
		});
		tw.onFinished.Add(end);
	}
}
