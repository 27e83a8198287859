/// <summary>
/// A subclass of OptionBasePanel that declares no members of its own.
/// </summary>
public class QuitPanel : OptionBasePanel {
}
