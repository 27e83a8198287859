/*
 * Step handler that, when updateDescription is set, appends a tap-to-continue prompt to the
 * description label. After delayEnable seconds it makes the description button clickable; the
 * click clears NeedsToWait and unsubscribes. With updateDescription off, the tutorial advances
 * after the delay alone.
 */
using UnityEngine;
using System.Collections;

public class TutorialUIWait : MonoBehaviour {

    GameObject button;

    [SerializeField] bool updateDescription = true;
    [SerializeField] float delayEnable = 0.5f;

    void OnHandleUserInput(TutorialStep step) {

        // update description
        if (updateDescription) {

            button = GameObject.FindGameObjectWithTag("DescriptionButton");

            UILabel descriptionLabel = button.GetComponentInChildren<UILabel>();
            // The label already holds the step's description, written by TutorialManager just
            // before HandleUserInput, so the prompt follows it.
            descriptionLabel.text += ".\n[999999]Tap to continue";
        }

        // wait for description to cue up
        StartCoroutine(Wait());
    }

    IEnumerator Wait() {

        // Waits so the button cannot be tapped until the description is in place.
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
