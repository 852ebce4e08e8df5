/// <summary>
/// Event carrying the new difficulty as an int, writable after construction.
/// </summary>
public class DifficultyChangeEvent : MiratraEvent
{
    public int NewDifficulty;
    public DifficultyChangeEvent(int newDifficulty)
    {
        NewDifficulty = newDifficulty;
    }
}
