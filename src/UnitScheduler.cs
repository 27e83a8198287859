/*
 * Batches A* graph penalty changes and throttles repaths. addPenalty and clearPenalty only queue
 * requests. The loop coroutine, started on game start, applies the queues each frame through
 * updatePenalty and sets repathNeeded. The repath coroutine checks that flag every half second and
 * raises RepathEvent once for all changes since the last check. register keeps a list of distinct
 * units.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Pathfinding;
using UnityEngine;

public class UnitScheduler : MonoBehaviour {

	public float penaltyBoundsFactor;

	public List<AIMeleeCombat> units;
	private List<PenaltyInfo> penaltiesAdd;
	private List<PenaltyInfo> penaltiesClear;

  public bool repathNeeded; 

	public static UnitScheduler Instance { get; private set; }
	public static event Action RepathEvent;
	public void register(AIMeleeCombat unit) {
	  // A unit registered twice is kept once.
	  if (units.Contains(unit)) {
		  return;
		}
	  units.Add (unit);
	}

	void Awake() {
	  Instance = this;
		units = new List<AIMeleeCombat>();
		penaltiesAdd = new List<PenaltyInfo>();
		penaltiesClear = new List<PenaltyInfo>();
	}

	void OnEnable () {
		TimeHandler.OnGameStart += OnGameStart;
	}

	void OnDisable () {
		TimeHandler.OnGameStart -= OnGameStart;
	}

	void OnGameStart() {
    StartCoroutine(loop());
    StartCoroutine (repath());
	}
	IEnumerator loop () {

		while (true) {

			bool flipRepathFlag = false;
			// Clears run before adds in the same frame; both call updatePenalty, and a clear adds
			// no penalty.
			for (int i = 0; i < penaltiesClear.Count; i++) {
				PenaltyInfo penaltyInfo = penaltiesClear[i];
				updatePenalty(penaltyInfo, false);
				flipRepathFlag = true;
			}
			
			for (int i = 0; i < penaltiesAdd.Count; i++) {
				PenaltyInfo penaltyInfo = penaltiesAdd[i];
				updatePenalty(penaltyInfo, true);
				flipRepathFlag = true;
			}

			penaltiesAdd.Clear();
			penaltiesClear.Clear();


			// update all units next frame
			if (flipRepathFlag) {
		    // The flag is only set here and cleared by repath, so many frames of changes collapse
		    // into one RepathEvent.
		    repathNeeded = true;
      }
			yield return null;
		}
	}

	IEnumerator repath() {
	  while (true) {
		  if (repathNeeded) {
		    if (RepathEvent != null) {
  	      RepathEvent();
		    }
		    repathNeeded = false;
		  }
		  // WaitForSeconds runs on scaled time, so no repath fires while Time.timeScale is 0 and
		  // checks come sooner at higher game speeds.
		  yield return new WaitForSeconds(0.5f);
		}
	}

	public void clearPenalty(PenaltyInfo penalty) {
		penaltiesClear.Add(penalty);
	}

	public void addPenalty(PenaltyInfo penalty) {
		penaltiesAdd.Add(penalty);
	}

	private void updatePenalty(PenaltyInfo info, bool add) {
		// The penalty covers an axis-aligned cube of side penaltyBoundsFactor centred on
		// info.center; a factor of 4 gives a 4 by 4 by 4 box.
		Vector3 size = Vector3.one * penaltyBoundsFactor;
		Bounds b = new Bounds(info.center, size);
    GraphUpdateObject guo = new GraphUpdateObject(b);
    // The update resets the area's penalty before adding, so a clear adds nothing.
    guo.addPenalty = add ? info.amount : 0;
		AstarPath.active.UpdateGraphs(guo);
	}
}

/// <summary>
/// Queued by reference through addPenalty and clearPenalty. amount is the penalty applied to graph
/// nodes inside the box around center.
/// </summary>
public class PenaltyInfo {
	public int amount;
	public Vector3 center;
	public bool isActive;
}
