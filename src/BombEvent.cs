/// <summary>
/// Event with no data, identified by its type alone.
/// </summary>
public class BombEvent : MiratraEvent
{
}
