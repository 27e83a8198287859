/// <summary>
/// People a unit belongs to. Values run from 0 without gaps: SceneManager counts spawns in an array
/// indexed by them.
/// </summary>
public enum UnitRace {
	Orc,
	Goblin,
	Human,
	DarkElf,
	Skeleton,
	Barbarian,
	Dwarf,
	Elf,
	Halfling
}
