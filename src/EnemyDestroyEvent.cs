/// <summary>
/// Event carrying the Enemy it concerns, set through a public property.
/// </summary>
public class EnemyDestroyEvent : MiratraEvent
{
    public Enemy Enemy { get; set; }
}
