/*
 * Creates, on first call only, one persistent "_Audio" object carrying an AudioListener and an
 * AudioSource.
 */
using UnityEngine;

public class Audio : MonoBehaviour
{
    private static Audio _instance;

    public static void CreateInstance()
    {
		if (_instance == null)
		{
			var go = new GameObject("_Audio");
	        _instance = go.AddComponent<Audio>();
			go.AddComponent<AudioListener>();
			go.AddComponent<AudioSource>();
			DontDestroyOnLoad(go);
        }
    }
}
