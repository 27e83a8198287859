/// <summary>
/// A subclass of OptionBasePanel that adds no members of its own.
/// </summary>
public class OptionPanel : OptionBasePanel {
}
