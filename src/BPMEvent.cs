/// <summary>
/// Event carrying a Bpm value that is fixed at construction, since the field is readonly.
/// </summary>
public class BPMEvent : MiratraEvent 
{
    public readonly float Bpm;

    public BPMEvent(float bpm)
    {
        Bpm = bpm;
    }
}
