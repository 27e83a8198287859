/*
 * Writes a text report of stored preferences into a StringBuilder. It covers named integer
 * settings, per-level values and gold for levels 1 to 40, whether each storage dictionary exists
 * and how many entries it holds, and the purchase count for every level lookup type except none.
 * Integers that are missing show as defaultInt, -999, so absent keys stand apart from real zeros.
 * Subclasses call DumpAll, or a single section, and choose where the text goes.
 */
using UnityEngine;
using System;
using System.Text;
using System.Linq;

public class DumpPlayerPrefs : MonoBehaviour 
{
    /// <summary>
    /// Returned by GetInt for absent keys.
    /// </summary>
    protected int defaultInt = -999;
    
    protected string[] ints = new string[] { "NewsId", "firstrun", "times_run", 
        "MasterVolume", "MusicVolume", "EffectsVolume"};

    protected string[] dicts = new string[] { "default", "box1", "box2", "box3", "box4" };
    
    protected void DumpAll(StringBuilder sb)
    {
        sb.AppendLine("PlayerPrefs dump:");

        DumpInts(sb);
        DumpDicts(sb);
        DumpPurchases(sb);
    }

    protected void DumpInts(StringBuilder sb)
    {
        foreach (var key in ints)
        {
            sb.AppendFormat("{0}: {1}", key, AISPlayerPrefs.GetInt(key, defaultInt));
            sb.AppendLine();
        }

        // Runs i from 1 to 40 inclusive. For example, i = 3 reads the keys "Level 3" and "Level
        // 3-Gold".
        for (int i = 1;i < 41; i++)
        {            
            string key = "Level " + i;
            sb.AppendFormat("{0}: {1}", key, AISPlayerPrefs.GetInt(key, defaultInt));
            sb.AppendFormat("     gold : {0}", AISPlayerPrefs.GetInt(key + "-Gold", defaultInt));

            sb.AppendLine();
        }
    }

    protected void DumpDicts(StringBuilder sb)
    {
        foreach (string key in dicts)
        {
            // Checking HasKey first means a dictionary that was never stored is reported, not
            // loaded.
            if (AISPlayerPrefs.HasKey(key))
            {
                var list = AISPlayerPrefs.GetDictionary(key);
                sb.AppendFormat("{0}: count: {1}", key, list.Count);                
            }
            else
            {                
                sb.AppendFormat("{0}: not stored", key);
            }

            sb.AppendLine();            
        }
    }

    protected void DumpPurchases(StringBuilder sb)
    {
        foreach (LevelLookupTypes type in Enum.GetValues(typeof(LevelLookupTypes)))
        {
            // The none value gets no line in the report.
            if (type == LevelLookupTypes.none) { continue; }

            var storeId = LevelLookup.GetStoreIdForCode(type);
            sb.AppendFormat("{0} has now been purchased {1} times.", 
                storeId.ToString(), 
                Unibiller.GetPurchaseCount((string)storeId));
            sb.AppendLine();
        }
    }
}
