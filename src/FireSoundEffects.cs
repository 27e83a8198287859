/*
 * On click, sends the target a melee, ranged or death message, chosen by the inspector setting,
 * and passes the target's own AICombat component as the argument.
 */
using UnityEngine;

public class FireSoundEffects : MonoBehaviour
{
	public enum SoundType { MELEE, RANGE, DIE }
	
	[SerializeField]
	private GameObject target;
	[SerializeField]
	private SoundType sound;

	void Start() {
	}

	void OnClick() {
		string msg;
		if(sound == SoundType.MELEE) msg = "OnMeleeAttack";
		else if(sound == SoundType.RANGE) msg = "OnRangeAttack";
		else msg = "OnKilled";

		AICombat ai = target.GetComponent<AICombat>();
		target.SendMessage(msg, ai);
	}
}
