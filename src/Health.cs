using System;
using UnityEngine;

public class Health : MonoBehaviour
{
    public int Max;

    public int Current { get; private set; }

    private void Awake()
    {
        Current = Max;
    }

    /// <summary>
    /// Adds health, not past Max.
    /// </summary>
    public void Replenish(int amount)
    {
        Current = Math.Min(Max, Current + amount);
    }

    /// <summary>
    /// Takes one away; reaching 0 sends an OutOfHealthEvent to this gameObject.
    /// </summary>
    public void Deplete()
    {
        Current--;
        if (Current == 0)
            NEvent.Send(gameObject, new OutOfHealthEvent());
    }
}
