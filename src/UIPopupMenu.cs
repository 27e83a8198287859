/*
 * Drives the tap popup menus. A minion tap opens the existing-minion menu, a ground tap opens the
 * new-unit menu at the touched world point, and any other tap hides the open menu. Menus appear
 * and disappear only through ShowPopup and HidePopup broadcasts, alongside the teleport marker.
 * Selection state lasts across taps: the selected FighterBase stays hooked to its KilledEvent
 * until cleared, and a chosen move turns the next ground tap into a move order.
 */
using UnityEngine;

public class UIPopupMenu : MonoBehaviour {

	private bool isActive;
	private GameObject activeMenu;
	public GameObject newUnitMenu;
	public GameObject existingMinionMenu;

	private Vector3 _touchedPosition;
	
	private float _lastHiddenTime;
	
	private bool minionMoveSelected;
	private GameObject minionSelected;
	
	private FighterBase fighterBase;

	void OnEnable() {
		ObjectSelector.MinionTapped += onMinionTapped;
		ObjectSelector.GroundTapped += onGroundTapped;
		ObjectSelector.InvalidTapped += onOtherTapped;
		ObjectSelector.ItemTapped += onItemTapped;
		Messenger.AddListener("OnSingleTap", OnSingleTap);
	}
	
	void OnDisable() {
		ObjectSelector.MinionTapped -= onMinionTapped;
		ObjectSelector.GroundTapped -= onGroundTapped;
		ObjectSelector.InvalidTapped -= onOtherTapped;
		ObjectSelector.ItemTapped -= onItemTapped;
		Messenger.RemoveListener("OnSingleTap", OnSingleTap);
	}
	
	/// <summary>
	/// True for a tap less than 0.25 s after the last hide; hidden at 10.0 s, a tap at 10.1 s is
	/// dropped.
	/// </summary>
	bool checkForFalseClick() {
		return Time.time - _lastHiddenTime < 0.25f;
	}
	
	void hideMenu() {
		if (!isActive) {
			return;
		}
		isActive = false;
		if (activeMenu) {
			Messenger<GameObject>.Broadcast("HidePopup", activeMenu);
		}
		// Skipped while a move is pending, so the marker stays up until the ground tap that orders
		// the move hides it.
		if (!minionMoveSelected) {
			Messenger.Broadcast("HideTeleport");
		}
		
		_lastHiddenTime = Time.time;
	}
	
	void OnSingleTap()
	{
		// Treated like a tap on nothing, so it drops any hooked minion and hides the menu.
		onOtherTapped(null, Vector2.zero);
	}
	
	void onOtherTapped(GameObject other, Vector2 screenPos) {
		if (fighterBase != null) {
			clearMinion();
		}
		hideMenu();
	}
	
	void onItemTapped (GameObject other, Vector2 screenPos) {
	}
	
	void onMinionTapped (GameObject minion, Vector2 screenPos) {
		// if it's already active, we just need to hide it
		if (isActive) {
		    onOtherTapped(minion, screenPos);
			return;
		}

		if (checkForFalseClick()) {
			return;
		}

		// Drops any minion selection or pending move left from before, unhooking its kill event.
		if (fighterBase != null) {
			clearMinion();
		}

		// The result is used unchecked, so a tapped minion must carry a FighterBase.
		fighterBase = minion.GetComponent<FighterBase>();
		// If the selected minion dies, OnKilled clears it and closes the menu; clearMinion removes
		// this hook.
		fighterBase.KilledEvent += OnKilled;
		
		isActive = true;
		
		activeMenu = existingMinionMenu;
		
		calculateTouchedPosition(screenPos);
		showTeleport(minion.transform.position);
		
		Messenger<GameObject>.Broadcast("ShowPopup", activeMenu);
		
		// Sent to the menu and its children, which is how UIMenuDial resets its rotation.
		activeMenu.BroadcastMessage("OnMinionSelected", minion);
	}

	void onGroundTapped(GameObject ground, Vector2 screenPos) {
		// hide any other menus
		// calculate the position touched
		// if menuDial is active, we need to change the active to this position
		// if not active, we need to move the dial's target to this position and activate the dial
		if (isActive) {
			onOtherTapped(ground, screenPos);
			return;
		}
		
		if (checkForFalseClick()) {
			return;
		}
	
		// Computed before the move branch because a pending move uses this point as its target.
		calculateTouchedPosition(screenPos);
		
		if (minionMoveSelected) {
			fireMoveMinion(_touchedPosition);
			Messenger.Broadcast("HideTeleport");
			return;
		}
		
		if (fighterBase != null) {
			clearMinion();
		}
		
		isActive = true;
		activeMenu = newUnitMenu;

		showTeleport(_touchedPosition);
		
		Messenger<GameObject>.Broadcast("ShowPopup", activeMenu);
		
		activeMenu.BroadcastMessage("OnGroundMenuShown", _touchedPosition);
	}
	
	void showTeleport(Vector3 toPosition) {
		Messenger<Vector3>.Broadcast("ShowTeleport", toPosition);
	}
	
	void calculateTouchedPosition(Vector2 screenPos) {
		_touchedPosition = CameraUtils.GetWorldPos(Camera.mainCamera, screenPos);
	}
	
	/// <summary>
	/// Receives the chosen dial item. Minion configs deploy as minions and all others as items,
	/// both at the last touched world point.
	/// </summary>
	void OnNewUnit(UIMenuDialItem unit) {
		BaseConfig config = unit.Config;
		
		if (config.isMinion) {
			Messenger<MenuArgs>.Broadcast("DeployMinion", new MenuArgs(config, _touchedPosition));
		} else {
			Messenger<MenuArgs>.Broadcast("DeployItem", new MenuArgs(config, _touchedPosition));
		}
		
		hideMenu();
	}

	void OnExistingUnit(UIExistingMenuDialItem unit) {
		// Uses the target-object MenuArgs constructor, so the buff args carry the minion and no
		// position.
		Messenger<MenuArgs>.Broadcast("DeployBuff", new MenuArgs(unit.Config, unit.Minion));
		hideMenu();
	}
	
	void OnKilled() {
		clearMinion();
		hideMenu();
	}

	void OnMinionMoveSelected(UIExistingMenuDialItem unit) {
		// Set before hideMenu so the teleport marker stays visible and the next ground tap becomes
		// a move order.
		minionMoveSelected = true;
		minionSelected = unit.Minion;
		Messenger.Broadcast("ShowValidBlock");
		hideMenu();
	}

	void fireMoveMinion(Vector3 worldPos) {
		// check validity, if valid, move call minion to move
		if (checkMovePath(worldPos)) {
			if (minionSelected.active) {
				minionSelected.SendMessage("OnMoveOrdered", worldPos);
			}
			clearMinion();
		} else {
			Debug.Log("No path to target");
		}
	}

	/// <summary>
	/// Resets all selection state. HideValidBlock is sent only if a move was pending, pairing with
	/// the ShowValidBlock sent in OnMinionMoveSelected.
	/// </summary>
	void clearMinion() {
		if (fighterBase != null) {
			fighterBase.KilledEvent -= OnKilled;
		}
		
		fighterBase = null;
	
		minionSelected = null;
		if (minionMoveSelected) {
			Messenger.Broadcast("HideValidBlock");
		}
		minionMoveSelected = false;
	}
	
	bool checkMovePath(Vector3 worldPos) {
		return true;
	}
}
