/*
 * Base for dial items that act on a selected minion. OnMinionSelected stores the minion, its
 * MinionBase and its config, then runs AssignMinionSpecificSettings, which by default calls Reset.
 */
using UnityEngine;

public class UIExistingMenuDialItem : UIMenuDialItem {
	protected GameObject _minion;
	protected MinionBase _minionBase;

	public GameObject Minion { get { return _minion; } }
	
	private void OnMinionSelected(GameObject minion) { 
		_minion = minion;
		_minionBase = _minion.GetComponent<MinionBase>();
		// Config is set before AssignMinionSpecificSettings runs, so subclasses see the new
		// minion's config.
		Config = _minionBase.MinionConfig;
		AssignMinionSpecificSettings();
	}

	protected virtual void AssignMinionSpecificSettings() {
		Reset();
	}

	protected override void fireMessage() {
		SendMessageUpwards(clickMessage, this);
	}
}
