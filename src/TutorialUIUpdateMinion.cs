using UnityEngine;

public class TutorialUIUpdateMinion : MonoBehaviour {
	
	[SerializeField] string unitName;
	[SerializeField] UIMenuDongle dongle;
	[SerializeField] GameObject positionOne;
	
	void OnHandleUserInput(TutorialStep step) {

        // add back in collider for UIMenuDongle before clicking minion
        TutorialObjectSelector.Instance.canFireMinionSelected = true;

        // listen for new minions
        ObjectSelector.MinionTapped += onMinionTapped;

        // enable MinionBase colliders
        Object[] minions = FindObjectsOfType(typeof(MinionBase));
        
        foreach (Object o in minions) {
            
            if (o.name.StartsWith(unitName)) {
                ((MinionBase)o).collider.enabled = true;
            }
        }
	}
	
	/// <summary>
	/// The wheel is reset before selection is switched off and the handler removed, so exactly one
	/// tap advances the step.
	/// </summary>
	void onMinionTapped(GameObject minion, Vector2 screenPos) {

        // set center wheel to base/known state before selecting
        Collider c1 = positionOne.GetComponentInChildren<Collider>();
        dongle.SendMessage("FireEvent", c1.gameObject);

        // disable selection
        TutorialObjectSelector.Instance.canFireMinionSelected = false;

		// next step
		TutorialManager.Instance.NeedsToWait = false;

		// stop listening
		ObjectSelector.MinionTapped -= onMinionTapped;
	}

	void OnDestroy() {
		ObjectSelector.MinionTapped -= onMinionTapped;
	}
}
