/// <summary>
/// Event with a shared static instance E that raisers can reuse.
/// </summary>
public class StartLevelEvent : MiratraEvent 
{
    public static StartLevelEvent E = new StartLevelEvent();
}
