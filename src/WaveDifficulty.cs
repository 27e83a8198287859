/// <summary>
/// Difficulty of one wave; shares its values with LevelDifficulty.
/// </summary>
public enum WaveDifficulty {
	Unknown,
	Easy,
	Normal,
	Challenging,
	Hard,
	Extreme
}
