/*
 * On click, removes the five storage dictionary keys that DumpPlayerPrefs reports, plus NewsId,
 * then logs a warning.
 */
using UnityEngine;

public class StorageReset : MonoBehaviour {


	void OnClick() {

		AISPlayerPrefs.DeleteKey("default");
		AISPlayerPrefs.DeleteKey("box1");
		AISPlayerPrefs.DeleteKey("box2");
		AISPlayerPrefs.DeleteKey("box3");
		AISPlayerPrefs.DeleteKey("box4");
		AISPlayerPrefs.DeleteKey("NewsId");
		
		Debug.LogWarning("Deleted storages and NewsId");
	}
}
