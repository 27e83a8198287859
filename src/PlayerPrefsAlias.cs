/*
 * Stores nothing: SetInt only logs, and GetInt logs and returns 1234 for any key.
 */
using UnityEngine;

public class PlayerPrefsAlias
{
    public static void SetInt(string key, int val)
    {
        Debug.LogWarning("Called SetInt with " + key + " , " + val);
    }

    public static int GetInt(string key)
    {
        Debug.LogWarning("Called GetInt with " + key);
        return 1234;
    }
}
