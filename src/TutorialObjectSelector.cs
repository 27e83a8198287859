/*
 * Extends ObjectSelector so that taps and selections reach the base class only while the matching
 * flag is set. Step handlers open one kind of input at a time this way. The flags are public and
 * set from outside; all four turn on when OnTutorialFinished is broadcast. Instance is assigned
 * before base Awake runs.
 */
using UnityEngine;

public class TutorialObjectSelector : ObjectSelector {

	public static TutorialObjectSelector Instance { get; private set; }

	public bool canFireSingleTap;
	public bool canFireGroundSelected;
	public bool canFireMinionSelected;
	public bool canFireInvalidSelected;

	protected override void Awake() {

		Instance = this;

		base.Awake();

		Messenger.AddListener("OnTutorialFinished",OnTutorialFinished);
	}

	protected override void OnDestroy() {

		base.OnDestroy();

		// Removal mirrors the subscription made in Awake.
		Messenger.RemoveListener("OnTutorialFinished",OnTutorialFinished);
	}

	protected override  void OnSingleTap(int fingerIndex, Vector2 fingerPos) {

		if (canFireSingleTap) {
			base.OnSingleTap(fingerIndex, fingerPos);
		}
	}

	protected override void FireOnGroundSelected(GameObject go, Vector2 pos) {

		if (canFireGroundSelected) {
			base.FireOnGroundSelected(go, pos);
		}
	}

	protected override  void FireOnMinionSelected(GameObject go, Vector2 pos) {
		
		if (canFireMinionSelected) {
			base.FireOnMinionSelected(go, pos);
		}
	}

	protected override void FireOnInvalidSelected(GameObject go, Vector2 pos) {
		
		if (canFireInvalidSelected) {
			base.FireOnInvalidSelected(go, pos);
		}
	}

    /// <summary>
    /// Once the tutorial ends nothing gates input any more, so every kind of selection reaches the
    /// base class.
    /// </summary>
    private void OnTutorialFinished() {

        canFireSingleTap = true;
        canFireGroundSelected = true;
        canFireMinionSelected = true;
        canFireInvalidSelected = true;
    }
}
