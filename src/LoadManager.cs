/*
 * Loads game configuration from JSON text assets in Resources. A single "config" asset is decoded
 * once into a Hashtable, and its groups (mobs, minions, randoms, items, game) are exposed through
 * properties that load on first use. Inside a group, each entry name maps to the resource path of
 * that entry's own JSON file. getConfigFor reads and decodes that file on every call, while the
 * two stats getters cache the objects they build. The list and prefab-name helpers enumerate a
 * group's keys and open each entry's file to read its "prefab" field.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Unibill.Impl;

public static class LoadManager
{
	static Hashtable mobs = null;
	
	/// <summary>
	/// Reading any one of these properties fills every group field together, because all of them
	/// come from the same decode.
	/// </summary>
	public static Hashtable Mobs {
		get {
			if (mobs == null) {
				loadDefaultsTableFromFiles ();
			}
			return mobs;
		}
	}
	
	static Hashtable minions = null;
	public static Hashtable Minions {
		get {
			if (minions == null) {
				loadDefaultsTableFromFiles ();
			}
			return minions;
		}
	}
	
	static Hashtable randoms = null;
	public static Hashtable Randoms {
		get {
			if (randoms == null) {
				loadDefaultsTableFromFiles ();
			}
			return randoms;
		}
	}
	
	static Hashtable game;
	public static Hashtable Game {
		get {
			if (game == null) {
				loadDefaultsTableFromFiles ();
			}
			return game;
		}
	}
	
	static Hashtable items;
	public static Hashtable Items {
		get {
			if (items == null) {
				loadDefaultsTableFromFiles ();
			}
			return items;
		}
	}
	
	/// <summary>
	/// Set at the end of the load, so later calls return at once, even if some group fields were
	/// left null.
	/// </summary>
	static bool loaded = false;
	
	static Hashtable config;
	public static Hashtable Configs {
		get {
			if (config == null) {
				loadDefaultsTableFromFiles ();
			}
			return config;
		}
	}
	
	static Dictionary<string, BaseStats> baseStatsTable;
	static Dictionary<string, ItemBaseStats> itemBaseStatsTable;
	
	public static void loadDefaultsTableFromFiles ()
	{
		if (loaded) {
			return;
		}
			
		TextAsset configFile = (TextAsset)Resources.Load ("config", typeof(TextAsset));
		config = Unibill.Impl.MiniJSON.jsonDecode (configFile.text) as Hashtable;
		// Each group is taken from the root table by key. A missing key or a non-table value
		// leaves that group null because of the as cast.
		mobs = config ["mobs"] as Hashtable;
		minions = config ["minions"] as Hashtable;
		randoms = config ["randoms"] as Hashtable;
		items = config ["items"] as Hashtable;
		game = config ["game"] as Hashtable;
		loaded = true;
	}
	
	public static List<string> getListFor (Hashtable theGroup)
	{
		if (config == null) {
			loadDefaultsTableFromFiles ();
		}
		// The list helpers pass the group through its property, which loads the tables first.
		List<string> list = new List<string> (theGroup.Keys.Count);
		// Hashtable key order is not defined, so callers should not rely on the order of the list.
		foreach (object k in theGroup.Keys) {
			list.Add (k.ToString ());	
		}
		return list;
	}
	
	public static List<string> getMinionsList ()
	{
		return getListFor (Minions);
	}
	
	public static List<string> getItemsList ()
	{
		return getListFor (Items);	
	}
	
	public static List<string> getMobsList ()
	{
		return getListFor (Mobs);
	}
	
	public static List<string> getRandomsList ()
	{
		return getListFor (Randoms);
	}
	
	public static Dictionary<string, string> getMinionPrefabNames ()
	{
		return getPrefabNamesFor ("minions", getMinionsList);
	}
	
	public static Dictionary<string, string> getItemPrefabNames ()
	{
		return getPrefabNamesFor ("items", getItemsList);
	}
	
	public static Dictionary<string, string> getRandomPrefabNames ()
	{
		return getPrefabNamesFor ("randoms", getRandomsList);
	}
	
	public static Dictionary<string, string> getMobPrefabNames ()
	{
		return getPrefabNamesFor ("mobs", getMobsList);
	}
	
	/// <summary>
	/// getList supplies the entry names. For each name, the entry's JSON file is loaded and its
	/// "prefab" value taken, which is null when that value is absent or not a string. So
	/// ("minions", getMinionsList) maps every minion name to its prefab name.
	/// </summary>
	public static Dictionary<string, string> getPrefabNamesFor (string groupName, GroupNameList getList)
	{
		if (config == null) {
			loadDefaultsTableFromFiles ();
		}
		Dictionary<string, string> dictionary = new Dictionary<string, string> ();
		List<string> list = getList ();
		foreach (string key in list) {
			Hashtable table = getConfigFor (groupName, key) as Hashtable;
			string prefabName = null;
			prefabName = table ["prefab"] as string;
			// Add would throw on a repeated key, but the names come from Hashtable keys, which are
			// unique.
			dictionary.Add (key, prefabName);
		}
		return dictionary;
	}
	
	public static Hashtable getConfigForGame ()
	{
		if (config == null) {
			loadDefaultsTableFromFiles ();
		}
		return game;
	}
	
	public static Hashtable getConfigForMob (string name)
	{
		return getConfigFor ("mobs", name);
	}
	
	public static Hashtable getConfigForMinion (string name)
	{
		return getConfigFor ("minions", name);
	}
	
	public static Hashtable getConfigForRandom (string name)
	{
		return getConfigFor ("randoms", name);
	}
	
	/// <summary>
	/// The signature of the get*List helpers, which lets getPrefabNamesFor accept the list matching
	/// its group.
	/// </summary>
	public delegate List<string> GroupNameList ();
	
	public static Hashtable getConfigFor (string groupName, string name)
	{
		if (config == null) {
			loadDefaultsTableFromFiles ();
		}
		// Two lookups happen here. The group table turns the entry name into a resource path, and
		// that path is loaded as a TextAsset and decoded. Nothing is cached, so every call reads
		// and parses the file again.
		Hashtable matchTable = config [groupName] as Hashtable;
		
		string theFile = matchTable [name] as string;
		TextAsset modelFile = (TextAsset)Resources.Load (theFile, typeof(TextAsset));
		return Unibill.Impl.MiniJSON.jsonDecode (modelFile.text) as Hashtable;
	}
	
	public static BaseStats getBaseStatsFor (string groupName, string name)
	{
		if (baseStatsTable == null) {
			baseStatsTable = new Dictionary<string, BaseStats> ();
		}
		// Keys combine group and entry, so group "mobs" with name "A" caches under "mobs.A", and
		// the same name in another group gets a separate entry.
		string key = string.Format ("{0}.{1}", groupName, name);
		if (baseStatsTable.ContainsKey (key)) {
			return baseStatsTable [key];
		}
		Hashtable configHash = getConfigFor (groupName, name);
		BaseStats baseStats = new BaseStats (configHash);
		// The first request builds BaseStats from freshly loaded config; later requests for the
		// same key return that same object.
		baseStatsTable.Add (key, baseStats);
		return baseStats;
	}
	
	public static ItemBaseStats getItemBaseStatsFor (string name)
	{
		if (itemBaseStatsTable == null) {
			itemBaseStatsTable = new Dictionary<string, ItemBaseStats> ();
		}
		// The group comes from ItemBase.groupName. This cache is kept apart from baseStatsTable
		// even when the group strings match.
		string groupName = ItemBase.groupName;
		string key = string.Format ("{0}.{1}", groupName, name);
		if (itemBaseStatsTable.ContainsKey (key)) {
			return itemBaseStatsTable [key];
		}
		Hashtable configHash = getConfigFor (groupName, name);
		ItemBaseStats itemBaseStats = new ItemBaseStats (configHash);
		itemBaseStatsTable.Add (key, itemBaseStats);
		return itemBaseStats;
		
	}
}
