using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Holds every unit, item and buff config in name-keyed dictionaries, filled from the inspector
/// arrays and optionally from asset bundles.
/// </summary>
public class UnitsManager : MonoBehaviour {
  public static UnitsManager Instance { get; private set; }
  public Dictionary<string, MinionConfig> Minions { get; private set; }
  public Dictionary<string, MobConfig> Mobs { get; private set; }
  public Dictionary<string, ItemConfig> Items { get; private set; }
  public Dictionary<string, BuffConfig> Buffs { get; private set; }
  public bool isInitialized;
  public MinionConfig [] minionConfigs;
  public MobConfig[] mobConfigs;
  public ItemConfig[] itemConfigs;
  public BuffConfig[] buffConfigs;
  public int version = 1;

  void Awake() {
    // Only the first instance fills the registry; later instances keep their arrays unregistered.
    if (Instance != null) {
      return;
    }
    
    Instance = this;

    // These dictionaries keep track of all the different base types (config scripts) that we'll spawn in loops
    Minions = new Dictionary<string, MinionConfig>();
    Mobs = new Dictionary<string, MobConfig>();
    Items = new Dictionary<string, ItemConfig>();
    Buffs = new Dictionary<string, BuffConfig>();             
    LoadBaseUnits();
  }

  // these are all the base configs that we'll have access to in UnitsManager that correspond to game objects that we need to spawn
  // and can customize them per each wave 
  private void LoadBaseUnits() {
    // Dictionary.Add throws on a repeated unitName, so names must be unique within each category.
    foreach (MinionConfig c in minionConfigs) {
      Register(c.unitName, c);
    }
    
    foreach (MobConfig c in mobConfigs) {
      Register(c.unitName, c);
    }
    
    foreach (ItemConfig c in itemConfigs) {
      Register(c.unitName, c);
    } 
    foreach (BuffConfig c in buffConfigs) {
      Register(c.unitName, c);
    }
  }
  
  /// <summary>
  /// Returns a new copy for "minions", "mobs", "items" or "buffs"; any other name gives an empty
  /// dictionary.
  /// </summary>
  public Dictionary<string, BaseConfig> GetBaseConfigsForGroup(string groupName) {

    Dictionary<string, BaseConfig> configs = new Dictionary <string, BaseConfig>();
    switch (groupName) {
    case "minions":  
      foreach (KeyValuePair<string, MinionConfig> c in Minions) {
        configs.Add(c.Key, c.Value); 
      }
      break;
      
    case "mobs":
     foreach (KeyValuePair<string, MobConfig> c in Mobs) {
        configs.Add(c.Key, c.Value);
      }
      break;
      
    case "items":
      foreach (KeyValuePair<string, ItemConfig> c in Items) {
        configs.Add(c.Key, c.Value);
      }
      break;
      
    case "buffs":
      foreach (KeyValuePair<string, BuffConfig> c in Buffs) {
        configs.Add(c.Key, c.Value);
      }
      break;
      
    default:
      break;
    }

    return configs;
  }
  
  public BaseConfig GetBaseConfigForUnit(string groupName, string unitName) {

    Dictionary<string, BaseConfig> configs = GetBaseConfigsForGroup(groupName);
    // Throws KeyNotFoundException if the unit name is not in the group.
    return configs[unitName];
  }

  /// <summary>
  /// Sends a config to its category by runtime type, subclasses included; unknown types are logged
  /// and dropped.
  /// </summary>
  public void Register(string unitName, BaseConfig config) {
    System.Type t = config.GetType();
    if (t == typeof(MinionConfig) || t.IsSubclassOf(typeof(MinionConfig))) {
      Register(unitName, (MinionConfig)config);
    } else if (t == typeof(MobConfig) || t.IsSubclassOf(typeof(MobConfig))) {
      Register(unitName, (MobConfig)config);
    } else if (t == typeof(ItemConfig) || t.IsSubclassOf(typeof(ItemConfig))) {
      Register(unitName, (ItemConfig)config);
    } else if (t == typeof(BuffConfig) || t.IsSubclassOf(typeof(BuffConfig))) {
      Register(unitName, (BuffConfig)config);
    } else {
      Debug.LogError("in Register: Unknown type " + t);
    }
  }

  void Register(string unitName, ItemConfig config) {
     Items.Add(unitName, config); 
  }

  void Register(string unitName, BuffConfig config) {
    Buffs.Add(unitName, config);
  }
  
  void Register(string unitName, MinionConfig config) {
    Minions.Add(unitName, config);
  }
 
  void Register(string unitName, MobConfig config) {
    Mobs.Add(unitName, config);
  }
  
  void LoadDownloaded() {
    string assetPath = Application.streamingAssetsPath;
    List<string> bundleNames = getBaseBundles (assetPath);
    
    if (!assetPath.Contains("://")) {
      assetPath = "file://" + assetPath;
    }
    StartCoroutine(loadBundles(assetPath, bundleNames));
  }
  
  List<string> getBaseBundles(string assetPath) {
    // list all StreamingAsset .asset bundles on disk
    // so we don't have to hard code

    // every bundle contains a config that adds to the dictionary
    // bundles can extend and reconfigure an existing items
    // dictionary keyed by BaseConfig.unitName property
    List<string> bundleNames = new List<string>();
    // get the names of all the .unity3d files that exist for the platform
    DirectoryInfo info = new DirectoryInfo (assetPath);
    // Scans the top folder only, matching the .unity3d extension.
    FileInfo [] fileInfo = info.GetFiles("*.unity3d");
    foreach (FileInfo file in fileInfo) {
      if (bundleNames.Contains(file.Name)) { 
        // we always do a full sweep, so if the unit is already loaded from a downloaded bundle, skip .
        continue;
      }
      bundleNames.Add(file.Name);
    }
    return bundleNames;
  }


  void cleanCache() {
  }

  IEnumerator loadBundles (string assetPath, List<string> bundleNames) {
    cleanCache();
    
    // Load and retrieve the AssetBundle
    foreach (string bundleName in bundleNames) {
      string fullBundleName = string.Format("{0}/{1}", assetPath,  bundleName);
       
      // Cached by URL and version, so raising version forces a fresh load of every bundle.
      WWW download = WWW.LoadFromCacheOrDownload(fullBundleName, version);
      yield return download;

      AssetBundle assetBundle = download.assetBundle;

      // A bundle that fails to load is logged and skipped; loading goes on with the rest.
      if (assetBundle == null) { 
        Debug.Log("Could not load bundle: " + fullBundleName);
      } else {
        // Load all prefabs from the Asset Bundle
        Object[] objects = assetBundle.LoadAll();
        foreach (Object obj in objects) {
          // Only GameObjects named exactly "Config" are read; a unitName already registered makes
          // Add throw and stops the coroutine.
          if (obj.name.Equals("Config") && obj.GetType().Equals(typeof(GameObject))) {
            BaseConfig config = ((GameObject)obj).GetComponent<BaseConfig>();
            Register (config.unitName, config);
          }
        }
        // The configs are loaded; the bundle's files are let go.
        assetBundle.Unload(false);
      }
      download.Dispose();
    }
    dumpDictionaries();
    // Set only after every bundle has been tried, so readers should wait for this flag before
    // looking up downloaded units.
    isInitialized = true;
  }
  
  // debug output to console 
  void dumpDictionaries() {
    foreach (KeyValuePair<string, MinionConfig> c in Minions) {
        Debug.Log(string.Format("Minions: Key: {0} :: value prefab: {1}", c.Key, c.Value.unitPrefab));
      }
      
    foreach (KeyValuePair<string, MobConfig> c in Mobs) {
        Debug.Log(string.Format("Mobs: Key: {0} :: value prefab: {1}", c.Key, c.Value.unitPrefab));
      }
      
    foreach (KeyValuePair<string, ItemConfig> c in Items) {
        Debug.Log(string.Format("Items: Key: {0} :: value prefab: {1}", c.Key, c.Value.unitPrefab));
      }
    foreach (KeyValuePair<string, BuffConfig> c in Buffs) {
      Debug.Log(string.Format("Buffs: Key: {0} :: value prefab: {1}", c.Key, c.Value.unitPrefab));
    }
  }
}
