using UnityEngine;

public class InitializeSingletons : MonoBehaviour {
    [SerializeField]
	GameObject audioController;
	[SerializeField]
	GameObject optionUIWindow;
	void Awake() {
		// Can't load these from AB, must be in the main scene so singleton will work correctly
		// Soo this could not have been in ANY AB, keep versions in main scene!
		if (!SingletonMonoBehaviour<OptionWindow>.DoesInstanceExist()) {
			SingletonMonoBehaviour<OptionWindow>.SetSingletonAutoCreate(optionUIWindow);
			SingletonMonoBehaviour<OptionWindow>.ActivateSingletonInstance();
		}
		// These two are created on every Awake, so CreateInstance is expected to tolerate repeat
		// calls.
		SocialManager.CreateInstance();
		Audio.CreateInstance();

        if (!SingletonMonoBehaviour<AudioController>.DoesInstanceExist()) {
			SingletonMonoBehaviour<AudioController>.SetSingletonAutoCreate(audioController);
			SingletonMonoBehaviour<AudioController>.ActivateSingletonInstance();
		}
		
		// Required for AudioManager that is controlled by Messages
		AudioManager.CreateInstance();
	}

}
