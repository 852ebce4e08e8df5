/// <summary>
/// Event carrying a track number; TrackNum stays writable after construction.
/// </summary>
public class BeatEvent : MiratraEvent
{
    public int TrackNum;
    public BeatEvent(int trackNum)
    {
        TrackNum = trackNum;
    }
}
