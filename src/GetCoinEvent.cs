/// <summary>
/// Event with a shared static instance E that raisers can reuse.
/// </summary>
public class GetCoinEvent : MiratraEvent
{
    public static GetCoinEvent E = new GetCoinEvent();
}
