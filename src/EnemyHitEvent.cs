/// <summary>
/// Event with a shared static instance E that raisers can reuse.
/// </summary>
public class EnemyHitEvent : MiratraEvent
{
    public static EnemyHitEvent E = new EnemyHitEvent();
}
