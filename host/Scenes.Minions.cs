// Placing and managing minions in the dungeon: the tap selector on the camera, the popup dials (new unit;
// existing minion: heal, upgrade, delete, move), MinionSpawner with its teleport marker, BuffSpawner, the valid-block
// highlight, and the dial's pictures and teleport effect of the minion configs.
using System;
using PathologicalGames;
using UnityEngine;

public static partial class Scenes {
	// The existing-minion dial's items, clockwise from the top (the dongle sits over the top slot).
	static readonly string[] MinionMenuItems = { "Heal", "Upgrade", "Delete", "Move" };

	static partial void AddDungeonUI(Transform ui) {
		GameObject.FindWithTag("CameraController").GetComponentInChildren<Camera>().gameObject.AddComponent<ObjectSelector>();

		if (Minion(MinionNames[0]).teleportPrefab == null) {
			Transform teleport = EngineHost.Prefab("Teleport").AddComponent<ParticleSystem>().transform;
			foreach (string name in MinionNames) {
				MinionConfig c = Minion(name);
				c.spritePrefab = DialIcon(name);
				c.teleportPrefab = teleport;
				c.teleportYOffset = 1f;
			}
		}

		GameObject marker = Object("Teleport Marker");
		marker.SetActive(false);
		Object("MinionSpawner").AddComponent<MinionSpawner>().Set("teleportMarker", marker.transform);
		Object("BuffSpawner").AddComponent<BuffSpawner>();
		MeshRenderer floor = Object("Valid Block").AddComponent<MeshRenderer>();
		floor.sharedMaterial = new Material(Shader.Find("Floor"));
		floor.gameObject.AddComponent<UIDungeonDisplayValidBlock>().Set("highlightMat", new Material(Shader.Find("Highlight")));

		Object("wheelSprites", ui).AddComponent<SpawnPool>().poolName = "wheelSprites";
		// Kept away from the level's colliders, so the dongles' triggers meet only their dials.
		GameObject popup = Object("Popup Menu", ui, "UserPopupMenu");
		popup.layer = ui.gameObject.layer;
		popup.transform.localPosition = new Vector3(0f, 1000f, 0f);
		UIPopupMenu menu = popup.AddComponent<UIPopupMenu>();

		Transform dial = PopupDial("New Unit Menu", popup.transform, -300f, 8);
		menu.newUnitMenu = dial.parent.gameObject;
		dial.gameObject.AddComponent<UINewUnitMenuDial>();
		for (int i = 0; i < 8; i++) {
			GameObject slot = dial.GetChild(i).gameObject;
			slot.tag = "Slot";
			slot.AddComponent<UIMenuDialItem>();
			slot.AddComponent<UIMenuDialMinionSprite>();
		}

		dial = PopupDial("Existing Minion Menu", popup.transform, 300f, 4);
		menu.existingMinionMenu = dial.parent.gameObject;
		Type[] kinds = { typeof(UIDialItemHeal), typeof(UIDialItemUpgrade), typeof(UIDialItemDelete), typeof(UIDialItemMove) };
		GameObject[] items = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			items[i] = dial.GetChild(i).gameObject;
			items[i].name = MinionMenuItems[i];
			((UIMenuDialItem)items[i].AddComponent(kinds[i])).clickMessage = i == 3 ? "OnMinionMoveSelected" : "OnExistingUnit";
			items[i].AddComponent<UIMenuDialSprite>().sprite = DialIcon(MinionMenuItems[i]);
		}
		dial.gameObject.AddComponent<UIExistingUnitMenuDial>().Set("items", items);
	}

	static Transform DialIcon(string name) {
		return EngineHost.Prefab(name + " Icon").AddComponent<UISprite>().transform;
	}

	static GameObject DialWidget(string name, Transform parent, Vector3 position, float size) {
		GameObject go = Object(name, parent);
		go.layer = parent.gameObject.layer;
		go.transform.localPosition = position;
		if (size > 0f) go.AddComponent<BoxCollider>().size = new Vector3(size, size, 1f);
		return go;
	}

	// A popup panel: a dial of n slots on a circle (each slot's collider on a child, as the dongle finds the item on
	// the hit's parent), the four drag quarters that turn it, the dongle over the top slot, the selection button with
	// its cost labels, and a ring that turns in and out. Returns the dial; its first n children are the slots.
	static Transform PopupDial(string name, Transform popup, float x, int n) {
		GameObject panel = DialWidget(name, popup, new Vector3(x, 0f, 0f), 0f);
		panel.AddComponent<UIPanel>();
		panel.AddComponent<UIPositionPopup>().Set("popup", panel);
		Transform dial = DialWidget("Dial", panel.transform, Vector3.zero, 0f).transform;
		for (int i = 0; i < n; i++) {
			float a = i * 2f * Mathf.PI / n;
			GameObject slot = DialWidget("Slot " + i, dial, new Vector3(Mathf.Sin(a), Mathf.Cos(a), 0f) * 100f, 0f);
			DialWidget("Collider", slot.transform, Vector3.zero, 40f);
			slot.AddComponent<UIChangeColorTint>();
		}

		UIRotatingMenu rotating = panel.AddComponent<UIRotatingMenu>();
		rotating.target = dial;
		rotating.slices = n;
		string[] quarters = { "Top Right", "Bottom Right", "Bottom Left", "Top Left" };
		Collider[] q = new Collider[4];
		for (int i = 0; i < 4; i++) {
			GameObject area = DialWidget(quarters[i], panel.transform, new Vector3(i < 2 ? 75f : -75f, i == 0 || i == 3 ? 75f : -75f, 0f), 150f);
			area.tag = "DragArea";
			q[i] = area.collider;
		}
		rotating.topRight = q[0];
		rotating.bottomRight = q[1];
		rotating.bottomLeft = q[2];
		rotating.topLeft = q[3];

		GameObject dongle = DialWidget("Dongle", panel.transform, new Vector3(0f, 100f, 0f), 10f);
		dongle.collider.isTrigger = true;
		dongle.AddComponent<Rigidbody>().isKinematic = true;
		UIMenuDongle dongleScript = dongle.AddComponent<UIMenuDongle>();

		GameObject select = DialWidget("Selection", panel.transform, Vector3.zero, 60f);
		select.AddComponent<UIChangeColorTint>();
		rotating.selectionButton = select.AddComponent<UISelectionButton>();
		UIMenuLabels labels = select.AddComponent<UIMenuLabels>();
		labels.manaLabel = DialWidget("Mana", select.transform, new Vector3(0f, -15f, 0f), 0f).AddComponent<UILabel>();
		labels.goldLabel = DialWidget("Gold", select.transform, new Vector3(0f, 15f, 0f), 0f).AddComponent<UILabel>();
		select.AddComponent<UISpriteChange>().Set("dongle", dongleScript);

		GameObject ring = DialWidget("Ring", panel.transform, Vector3.zero, 0f);
		ring.AddComponent<UISprite>();
		TweenScale fold = ring.AddComponent<TweenScale>();
		fold.to = Vector3.zero;
		fold.duration = 0.2f;
		ring.AddComponent<UIRotatePopup>().Set("popup", panel);
		return dial;
	}

	// The device's finger on an open dial (menu under "Popup Menu"): a drag on its top-right quarter turns it by the
	// given angle, clockwise slots coming under the dongle (45 degrees a slot).
	public static void TurnDial(string menu, float degrees) {
		GameObject quarter = GameObject.Find("Popup Menu").transform.Find(menu + "/Top Right").gameObject;
		UICamera.Press(quarter, true);
		UICamera.Drag(quarter, new Vector2(0f, degrees * 2f));
		UICamera.Press(quarter, false);
		EngineHost.RunFrames(2);
	}
}
