/// <summary>
/// What a UIWindowButton does with the window stack.
/// </summary>
public enum UIWindowAction {
	Show,
	GoBack,
	Close
}
