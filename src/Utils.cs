using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Utils
{
    private static GameLevelsMetaData metaData = null;

    public static int ToInt32(object val)
    {
        return System.Convert.ToInt32(val);
    }

    public static int ToInt(object val)
    {
        return System.Convert.ToInt32(val);
    }

    public static float ToFloat(object val)
    {
        // Converts through double, so large or precise values lose precision when narrowed to
        // float.
        return (float)System.Convert.ToDouble(val);
    }

    /// <summary>
    /// Returns the layer mask used by the AI to check for the line of sight betweem it and the player.
    /// </summary>
    /// <remarks>
    /// At the moment, this is simply the world geometry.
    /// </remarks>
    public static LayerMask getLineOfSightLayerMask()
    {
        // Initial version, only collide with the world
        return 1 << LayerMask.NameToLayer("Wall");
    }

    // http://answers.unity3d.com/questions/598353/how-to-get-a-list-of-all-root-objects-that-are-in.html
    public static void BroadcastAll(GameObject caller, string msg, object param)
    {
        List<Transform> stuff = new List<Transform>();

        // FindObjectsOfType returns only active objects, so inactive roots and their children
        // never get the message.
        Transform[] allTransforms = Object.FindObjectsOfType(typeof(Transform)) as Transform[];

        foreach (Transform child in allTransforms)
        {
            // Only roots are kept because BroadcastMessage already walks each root's whole
            // hierarchy; adding children too would deliver the message more than once.
            if (child.parent == null && !stuff.Contains(child))
            {
                stuff.Add(child);
            }
        }

        foreach (Transform child in stuff)
        {
            // DontRequireReceiver lets objects without a matching method be skipped instead of
            // logging an error.
            child.BroadcastMessage(msg, param, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Broadcasts a simple all signal with an null parameter. Note that this method only handles root objects.
    /// </summary>
    /// <param name="caller">The caller of this method.</param>
    /// <param name="msg">The alert message type.</param>
    public static void BroadcastAll(GameObject caller, string msg)
    {
        BroadcastAll(caller, msg, null);
    }

    // quick and simple helper function
    public static GameLevelsMetaData ReadGameLevelDataFromAsset()
    {
        // Loads the asset only on the first call; if Resources.Load finds nothing, it stays null
        // and loading is retried on the next call.
        if(metaData == null)
        {
            metaData = Resources.Load<GameLevelsMetaData>("GameLevelsMetaData");
        }
        return metaData;
    }
}
