using UnityEngine;

/// <summary>
/// The player's ship; it makes itself the current ship.
/// </summary>
public class Ship : MonoBehaviour
{
    public int BombCount;

    private void Awake()
    {
        Game.Player.Ship = this;
    }
}
