/// <summary>
/// How a hit was delivered: in close combat or by a missile.
/// </summary>
public enum AttackType {
	Melee,
	Range
}
