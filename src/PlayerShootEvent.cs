/*
 * Event carrying a shot's weapon type, its state and two JSON parameter nodes, all set at
 * construction. The fields are public and marked UsedImplicitly so analysis tools do not report
 * them as unused.
 */
using JetBrains.Annotations;
using SimpleJSON;

public class PlayerShootEvent : MiratraEvent 
{
    [UsedImplicitly]
    public JSONNode Parameters;
    [UsedImplicitly]
    public JSONNode GroupParameters;
    [UsedImplicitly]
    public PlayerShootEventState State;
    [UsedImplicitly]
    public WeaponType Type;

    public PlayerShootEvent(WeaponType type, PlayerShootEventState state, JSONNode parameters, JSONNode groupParameters)
    {
        Type = type;
        State = state;
        Parameters = parameters;
        GroupParameters = groupParameters;
    }
}
