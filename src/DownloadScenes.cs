using UnityEngine;

/// <summary>
/// Holds a version number and builds a bundle URL by formatting the bundle name into a format
/// string.
/// </summary>
public static class DownloadScenes
{
    public static int version = 20;

    public static string GetURL(string bundleName)
    {
        string format = string.Empty;
        return string.Format(format, bundleName);
    }

    private static string ReplaceSpaces(string bundleName)
    {
        return bundleName.Replace(" ", "%20");
    }
}
