/*
 * Begins a Profiler sample named LoadingDungeon whenever EnterDungeonClick is broadcast, and
 * unsubscribes when destroyed.
 */
using UnityEngine;

public class ProfileDungeonLoad : MonoBehaviour
{
	void Start ()
    {
        Messenger.AddListener("EnterDungeonClick", EnterDungeonClick);
	}

	void OnDestroy ()
	{
        Messenger.RemoveListener("EnterDungeonClick", EnterDungeonClick);
	}

    void EnterDungeonClick()
    {
        Profiler.BeginSample("LoadingDungeon");
    }
}
