/// <summary>
/// Event with a shared static instance E that raisers can reuse.
/// </summary>
public class GetBonusEvent : MiratraEvent
{
    public static GetBonusEvent E = new GetBonusEvent();
}
