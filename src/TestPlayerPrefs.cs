/*
 * Sets and saves a string under MyKey through AISPlayerPrefs in Awake, then reads it back in Start
 * and logs it.
 */
using UnityEngine;

public class TestPlayerPrefs : MonoBehaviour
{
    void Awake()
    {
        AISPlayerPrefs.SetString("MyKey", "Some value here");
        AISPlayerPrefs.Save();
    }
    void Start()
    {
        Debug.LogWarning("***** MyKey is " + AISPlayerPrefs.GetString("MyKey", "Couldn't find MyKey"));
    }
}
