public class HealthManager : Singleton<HealthManager>
{
    /// <summary>
    /// The health of the current ship.
    /// </summary>
    public Health CurrentShipHealth
    {
        get { return Game.Player.Ship.GetComponent<Health>(); }
    }
}
