/*
 * Runs a step-by-step tutorial. On Start it adds the TutorialStep components found under this
 * object to the serialized list and sorts them by name. It then disables every collider except the
 * option buttons and starts a coroutine loop. Each frame the loop idles while NeedsToWait is true;
 * otherwise it shows the next step's pointer and description, tweens the pointer, enables the
 * step's active colliders and sets NeedsToWait again. After the pointer tween ends, the
 * description text is updated after a delay and the step's HandleUserInput hands control to its
 * handler. Past the last step it broadcasts OnTutorialFinished, restores input and destroys
 * itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class TutorialManager : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake, so the last manager to wake is the one that step handlers reach when they
	/// clear NeedsToWait.
	/// </summary>
	public static TutorialManager Instance { get; private set; }

	/// <summary>
	/// Index into the sorted list where the loop begins; earlier steps are skipped, so 3 starts at
	/// the fourth step.
	/// </summary>
	[SerializeField] private int startAtStep;
	[SerializeField] private List<TutorialStep> steps;
    [SerializeField] private GameObject description;
    [SerializeField] private GameObject pointer;
    [SerializeField] Collider endGameButton;
    [SerializeField] private List<Collider> optionButtons;

    private TweenPosition pointerPositionTween;
    private TweenRotation pointerRotationTween;
    private UIWidget[] descriptionWidgets;
    private UILabel descriptionLabel;

	private int tutorialStep;
	private TutorialStep currentStep;
	private bool finished;
	private CameraController cameraController;
	private UISprite pointerSprite;

    /// <summary>
    /// Gate for TutorialLoop: while true no step advances. The loop sets it before each step, and
    /// only a step handler clearing it lets the next step run.
    /// </summary>
    public bool NeedsToWait { get; set; }

	void Awake() {

		Instance = this;
		NeedsToWait = false;
	}

	void Start() {

		pointerPositionTween = pointer.GetComponent<TweenPosition>();
        // Routing tween events here is what delivers the "PointerFinished" callback set in
        // MovePointer.
        pointerPositionTween.eventReceiver = gameObject;

        pointerRotationTween = pointer.GetComponent<TweenRotation>();
		pointerRotationTween.eventReceiver = gameObject;

		descriptionWidgets = description.GetComponentsInChildren<UIWidget>();

		descriptionLabel = description.GetComponentInChildren<UILabel>();

		pointerSprite = pointer.GetComponentInChildren<UISprite>();  

		// get tutorial steps, keeping any that TutorialAddSteps handed in before this Start
		steps.AddRange(GetComponentsInChildren<TutorialStep>());
		// Serialized and gathered steps are sorted together, so run order follows GameObject names
		// rather than hierarchy order.
		IComparer<TutorialStep> nameSorter = new NameSorter();
		steps.Sort(nameSorter);

		// don't allow anything that we haven't selected
		ClearColliders();

		// run script
		tutorialStep = startAtStep;

		StartCoroutine(TutorialLoop());

	}

	void OnEnable() {

		// Showing the options window raises this message; its colliders are re-enabled because
		// ClearColliders may have turned them off.
		Messenger.AddListener("OnDisplayOptions",EnableOptionsWindowColliders);
	}

	void OnDisable() {

		Messenger.RemoveListener("OnDisplayOptions",EnableOptionsWindowColliders);
	}

	void EnableOptionsWindowColliders() {

		GameObject optionsWindowGo = GameObject.FindGameObjectWithTag("OptionsWindow");
		
		if (optionsWindowGo != null) {

			Collider[] colliders = optionsWindowGo.GetComponentsInChildren<UnityEngine.Collider>();

			foreach (Collider c  in colliders) {

				c.enabled = true;
			}
		}
	}

	public void ClearColliders() {

		// Turns off every collider found, then turns the registered option buttons back on, so
		// they stay clickable through every step; destroyed entries are skipped by the null check.
		Collider[] colliders = FindObjectsOfType(typeof(Collider)) as Collider[];

		foreach (Collider c in colliders) {
			c.enabled = false;
		}

        // make sure option buttons are clickable
        foreach (Collider c in optionButtons) {

            if (c != null) {
                c.enabled = true;
            }
        }
	}

	public void EnableColliders() {

		// A destroyed collider compares equal to null in Unity and is skipped; endGameButton is
		// the one collider left off.
		Collider[] colliders = FindObjectsOfType(typeof(Collider)) as Collider[];
		
		foreach (Collider c in colliders) {
			
            if (c == null) {
                continue;
            }

			// leave the end game button disabled
			if (c == endGameButton) {
				continue;
			}

			c.enabled = true;
		}
	}

	/// <summary>
	/// Locks the camera for a step: IsDraggingUnit on, panning and pinch zoom off. Handlers such as
	/// TutorialUIPan and TutorialUIZoom reopen one of these through step.cameraController.
	/// </summary>
	void ResetCameraControl() {

		// Until RegisterCameraController is called the camera is left untouched.
		if (cameraController == null) {
			return;
		}

		cameraController.IsDraggingUnit = true;
		cameraController.allowPanning = false;
		cameraController.allowPinchZoom = false;
	}

	void EnableCameraControl() {

		if (cameraController == null) {
			return;
		}

		cameraController.IsDraggingUnit = false;
		cameraController.allowPanning = true;
		cameraController.allowPinchZoom = true;
	}

	public void RegisterCameraController(CameraController cc) {

		cameraController = cc;
	}

    public void RegisterOptionsButton(Collider button) {

        optionButtons.Add(button);
    }

    /// <summary>
    /// Steps added before Start are sorted with the rest; steps added later are appended unsorted
    /// after the existing ones.
    /// </summary>
    public void AddSteps(List<TutorialStep> newSteps) {

        steps.AddRange(newSteps);
    }

    public void RegisterEndGameButton(Collider button) {

        endGameButton = button;
    }

	IEnumerator TutorialLoop() {
        
		string eventCategory = "tutorial:gameplay:";
		// Analytics events are "begin", then the two-digit step index (step 7 sends
		// "tutorial:gameplay:07"), then "finished".
		GA.API.Design.NewEvent(eventCategory + "begin", 1.0f);

		while (!finished) {

			// Yielding first means one frame always passes between steps, and the first step never
			// runs in the same frame as Start.
			yield return null;

			if (NeedsToWait) {

				continue;
			}

			// Reached once the index passes the last step, including when the list is empty or
			// startAtStep is past its end.
			if (steps.Count <= tutorialStep) {

				GA.API.Design.NewEvent(eventCategory + "finished", 1.0f);
				NeedsToWait = true;
				FinishTutorial();

			} else {

				currentStep = steps[tutorialStep];
				
				// don't allow clicking on more than 1 of next step
				NeedsToWait = true;

				GA.API.Design.NewEvent(eventCategory + tutorialStep.ToString("D2"), 1.0f);

				// activate tutorial description, pointer, colllider(s)
				ProcessStep();
				
				// The index moves on as soon as the step is shown; the next step waits for the
				// handler to clear NeedsToWait.
				tutorialStep++;
			}
		}
	}

	void FinishTutorial() {

		// Broadcast before input is restored so listeners such as TutorialObjectSelector reopen
		// their own gates.
		Messenger.Broadcast("OnTutorialFinished");

		// Stops the loop; Destroy takes effect at the end of the frame.
		finished = true;

		EnableColliders();

		EnableCameraControl();
		
		GameObject.Destroy(gameObject);
	}

	/// <summary>
	/// Everything is locked first so nothing from the previous step stays enabled; the step's own
	/// colliders are enabled last.
	/// </summary>
	void ProcessStep() {

		ClearColliders();
		ResetCameraControl();

		SetCameraController();

		HideShowPointer();
		
		HideShowDescription();

		MovePointer();
		
		// this is the move to next step trigger
		ActivateColliders();
	}

	void SetCameraController() {

		// Handlers read the controller from the step, so it is copied on before HandleUserInput
		// runs.
		currentStep.cameraController = cameraController;
	}

	void MovePointer() {

		// static tween stores original values by gameobject which messed up rest of tutorial
		pointerPositionTween.from = pointerPositionTween.to;
		// Starting from the previous target makes the pointer travel on from where the last step
		// left it.
		pointerPositionTween.to = currentStep.pointerPosition;
		pointerPositionTween.duration = currentStep.pointerTime;
		pointerPositionTween.callWhenFinished = "PointerFinished";

		pointerRotationTween.from = pointerRotationTween.to;
		pointerRotationTween.to = currentStep.pointerRotation;
		pointerRotationTween.duration = currentStep.pointerTime;

		// Rewinding before Play(true) makes both tweens run forward from their new from values
		// with the same duration.
		pointerPositionTween.ResetToBeginning();
		pointerRotationTween.ResetToBeginning();

		pointerPositionTween.Play(true);
		pointerRotationTween.Play(true);
	}

	void HideShowPointer() {

		pointerSprite.enabled = !currentStep.hidePointer;
	}

	/// <summary>
	/// Called by the position tween through callWhenFinished.
	/// </summary>
	void PointerFinished() {
		
		StartCoroutine(UpdateDescription());
	}

	IEnumerator UpdateDescription() {

		// Waits descriptionTime seconds after the pointer arrives, then shows the text and calls
		// HandleUserInput. Without a handler clearing NeedsToWait, the loop never advances.
		yield return new WaitForSeconds(currentStep.descriptionTime);
		
		descriptionLabel.text = currentStep.description;
        description.transform.localPosition = currentStep.descriptionPosition;

		// allow user to proceed if needed
		currentStep.HandleUserInput();
	}

	void HideShowDescription() {

		for (int i = 0; i < descriptionWidgets.Length; i++) {
			// One flag shows or hides every widget under the description, the label included.
			descriptionWidgets[i].enabled = !currentStep.hideDescription;
		}
	}

	void ActivateColliders() {

		foreach (GameObject go in currentStep.actives) {

			// Active objects without a Collider are ignored.
			Collider c = go.GetComponent<Collider>();

			if (c != null) {
				c.enabled = true;
			}
		}

	}

}

public class NameSorter : IComparer<TutorialStep> {

	public int Compare(TutorialStep ts1, TutorialStep ts2) {

		// Compares GameObject names without regard to case, so "step2" and "Step2" compare as
		// equal.
		return new CaseInsensitiveComparer().Compare(ts1.name, ts2.name);
	}
}
