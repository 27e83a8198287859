/// <summary>
/// Difficulty of a level, the hardest of its waves; shares its values with WaveDifficulty.
/// </summary>
public enum LevelDifficulty {
	Unknown,
	Easy,
	Normal,
	Challenging,
	Hard,
	Extreme
}
