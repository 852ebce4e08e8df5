/// <summary>
/// Event with a shared static instance E that raisers can reuse.
/// </summary>
public class PlayerHitEvent : MiratraEvent
{
    public static PlayerHitEvent E = new PlayerHitEvent();
}
