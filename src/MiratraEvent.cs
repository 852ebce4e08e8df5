/// <summary>
/// Base class of every game event; NEvent delivers them.
/// </summary>
public class MiratraEvent
{
}
