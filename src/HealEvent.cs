/*
 * Event carrying a heal Power that is set only at construction.
 */
using UnityEngine;

public class HealEvent : MiratraEvent
{
    public int Power { get; private set; }

    public HealEvent(int power)
    {
        Power = power;
    }
}
