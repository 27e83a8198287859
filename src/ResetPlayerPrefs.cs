/*
 * On double click, deletes all stored preferences, saves the empty store and logs a warning.
 */
using UnityEngine;

public class ResetPlayerPrefs : MonoBehaviour 
{
    void OnDoubleClick()
    {
        AISPlayerPrefs.DeleteAll();
        AISPlayerPrefs.Save();
        Debug.LogWarning("*** Deleted all PlayerPrefs");
    }
}
