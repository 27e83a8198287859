/*
 * Runs a unit's combat AI as a coroutine: it waits until the scene manager reports the game
 * started, then each pass tries a melee target, falls back to a range target, and otherwise stops
 * fighting. Death or level end clears continueLoop, which ends the loop at its next check.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AIMainLoop : MonoBehaviour
{
	private FighterBase unitBase;
	private UnitHealth unitHealth;
	private bool gameStarted;
    
	public bool log;
	private float waitDelay = 0.3f;

	private bool continueLoop = true;

    private void Awake()
    {
		unitBase = GetComponent<FighterBase>();
        unitHealth = GetComponent<UnitHealth>();
		unitHealth.KilledEvent += OnKilled;
		Messenger.AddListener("LevelFinished", OnLevelFinished);
	}

	void OnDestroy()
	{
		Messenger.RemoveListener("LevelFinished", OnLevelFinished);
		unitHealth.KilledEvent -= OnKilled;
	}

	public void StartMainLoop()
	{
		// Each call starts another independent loop; a unit back from its pool fights again.
		continueLoop = true;
		StartCoroutine(mainLoop());
    }

	void Log(string msg)
	{
		if (log)
		{
			SendMessage("OnLog", msg, SendMessageOptions.DontRequireReceiver);
		}
	}

	private IEnumerator mainLoop()
	{
		var sceneManager = SceneManager.Instance;
        var aiCombat = GetComponent<AICombat>();

		// gameStarted is a field and is never reset, so a loop restarted later skips this wait.
		while (!gameStarted)
		{
			yield return null;
			this.gameStarted = sceneManager.GameStarted;
		}

		bool hasCooldown = false;
		while(continueLoop && unitHealth.IsAlive)
		{
			Log(name + " :: scanning melee");
            var target = aiCombat.ScanForMeleeTarget();

			Log(name + " :: target is " + target);
			if(target)
			{
				Log(name + " :: melee attacking target");
				aiCombat.MeleeAttack(target);
				hasCooldown = true;
			}
			else
			{
				Log(name + " :: scanning range");
                target = aiCombat.ScanForRangeTarget();

				Log(name + " :: target is " + target);
				if(target)
				{
					Log(name + " :: range attacking target");
					aiCombat.RangeAttack(target);
					hasCooldown = true;
				}
				else
				{
					Log(name + " :: stop fighting");
					aiCombat.StopFighting();
                    hasCooldown = false;
				}
			}

            // A kill or level end raised during an attack clears the flag at once, so the loop
            // exits without waiting.
            if (!continueLoop)
            {
                break;
            }

			if(hasCooldown)
			{
				// The base WaitTime returns 0, giving 5 seconds; a WaitTime of 4 gives 5 - 2 = 3
				// seconds.
				yield return new WaitForSeconds(5f - Mathf.Sqrt(aiCombat.WaitTime()));
			}
			else
			{
				yield return new WaitForSeconds(waitDelay);
			}
		}
	}

	void OnKilled()
	{
		continueLoop = false;
	}

	void OnLevelFinished()
	{
		continueLoop = false;
	}
}
