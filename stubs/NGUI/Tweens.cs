// Stand-in for NGUI 3's tweens (UITweener, TweenPosition/Scale/Rotation/Alpha/Color) and RealTime (not the library).
using System.Collections.Generic;
using UnityEngine;

// Unscaled time: keeps running while Time.timeScale is 0 (the game pauses that way).
public static class RealTime {
	public static float deltaTime { get { return EngineHost.FrameTime; } }
}

// Moves a factor 0..1 over duration (after delay) each frame, forward or backward, and samples the value.
public abstract class UITweener : MonoBehaviour {
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut }
	public enum Style { Once, Loop, PingPong }

	// The tween whose finished delegates are running.
	public static UITweener current;

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public bool ignoreTimeScale = true;
	public float delay = 0f;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	// Unity-era callback: eventReceiver.SendMessage(callWhenFinished, this) at the end.
	public GameObject eventReceiver;
	public string callWhenFinished;

	bool mStarted;
	float mWait;
	float mFactor;
	bool mForward = true;

	public float tweenFactor { get { return mFactor; } set { mFactor = Mathf.Clamp01(value); } }

	protected virtual void Start() { Step(0f); }

	void Update() { Step(ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime); }

	void Step(float delta) {
		if (!mStarted) { mStarted = true; mWait = delay; }
		if (mWait > 0f) {
			mWait -= delta;
			if (mWait > 0f) return;
			delta = -mWait;
			mWait = 0f;
		}
		if (duration <= 0f) mFactor = mForward ? 1f : 0f;
		else mFactor += delta / duration * (mForward ? 1f : -1f);

		if (style == Style.Loop) {
			if (mFactor > 1f || mFactor < 0f) mFactor -= Mathf.Floor(mFactor);
		} else if (style == Style.PingPong) {
			if (mFactor > 1f) { mFactor = Mathf.Clamp01(2f - mFactor); mForward = false; }
			else if (mFactor < 0f) { mFactor = Mathf.Clamp01(-mFactor); mForward = true; }
		}

		if (style == Style.Once && (mForward ? mFactor >= 1f : mFactor <= 0f)) {
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);
			enabled = false;
			UITweener before = current;
			current = this;
			EventDelegate.Execute(onFinished);
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
				eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
			current = before;
		} else {
			Sample(mFactor, false);
		}
	}

	void Sample(float factor, bool isFinished) {
		float f = factor;
		if (method == Method.EaseIn) f = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - f));
		else if (method == Method.EaseOut) f = Mathf.Sin(0.5f * Mathf.PI * f);
		else if (method == Method.EaseInOut) f = f - Mathf.Sin(2f * Mathf.PI * f) / (2f * Mathf.PI);
		OnUpdate(f, isFinished);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	// Plays from where the tween stands; one that already stands at the end finishes at once.
	public void Play(bool forward) {
		mForward = forward;
		enabled = true;
		Step(0f);
	}

	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }

	public void Toggle() {
		mForward = !(mFactor > 0f);
		enabled = true;
	}

	public void ResetToBeginning() {
		mStarted = false;
		mFactor = mForward ? 0f : 1f;
		Sample(mFactor, false);
	}

	public void SetOnFinished(EventDelegate del) { EventDelegate.Set(onFinished, del); }
	public void AddOnFinished(EventDelegate.Callback del) { EventDelegate.Add(onFinished, del); }
	public void RemoveOnFinished(EventDelegate del) { onFinished.Remove(del); }

	// Gets or adds the tween on the object and sets it to play forward from the start, once.
	public static T Begin<T>(GameObject go, float duration) where T : UITweener {
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.mStarted = false;
		comp.mFactor = 0f;
		comp.mForward = true;
		comp.duration = duration;
		comp.style = Style.Once;
		comp.eventReceiver = null;
		comp.callWhenFinished = null;
		comp.enabled = true;
		return comp;
	}

	// A zero duration tween lands on its end value at once, without finishing callbacks.
	protected void EndNowIfInstant() {
		if (duration > 0f) return;
		Sample(1f, true);
		enabled = false;
	}
}

public class TweenPosition : UITweener {
	public Vector3 from, to;
	protected override void OnUpdate(float f, bool isFinished) { transform.localPosition = from * (1f - f) + to * f; }
}

public class TweenScale : UITweener {
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void OnUpdate(float f, bool isFinished) { transform.localScale = from * (1f - f) + to * f; }
}

public class TweenRotation : UITweener {
	public Vector3 from, to;
	protected override void OnUpdate(float f, bool isFinished) {
		transform.localRotation = Quaternion.Slerp(Quaternion.Euler(from), Quaternion.Euler(to), f);
	}
}

// Fades the UIPanel or UIWidget (UIRect) of its object.
public class TweenAlpha : UITweener {
	public float from = 1f, to = 1f;
	float mAlpha = 1f;

	public float value {
		get { UIRect r = GetComponent<UIRect>(); return r != null ? r.alpha : mAlpha; }
		set { UIRect r = GetComponent<UIRect>(); if (r != null) r.alpha = value; else mAlpha = value; }
	}

	protected override void OnUpdate(float f, bool isFinished) { value = Mathf.Lerp(from, to, f); }

	public static TweenAlpha Begin(GameObject go, float duration, float alpha) {
		TweenAlpha comp = UITweener.Begin<TweenAlpha>(go, duration);
		comp.from = comp.value;
		comp.to = alpha;
		comp.EndNowIfInstant();
		return comp;
	}
}

// Tints the UIWidget of its object.
public class TweenColor : UITweener {
	public Color from = Color.white, to = Color.white;
	Color mColor = Color.white;

	public Color value {
		get { UIWidget w = GetComponent<UIWidget>(); return w != null ? w.color : mColor; }
		set { UIWidget w = GetComponent<UIWidget>(); if (w != null) w.color = value; else mColor = value; }
	}

	protected override void OnUpdate(float f, bool isFinished) { value = Color.Lerp(from, to, f); }

	public static TweenColor Begin(GameObject go, float duration, Color color) {
		TweenColor comp = UITweener.Begin<TweenColor>(go, duration);
		comp.from = comp.value;
		comp.to = color;
		comp.EndNowIfInstant();
		return comp;
	}
}
