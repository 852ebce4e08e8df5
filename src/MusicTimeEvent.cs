/// <summary>
/// Event carrying a music Time value that stays writable after construction.
/// </summary>
public class MusicTimeEvent : MiratraEvent
{
    public MusicTimeEvent(float newTime)
    {
        Time = newTime;
    }

    public float Time { get; set; }
}
