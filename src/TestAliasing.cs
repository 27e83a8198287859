/*
 * Writes MyKey through PlayerPrefsAlias in Awake and logs what GetInt returns in Start.
 */
using UnityEngine;

public class TestAliasing : MonoBehaviour
{
    void Awake()
    {
        PlayerPrefsAlias.SetInt("MyKey", 10);
    }

    void Start()
    {
        Debug.LogWarning("**** " + PlayerPrefsAlias.GetInt("MyKey"));
    }
}
