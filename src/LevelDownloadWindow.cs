/*
 * Keeps this singleton's GameObject across scene loads when persistent is set.
 */
using UnityEngine;

public class LevelDownloadWindow : SingletonMonoBehaviour<LevelDownloadWindow>
{
	public bool persistent;
			
	void AwakeSingleton()
	{		
		if( persistent ) DontDestroyOnLoad( gameObject );
	}
}
