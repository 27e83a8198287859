using UnityEngine;
using System.Collections;

/// <summary>
/// Loads the tutorial dungeon on top of the current scene and shows progress on the slider.
/// </summary>
public class LoadTutorialDungeon : MonoBehaviour
{
    [SerializeField]
    private UISlider progressBar;

    void Awake()
    {
        StartCoroutine(LoadLevel());
    }

    IEnumerator LoadLevel()
    {
        string levelName = "Tutorial Dungeon";
        AsyncOperation async = Application.LoadLevelAdditiveAsync(levelName);

        while( !async.isDone )
        {
            // Unity reports progress up to 0.9 while loading, so the bar may not show full before
            // isDone.
            progressBar.sliderValue = async.progress;
            yield return null;
        }

    }
	
}
