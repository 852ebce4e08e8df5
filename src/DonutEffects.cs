/*
 * Keeps a flag on the most recently awakened instance. The static DoubleUltraCoin reads false and
 * ignores writes while no instance exists.
 */
using UnityEngine;

public class DonutEffects : MonoBehaviour
{
    private static DonutEffects _instance;

    private bool _doubleUltraCoin;

    void Awake()
    {
        _instance = this;
    }

    public static bool DoubleUltraCoin 
    {
        get { return _instance != null && _instance._doubleUltraCoin; }
        set { if (_instance != null) _instance._doubleUltraCoin = value; }
    }

}
