using UnityEngine;

public class TutorialUIPlaceMinion : MonoBehaviour {

    [SerializeField] UIMenuDongle dongle;
    [SerializeField] GameObject positionOne;
    [SerializeField] bool showingRuneWheel = true;

    void OnHandleUserInput(TutorialStep step) {

		// add back in collider for UIMenuDongle before clicking ground
		TutorialObjectSelector.Instance.canFireGroundSelected = true;

		// Reacts to the next ground tap only. It turns ground selection back off and unsubscribes,
		// so a second tap does nothing.
		ObjectSelector.GroundTapped += onGroundTapped;
	}

	void onGroundTapped(GameObject ground, Vector2 screenPos) {

        // The wheel is reset only when this step shows it.
        if (showingRuneWheel) {

            // set center wheel to base/known state before allowing a new selection
            Collider c = positionOne.GetComponentInChildren<Collider>();

            dongle.SendMessage("FireEvent", c.gameObject);
        }

		// going back to no wheel for rune placement step
		TutorialObjectSelector.Instance.canFireGroundSelected = false;

		// next step
		TutorialManager.Instance.NeedsToWait = false;

		ObjectSelector.GroundTapped -= onGroundTapped;
	}
}
