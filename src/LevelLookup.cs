/*
 * Maps levels to the store items that unlock them. The number in a level name selects one of four
 * fixed sets, and each set is tied to a store id. A bundle pack id stands for the non-green sets.
 * The methods convert between level names, LevelLookupTypes codes, store ids and type names.
 * IsSetAvailable asks StoreManager about both a set's own item and its pack item.
 */
using UnityEngine;

using System;

public static class LevelLookup {
	static CodeStage.AntiCheat.ObscuredTypes.ObscuredString enhanced = "com.melrerex.shadowknight.enhanced";
	static CodeStage.AntiCheat.ObscuredTypes.ObscuredString green = "com.melrerex.shadowknight.levelset0";
	static CodeStage.AntiCheat.ObscuredTypes.ObscuredString brown = "com.melrerex.shadowknight.levelset1";
	static CodeStage.AntiCheat.ObscuredTypes.ObscuredString red = "com.melrerex.shadowknight.levelset2";
	static CodeStage.AntiCheat.ObscuredTypes.ObscuredString golden = "com.melrerex.shadowknight.levelset3";
	static CodeStage.AntiCheat.ObscuredTypes.ObscuredString brownRedGold = "com.melrerex.shadowknight.pack1";
	/// <summary>
	/// Each number from 1 to 40 appears in exactly one of the four arrays. Any other number matches
	/// none of them.
	/// </summary>
	static int[] greenSet = {1,7,14,16,18,21,22,23,24,25};
	static int[] brownSet = {2,5,10,15,17,26,27,28,29,30};
	static int[] redSet =   {3,8,11,13,19,31,32,33,34,35};
	static int[] goldenSet ={4,6,9,12,20,36,37,38,39,40};
	static string[] separators = new string[] {" "};

	/// <summary>
	/// Static fields are initialized in textual order, so green already holds its value when
	/// baseCheck copies it.
	/// </summary>
	public static CodeStage.AntiCheat.ObscuredTypes.ObscuredString baseCheck = green;
	
	/// <summary>
	/// Gets the set the level is part of for use in StoreManager.CheckStoreItemAvailable()
	/// </summary>
	/// <returns>The set store identifier for.</returns>
	/// <param name="levelName">Level name.</param>
	public static CodeStage.AntiCheat.ObscuredTypes.ObscuredString GetSetStoreIdFor(string levelName) {
		// The name is split on single spaces and the second word is parsed as the level number.
		// For example, "Level 12" gives 12, which is in goldenSet, so golden is returned; a number
		// outside the sets returns null. A name with no space, or a non-numeric second word, makes
		// this step throw.
		string[] words = levelName.Split(separators, System.StringSplitOptions.None);
		int theLevelNumber = System.Int32.Parse(words[1]);
		if (IsInArray(greenSet, theLevelNumber)) return green;
		if (IsInArray(brownSet, theLevelNumber)) return brown;
		if (IsInArray(redSet, theLevelNumber)) return red;
		if (IsInArray(goldenSet, theLevelNumber)) return golden;
		return null;
	}

	public static LevelLookupTypes GetPackForSet(LevelLookupTypes code) {
		// Right now only one pack, might be expanded with more sets
		return LevelLookupTypes.BrownRedGold;
	}

	public static CodeStage.AntiCheat.ObscuredTypes.ObscuredString GetStoreIdForCode(LevelLookupTypes code) {
		switch(code) {
		case LevelLookupTypes.Green: return green;
		case LevelLookupTypes.Brown: return brown;
		case LevelLookupTypes.Red: return red;
		case LevelLookupTypes.Gold: return golden;
		case LevelLookupTypes.BrownRedGold: return brownRedGold;
		case LevelLookupTypes.Enhanced: return enhanced;
		default: break;
		}
		return null;
	}

	/// <summary>
	/// Uses the same mapping as GetStoreIdForCode, with the obscured id converted to a plain
	/// string.
	/// </summary>
	public static string GetLevelTypeNameForId(LevelLookupTypes code) {
		switch(code) {
		case LevelLookupTypes.Green: return green;
		case LevelLookupTypes.Brown: return brown;
		case LevelLookupTypes.Red: return red;
		case LevelLookupTypes.Gold: return golden;
		case LevelLookupTypes.BrownRedGold: return brownRedGold;
		case LevelLookupTypes.Enhanced: return enhanced;
		default: break;
		}
		return null;
	}

	public static int[] GetLevelNumbersForSet(LevelLookupTypes lookup) {
		// Only Brown, Red and Gold have cases here. Green, BrownRedGold and Enhanced log an error
		// and receive an empty array.
		switch(lookup) {
		case LevelLookupTypes.Brown: return brownSet;
		case LevelLookupTypes.Red: return redSet;
		case LevelLookupTypes.Gold: return goldenSet;
		default: Debug.LogError("No set for level lookup: " + lookup); break;
		}
		return new int[0];
	}

	public static string GetLevelTypeNameForLevelName(string levelName) {
		CodeStage.AntiCheat.ObscuredTypes.ObscuredString id = GetSetStoreIdFor(levelName);
		string theId = id.ToString();
		// Compares the resolved store id with each set id in turn and returns the matching
		// member's name, so level 12 gives "Gold".
		if (theId == green) return LevelLookupTypes.Green.ToString();
		if (theId == brown) return LevelLookupTypes.Brown.ToString();
		if (theId == red) return LevelLookupTypes.Red.ToString();
		if (theId == golden) return LevelLookupTypes.Gold.ToString();

		return null;
	}

	public static LevelLookupTypes GetLevelTypeForLevelName(string levelName) {
		CodeStage.AntiCheat.ObscuredTypes.ObscuredString id = GetSetStoreIdFor(levelName);
		string theId = id.ToString();
		if (theId == green) return LevelLookupTypes.Green;
		if (theId == brown) return LevelLookupTypes.Brown;
		if (theId == red) return LevelLookupTypes.Red;
		if (theId == golden) return LevelLookupTypes.Gold;

		// A store id that matches none of the four sets is reported as Enhanced.
		return LevelLookupTypes.Enhanced;
	}

	public static bool IsSetAvailable(LevelLookupTypes code) {
		// Green returns false without any store query. Any other code needs both its own store
		// item and the pack item from GetPackForSet to pass CheckStoreItemAvailable.
		if (code.Equals(LevelLookupTypes.Green)) {
			return false;
		}
		CodeStage.AntiCheat.ObscuredTypes.ObscuredString id = GetStoreIdForCode(code);
		bool itemAvailable = StoreManager.Instance.CheckStoreItemAvailable(id);
		if (!itemAvailable) return false;
		LevelLookupTypes pack = GetPackForSet(code);
		CodeStage.AntiCheat.ObscuredTypes.ObscuredString packID = GetStoreIdForCode(pack);
		return StoreManager.Instance.CheckStoreItemAvailable(packID);
	}

	public static bool IsLevelPlayable(string levelName) {
		LevelLookupTypes code = GetLevelTypeForLevelName(levelName);
		// Enhanced gives false. Otherwise the result is the negation of IsSetAvailable, so a Green
		// level always gives true.
		if (code.Equals(LevelLookupTypes.Enhanced)) return false;
		else 
			return !IsSetAvailable(code);
	}

	static bool IsInArray(int[] array, int level) {
		for (var i=0; i<array.Length; i++) {
			if (array[i] == level) return true;
		}
		return false;
	}
}
