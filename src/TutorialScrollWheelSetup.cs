/*
 * Step handler that, when updateDescription is set, appends a tap-here prompt to the description
 * label. After delayEnable seconds it makes the description button clickable, and the click clears
 * NeedsToWait and unsubscribes. With updateDescription off, it clears NeedsToWait after the delay
 * alone.
 */
using UnityEngine;
using System.Collections;

public class TutorialScrollWheelSetup : MonoBehaviour {

    [SerializeField] UIMenuDongle dongle;
    [SerializeField] GameObject selectionButton;
    [SerializeField] GameObject positionOne;
    [SerializeField] bool updateDescription = true;
    [SerializeField] float delayEnable = 0.5f;

    GameObject button;

    void OnHandleUserInput(TutorialStep step) {

        // update description
        if (updateDescription) {

            // Kept in a field for Wait and OnClick; it stays unset when updateDescription is off,
            // and that path never uses it.
            button = GameObject.FindGameObjectWithTag("DescriptionButton");

            UILabel descriptionLabel = button.GetComponentInChildren<UILabel>();
            descriptionLabel.text += ".\n[999999]Tap here to continue";
        }

        // wait for description to cue up
        StartCoroutine(Wait());
    }

    IEnumerator Wait() {

        yield return new WaitForSeconds(delayEnable);

        if (updateDescription) {

            // allow tapping of button
            UIEventListener.Get(button).onClick += OnClick;
            button.collider.enabled = true;
        }
        else {

            // proceed with tutorial (original process) ...
            TutorialManager.Instance.NeedsToWait = false;
        }
    }

    void OnClick(GameObject go) {

        TutorialManager.Instance.NeedsToWait = false;

        UIEventListener.Get(button).onClick -= OnClick;
    }

}
