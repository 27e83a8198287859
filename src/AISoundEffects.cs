/*
 * Plays configured sounds: one for a range launch, and for each melee begin or attack the melee
 * sound twice. The second play comes after meleeDelay plus up to one random second, so 0.75 to
 * 1.75 seconds.
 */
using UnityEngine;
using System.Collections;

public class AISoundEffects : MonoBehaviour
{
	[SerializeField] string melee;
	[SerializeField] string range;
	[SerializeField] string die;
	[SerializeField] float meleeDelay = 0.75f;

	void OnRangeLaunch(AICombat target)
	{
		AudioController.Play(range);
	}

	void OnMeleeAttack(AICombat target)
	{
		StartCoroutine(PlayMelee());
	}

	void OnMeleeBegin(AICombat target)
	{
		StartCoroutine(PlayMelee());
	}

	IEnumerator PlayMelee()
	{
		AudioController.Play(melee);
		yield return new WaitForSeconds(meleeDelay + Random.Range(0, 1.0f));
		AudioController.Play(melee);
	}	
	
}
