/// <summary>
/// Level sets and store packs, as LevelLookup maps them to store ids.
/// </summary>
public enum LevelLookupTypes {
	none,
	Green,
	Brown,
	Red,
	Gold,
	BrownRedGold,
	Enhanced
}
