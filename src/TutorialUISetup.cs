/*
 * Step handler that places five units on their wheel slots by sending SetUnitOnWheel to each slot
 * with its unit. It then clears NeedsToWait at once, so this step needs no user input.
 */
using UnityEngine;

public class TutorialUISetup : MonoBehaviour {

    [SerializeField] Transform goblinFighter;
    [SerializeField] Transform goblinFighterSlot;
    [SerializeField] Transform goblinMage;
    [SerializeField] Transform goblinMageSlot;
    [SerializeField] Transform gobinRanger;
    [SerializeField] Transform goblinRangerSlot;
    [SerializeField] Transform skeletonFighter;
    [SerializeField] Transform skeletonFighterSlot;
    [SerializeField] Transform skeletonArcher;
    [SerializeField] Transform skeletonArcherSlot;

    GameObject button;

    void OnHandleUserInput(TutorialStep step) {

        drop(goblinFighter, goblinFighterSlot);
        drop(goblinMage, goblinMageSlot);
        drop(gobinRanger, goblinRangerSlot);
        drop(skeletonFighter, skeletonFighterSlot);
        drop(skeletonArcher, skeletonArcherSlot);

        TutorialManager.Instance.NeedsToWait = false;
    }

    void drop(Transform unit, Transform slot) {
        
        // Unassigned slots are skipped; a null unit is still sent to its slot.
        if (slot != null) {
            slot.SendMessage("SetUnitOnWheel", unit);
        }
    }
}
