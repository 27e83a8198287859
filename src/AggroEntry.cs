/// <summary>
/// Pairs an enemy fighter with an integer score in a small value struct.
/// </summary>
public struct AggroEntry
{
    public int score;
    public FighterBase enemy;

    public AggroEntry(int score, FighterBase enemy)
    {
        this.score = score;
        this.enemy = enemy;
    }
}
