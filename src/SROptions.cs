/*
 * Exposes cheat and debug actions as properties and methods tagged with Category, DisplayName and
 * numeric attributes. Each one forwards to game systems: advertising, currency, level unlocks,
 * game speed, bombs, health, PlayerPrefs and ships. One shared instance is reached through
 * Current. CheatPropertyUpdate polls the properties marked AutoUpdate and calls OnPropertyChanged,
 * so PropertyChanged listeners also see values the game changes on its own.
 */
using System;

using System.ComponentModel;
using System.Runtime.CompilerServices;

public class SROptions
{
    public SROptions()
    {
    }

    /// <summary>
    /// Created once when the type initializes. Current always returns this instance, and
    /// CheatPropertyUpdate reads properties only from it.
    /// </summary>
    private static readonly SROptions _current = new SROptions();

    /// <summary>
    /// Raised only through OnPropertyChanged, which skips the call while there are no subscribers.
    /// </summary>
    public event SROptionsPropertyChanged PropertyChanged;

    /// <summary>
    /// The advertising toggles store nothing here; each get and set passes straight through to
    /// AdvertisingManager.Instance.
    /// </summary>
    [DisplayName("Tapjoy")]
    [Category("Advertisement")]
    public bool TapjoyEnabled
    {
        get {
            return AdvertisingManager.Instance.TapjoyEnabled; 
        }
        set {
            AdvertisingManager.Instance.TapjoyEnabled = value;
        }
    }

    [Category("Advertisement")]
    [DisplayName("Fyber")]
    public bool FyberEnabled
    {
        get
        {
            return AdvertisingManager.Instance.FyberEnabled;
        }
        set
        {
            AdvertisingManager.Instance.FyberEnabled = value;
        }
    }

    /// <summary>
    /// Only sets IsDisabled to true; nothing in this class sets it back.
    /// </summary>
    [Category("Advertisement")]
    [DisplayName("Disable Ads")]
    public void DisableAds()
    {
        AdvertisingManager.Instance.IsDisabled = true;
    }

    /// <summary>
    /// Range and step bind to the nested attributes below and are stored as doubles, here 0 to
    /// int.MaxValue in steps of 10. AutoUpdate makes the chip count refresh when it changes during
    /// play.
    /// </summary>
    [NumberRange(0.0, int.MaxValue)]
    [Increment(10.0)]
    [AutoUpdate]
    [Category("Currency")]
    [DisplayName("Chips")]
    public int Cheat_Currency
    {
        get { return Currency.Current; }
        set { Currency.Current = value; }
    }
    
    /// <summary>
    /// Same pattern as chips, but backed by Game.Money.Current and stepping by 100.
    /// </summary>
    [NumberRange(0.0, int.MaxValue)]
    [Increment(100.0)]
    [AutoUpdate]
    [Category("Currency")]
    [DisplayName("Coins")]
    public int Cheat_Money
    {
        get { return Game.Money.Current; }
        set { Game.Money.Current = value; }
    }

    /// <summary>
    /// Each Beat method passes 8 as the max unlocked level for one difficulty; BeatAll does the
    /// same for all four difficulties.
    /// </summary>
    [DisplayName("Casual")]
    [Category("Beat Difficulty")]
    public void BeatCasual()
    {
        Game.Level.SetMaxUnlockedLevel(Difficulty.Casual, 8);
    }

    [DisplayName("Normal")]
    [Category("Beat Difficulty")]
    public void BeatNormal()
    {
        Game.Level.SetMaxUnlockedLevel(Difficulty.Normal, 8);
    }

    [Category("Beat Difficulty")]
    [DisplayName("Hard")]
    public void BeatHard()
    {
        Game.Level.SetMaxUnlockedLevel(Difficulty.Hard, 8);
    }

    [Category("Beat Difficulty")]
    [DisplayName("Badass")]
    public void BeatBadass()
    {
        Game.Level.SetMaxUnlockedLevel(Difficulty.Badass, 8);
    }

    [DisplayName("Все")]    
    [Category("Beat Difficulty")]
    public void BeatAll()
    {
        Game.Level.SetMaxUnlockedLevel(Difficulty.Casual, 8);
        Game.Level.SetMaxUnlockedLevel(Difficulty.Normal, 8);
        Game.Level.SetMaxUnlockedLevel(Difficulty.Hard, 8);
        Game.Level.SetMaxUnlockedLevel(Difficulty.Badass, 8);
    }

    /// <summary>
    /// Has no AutoUpdate, so a change to Game.Cheat.Observer made elsewhere is not pushed through
    /// PropertyChanged.
    /// </summary>
    [DisplayName("Spectator")]
    [Category("Game")]
    public bool Cheat_Observer
    {
        get { return Game.Cheat.Observer; }
        set { Game.Cheat.Observer = value; }
    }

    /// <summary>
    /// Bound to 0.5 through 10 in steps of 0.05. ResetGameSpeed puts it back to 1.
    /// </summary>
    [NumberRange(0.5, 10.0)]
    [AutoUpdate]
    [Increment(0.05)]
    [Category("Game")]
    [DisplayName("Game Speed")]
    public float Cheat_GameSpeed
    {
        get { return Game.DifficultyManager.Speed; }
        set { Game.DifficultyManager.Speed = value; }
    }

    [Category("Game")]
    [DisplayName("Normal Speed")]
    public void ResetGameSpeed()
    {
        Game.DifficultyManager.Speed = 1f;
    }

    [DisplayName("AddBomb")]
    [Category("Game")]
    public void AddBomb()
	{
	    // Does nothing when the player has no ship.
	    if (Game.Player.Ship != null)
	        Game.Player.Ship.BombCount++;
	}

    /// <summary>
    /// Both infinity toggles only store into Game.Cheat. AutoUpdate keeps listeners in step when
    /// those flags change elsewhere.
    /// </summary>
    [DisplayName("Infinite Bombs")]
    [Category("Game")]
    [AutoUpdate]
    public bool Cheat_InfiniteBomb
    {
        get { return Game.Cheat.InfiniteBomb; }
        set { Game.Cheat.InfiniteBomb = value; }
    }

    [DisplayName("Infinite Health")]
    [Category("Game")]
    [AutoUpdate]
    public bool Cheat_InfiniteHealth
    {
        get { return Game.Cheat.InfiniteHealth; }
        set { Game.Cheat.InfiniteHealth = value; }
    }

    /// <summary>
    /// The health actions work on HealthManager's current ship health: replenish by 1, replenish by
    /// 3, or a single Deplete call.
    /// </summary>
    [Category("Health")]
    [DisplayName("Regain 1")]
    public void Health_ReplenishHealth()
    {
        Singleton<HealthManager>.Instance.CurrentShipHealth.Replenish(1);
    }

    [Category("Health")]
    [DisplayName("Regain 3")]
    public void Health_Replenish3Health()
    {
        Singleton<HealthManager>.Instance.CurrentShipHealth.Replenish(3);
    }

    [Category("Health")]
    [DisplayName("Decrease")]
    public void Health_DecreaseHealth()
    {
        Singleton<HealthManager>.Instance.CurrentShipHealth.Deplete();
    }

    [Category("Reset")]
    [DisplayName("Reset")]
    public void Cheat_Reset()
    {
        // Deletes every PlayerPrefs key.
        UnityEngine.PlayerPrefs.DeleteAll();
    }

    [Category("Reset")]
    [DisplayName("Reset, skip Tutorial")]
    public void Cheat_ResetAndSkipTutorial()
    {
        // Deletes first and sets the flags afterwards, so the wipe cannot clear the values set
        // here.
        UnityEngine.PlayerPrefs.DeleteAll();
        Tutorial.IsTutorialSkiped = true;
        Game.Level.FirstTimePlay = false;
    }

    [Category("Reset")]
    [DisplayName("Reset, skip Control Tutorial")]
    public void Cheat_ResetAndSkipControlTutorial()
    {
        UnityEngine.PlayerPrefs.DeleteAll();
        Tutorial.IsControlTutorialCompleted = true;
        Game.Level.FirstTimePlay = false;
    }

    [DisplayName("Buy all ships")]
    [Category("Reset")]
    public void UnlockAllShips()
    {
        // Calls CheatUnlock on each ship listed in Game.Upgrade.Ships.
        foreach (var ship in Game.Upgrade.Ships)
        {
            ship.CheatUnlock();
        }
    }

    // -- Infrastructure

    public static SROptions Current
    {
        get { return _current; }
    }
    
    /// <summary>
    /// CheatPropertyUpdate calls this with the name of each AutoUpdate property whose value
    /// changed.
    /// </summary>
    public void OnPropertyChanged(string propertyName)
    {
        if (PropertyChanged != null)
        {
            PropertyChanged(this, propertyName);
        }
    }

    /// <summary>
    /// The range is stored as doubles so one attribute serves both int and float properties; the
    /// setters themselves do not clamp to it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class NumberRangeAttribute : Attribute
    {
        public readonly double Max;
        public readonly double Min;

        public NumberRangeAttribute(double min, double max)
        {
            Min = min;
            Max = max;
        }
    }

    /// <summary>
    /// Step size for a numeric property, such as 0.05 for game speed.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class IncrementAttribute : Attribute
    {
        public readonly double Increment;

        public IncrementAttribute(double increment)
        {
            Increment = increment;
        }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public sealed class SortAttribute : Attribute
    {
        public readonly int SortPriority;

        public SortAttribute(int priority)
        {
            SortPriority = priority;
        }
    }

    /// <summary>
    /// Because this type is nested, [DisplayName] inside SROptions binds to it rather than to the
    /// System.ComponentModel attribute of the same name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public sealed class DisplayNameAttribute : Attribute
    {
        public readonly string Name;

        public DisplayNameAttribute(string name)
        {
            Name = name;
        }
    }
}
