using System.Collections;
using UnityEngine;

/// <summary>
/// Creates one persistent audio object that plays full music at start and forwards volume messages
/// to AudioController. While a level runs, it loops short snippets with random gaps. A game-start
/// message begins the snippet loop. The won/loss message clears playSnippets and fades the current
/// snippet.
/// </summary>
public class AudioManager : MonoBehaviour
{
    private static AudioManager _instance;

    private AudioObject currentSnippet;
    private bool playSnippets;

    private readonly string CategoryMusic = "Music";
    private readonly string CategoryEffects = "Sound Effects";
    
    // name of the sound files to play
    private readonly string PlaySnippets = "Snippets";
    private readonly string PlayMusic = "Full music";


    /// <summary>
    /// Later calls do nothing once the instance exists. That keeps a single manager and a single
    /// set of listeners.
    /// </summary>
    public static void CreateInstance()
	{
		if (_instance == null)
		{
			var go = new GameObject("_AudioManager");
	        _instance = go.AddComponent<AudioManager>();
			DontDestroyOnLoad(go);
		}
    }

    void OnEnable()
    {
        Messenger<float>.AddListener("OnMasterVolumeChange", OnMasterVolumeChange);
        Messenger<float>.AddListener("OnMusicVolumeChange", OnMusicVolumeChange);
        Messenger<float>.AddListener("OnEffectsVolumeChange", OnEffectsVolumeChange);

        Messenger.AddListener("OnGameStart", onGameStart);
        Messenger.AddListener("WonLossMessageFinished", OnLevelFinished);
    }

    void OnDisable()
    {
        Messenger<float>.RemoveListener("OnMasterVolumeChange", OnMasterVolumeChange);
        Messenger<float>.RemoveListener("OnMusicVolumeChange", OnMusicVolumeChange);
        Messenger<float>.RemoveListener("OnEffectsVolumeChange", OnEffectsVolumeChange);

        Messenger.RemoveListener("OnGameStart", onGameStart);
        Messenger.RemoveListener("WonLossMessageFinished", OnLevelFinished);
    }

    void Start()
    {
        AudioController.PlayMusic(PlayMusic);
    }

    /// <summary>
    /// Each game start stops a previous loop that may still be waiting, then launches a new one.
    /// </summary>
    void onGameStart()
    {
        playSnippets = true;
        StopAllCoroutines();
        StartCoroutine(ChangeOver());
    }

    void OnLevelFinished()
    {
        playSnippets = false;
        if (currentSnippet)
        {
            currentSnippet.FadeOut(0.5f);
        }
    }

    /// <summary>
    /// The loop checks playSnippets only between snippets, so a stop takes effect after the current
    /// wait ends. The wait can last up to 15 seconds.
    /// </summary>
    IEnumerator ChangeOver()
    {
        while (playSnippets)
        {
            currentSnippet = AudioController.Play(PlaySnippets);
            // Playback is polled once a second. A null result from Play skips straight to the gap.
            while (currentSnippet != null && currentSnippet.IsPlaying())
            {
                yield return new WaitForSeconds(1f);
            }

            currentSnippet = null;
            
            // The gap before the next snippet is a random 3 to 15 seconds.
            yield return new WaitForSeconds(Random.Range(3f, 15f));
        }
    }

    void OnMasterVolumeChange(float percent)
    {
        AudioController.SetGlobalVolume(percent);
    }

    void OnMusicVolumeChange(float percent)
    {
        AudioController.SetCategoryVolume(CategoryMusic, percent);
    }

    void OnEffectsVolumeChange(float percent)
    {
        AudioController.SetCategoryVolume(CategoryEffects, percent);
    }
}
