/// <summary>
/// Event with no data, listened for per game object by DestroyOnOutOfHealth.
/// </summary>
public class OutOfHealthEvent : MiratraEvent
{
}
