/// <summary>
/// Fighting style of a unit. Values run from 0 without gaps: SceneManager counts spawns in an array
/// indexed by them.
/// </summary>
public enum UnitClass {
	Melee,
	Range,
	Mage
}
