/*
 * Adds combat settings to BaseConfig: speeds, attack values, hitpoints and movement speeds as
 * arrays, single melee and range radii, animation names and a missile delay.
 */
using UnityEngine;

public class FighterConfig : BaseConfig 
{
	public float[] meleeSpeed;
	public float[] rangeSpeed;
	public int[] meleeAttack;
	public int[] rangeAttack;
	public int[] hitpoints;
	public float meleeRadius;
	public float rangeRadius;
	public float[] speed;
	public string idleAnim;
	public string meleeAttackAnim;
	public string rangeAttackAnim;
	public string runAnim;
	public string walkAnim;
	public string dieAnim;
	public float missileDelay;

	protected override void Awake()
	{
		// Calling base keeps BaseConfig's reset of isMinion.
		base.Awake();
	}
}
