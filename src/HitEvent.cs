/*
 * Event carrying a hit's Power and Position, both set only at construction.
 */
using UnityEngine;

public class HitEvent : MiratraEvent
{
    public int Power { get; private set; }
    public Vector3 Position { get; private set; }

    public HitEvent(int power, Vector3 position)
    {
        Power = power;
        Position = position;
    }
}
