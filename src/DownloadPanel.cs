/*
 * On the "OnDisplayDownload" message, moves the panel to the origin and fades its alpha from 0 to
 * 1 while scaling it from 0.9 to full size. Hide plays the reverse animation. Update runs this as
 * a small state machine, and the panel goes back to startingPosition once it has fully faded out.
 */
using UnityEngine;

public class DownloadPanel : MonoBehaviour {
	private enum FadeState { None, FadeOut, FadeIn }
	[SerializeField] private float duration;
	[SerializeField] private Vector3 startingPosition;
	private UIPanel panel;
	private FadeState fadeState = FadeState.None;
	
	private void Awake() {
		panel = GetComponent<UIPanel>();
	}
	
	private void Start() {
		transform.localPosition = startingPosition;
	}

	private void OnEnable() {
		Messenger.AddListener("OnDisplayDownload", Display);
	}
	
	private void OnDisable() {
		Messenger.RemoveListener("OnDisplayDownload", Display);	
	}

	public void Display() {
		panel.alpha = 0;
		ResetPosition(Vector3.zero);
		fadeState = FadeState.FadeIn;
	}
	
	public void Hide() {
		fadeState = FadeState.FadeOut;
	}
	
	private void ResetPosition(Vector3 pos) {
		transform.localPosition = pos;
	}
	
	private void Update() {
		if (fadeState == FadeState.None) {
			return;	
		}
		
		if (fadeState == FadeState.FadeOut) {
			FadeOut();
		}
		
		if (fadeState == FadeState.FadeIn) {
			FadeIn();
		}
	}
	
	private void FadeOut() {
		// At 6 per second a full fade takes about a sixth of a second. Scale follows alpha, so an
		// alpha of 0.5 gives a scale of 0.95.
		panel.alpha = Mathf.Clamp01 (panel.alpha - RealTime.deltaTime * 6f);
		panel.transform.localScale = Vector3.Lerp(Vector3.one * 0.9f, Vector3.one, panel.alpha );
		
		if ( panel.alpha <= 0 ) {
			fadeState = FadeState.None;
			// Moves the panel back to startingPosition only after the fade-out completes.
			ResetPosition(startingPosition);
		}			
	}
	
	private void FadeIn() {		
		panel.alpha = Mathf.Clamp01 (panel.alpha + RealTime.deltaTime * 6f);
		panel.transform.localScale = Vector3.Lerp(Vector3.one * 0.9f, Vector3.one, panel.alpha );
		
		if ( panel.alpha >= 1) {
			fadeState = FadeState.None;
		}
	}
}
