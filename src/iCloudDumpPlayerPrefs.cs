/// <summary>
/// Subclass of DumpPlayerPrefs that adds no members of its own.
/// </summary>
public class iCloudDumpPlayerPrefs : DumpPlayerPrefs
{
}
