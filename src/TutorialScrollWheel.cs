/*
 * Step handler for picking a wheel item. On OnHandleUserInput it enables the dial's colliders,
 * resets the wheel to positionOne and watches the dongle's sprite changes. While the wheel rests
 * on an item whose parent is named targetName, the selection button is clickable and the
 * description reads newDescription. Any other item disables the button and restores the saved
 * text. A click unsubscribes both handlers and lets the tutorial advance.
 */
using UnityEngine;

public class TutorialScrollWheel : MonoBehaviour {

	[SerializeField] string targetName;
	[SerializeField] GameObject menuDial;
	[SerializeField] GameObject selectionButton;
    [SerializeField] UIMenuDongle dongle;
    [SerializeField] string newDescription;
    [SerializeField] bool startWithSelectionEnabled;
    [SerializeField] GameObject positionOne;

    private UILabel descriptionLabel;
    private string oldDescription;

	void OnHandleUserInput(TutorialStep step) {
		
		Collider[] children = menuDial.GetComponentsInChildren<Collider>();

		foreach (Collider c in children) {
			c.enabled = true;
		}

        // save to swap with target description
        GameObject go = GameObject.FindGameObjectWithTag("DescriptionButton");
        descriptionLabel = go.GetComponentInChildren<UILabel>();
        // Saves the text that TutorialManager wrote for this step just before HandleUserInput, so
        // it can be restored when the wheel leaves the target.
        oldDescription = descriptionLabel.text;

        UIEventListener.Get(selectionButton).onClick += OnClick;

        if (startWithSelectionEnabled) {
            // When this is off, the button stays unclickable until the wheel reaches the target.
            selectionButton.collider.enabled = true;
        }

        // set center wheel to base/known state
        Collider c1 = positionOne.GetComponentInChildren<Collider>();
        dongle.SendMessage("FireEvent", c1.gameObject);

        // listen for wheel movement
        dongle.NewSpriteEvent += OnMenuNewSprite;
    }

    void OnClick(GameObject go) {
        
        dongle.NewSpriteEvent -= OnMenuNewSprite;

        UIEventListener.Get(selectionButton).onClick -= OnClick;

        TutorialManager.Instance.NeedsToWait = false;
    }

    void OnMenuNewSprite(GameObject go) {

        if (go.transform.parent.name == targetName) {

            // selection button needs to wait for rotation
            selectionButton.collider.enabled = true;

            descriptionLabel.text = newDescription;
        }
        else {
            selectionButton.collider.enabled = false;

            descriptionLabel.text = oldDescription;
        }
    }
}
