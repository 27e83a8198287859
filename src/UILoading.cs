/*
 * Loads a level asynchronously and shows the load progress in a child slider each frame until
 * loading is done. The level name comes from the inspector, or from the game manager when a
 * "GlobalManager" object exists. Any name starting with "level ", in any letter case, loads
 * "Selection" instead.
 */
using System;
using System.Collections;
using UnityEngine;

public class UILoading : MonoBehaviour {
	[SerializeField] private string levelName;
	[SerializeField] private UISlider progressBar;
    [SerializeField] private bool checkToShowAds;

	void Start () {
		var globalManager = GameObject.FindGameObjectWithTag("GlobalManager");

		if(globalManager != null) {
			levelName = GameManager.Instance.LevelName;
        }
        // For example, "Level 3" lowercases to "level 3", matches, and becomes "Selection".
        if (levelName.ToLower().StartsWith("level "))
        {
            levelName = "Selection";
        }
        // The child slider found here replaces any slider set in the inspector.
        progressBar = GetComponentInChildren<UISlider>();
		StartCoroutine(AsyncLoad());
	}

	private IEnumerator AsyncLoad() {
		AsyncOperation async = Application.LoadLevelAsync(levelName);
		while(!async.isDone) {
			progressBar.sliderValue = async.progress;
			yield return null;
		}
	}
}
