// Stand-in for the ad service (Tapjoy and Fyber), which is not had here: no network is reached.
// Request makes a video ready when ads are on and a network is enabled; Show closes the ad with
// success only where a requested video was ready.
using System;
using System.Collections.Generic;

public enum Placement
{
    ActivateBonusVideo
}

public class AdvertisingManager
{
    private static readonly AdvertisingManager _instance = new AdvertisingManager();

    private readonly List<Placement> _ready = new List<Placement>();

    public bool TapjoyEnabled = true;
    public bool FyberEnabled = true;
    public bool IsDisabled;

    public event Action<Placement, bool> AdClose;

    public static AdvertisingManager Instance
    {
        get { return _instance; }
    }

    public void Request(Placement placement)
    {
        if (!IsDisabled && (TapjoyEnabled || FyberEnabled) && !_ready.Contains(placement))
            _ready.Add(placement);
    }

    public void Show(Placement placement)
    {
        bool success = _ready.Remove(placement);
        if (AdClose != null)
            AdClose(placement, success);
    }
}
