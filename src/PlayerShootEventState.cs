/// <summary>
/// Two choices: whether the player starts or stops shooting, and with which weapon.
/// </summary>
public enum PlayerShootEventState
{
    Start,
    Stop
}

public enum WeaponType
{
    Main,
    Secondary
}
