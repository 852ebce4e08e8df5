/// <summary>
/// Event with a shared static instance E that raisers can reuse.
/// </summary>
public class GrazeEvent : MiratraEvent
{
    public static GrazeEvent E = new GrazeEvent();
}
