using UnityEngine;

/// <summary>
/// The game's state and the parts that keep it.
/// </summary>
public static class Game
{
    public static readonly Money Money = new Money();
    public static readonly Level Level = new Level();
    public static readonly Cheat Cheat = new Cheat();
    public static readonly DifficultyManager DifficultyManager = new DifficultyManager();
    public static readonly Player Player = new Player();
    public static readonly Upgrade Upgrade = new Upgrade();

    public static bool DevelopementBuild
    {
        get { return Debug.isDebugBuild; }
    }

    public static GamePlatform CurrentPlatform
    {
        get
        {
#if UNITY_ANDROID
            return GamePlatform.Android;
#elif UNITY_IOS
            return GamePlatform.IOS;
#else
            return GamePlatform.Standalone;
#endif
        }
    }
}

public enum GamePlatform
{
    Android,
    IOS,
    Standalone
}

/// <summary>
/// The coins, kept in PlayerPrefs.
/// </summary>
public class Money
{
    public int Current
    {
        get { return PlayerPrefs.GetInt("Money"); }
        set { PlayerPrefs.SetInt("Money", value); }
    }
}

/// <summary>
/// The chips, kept in PlayerPrefs.
/// </summary>
public static class Currency
{
    public static int Current
    {
        get { return PlayerPrefs.GetInt("Currency"); }
        set { PlayerPrefs.SetInt("Currency", value); }
    }
}

public enum Difficulty
{
    Casual,
    Normal,
    Hard,
    Badass
}

/// <summary>
/// Level progress, kept in PlayerPrefs.
/// </summary>
public class Level
{
    public bool FirstTimePlay
    {
        get { return PlayerPrefs.GetInt("FirstTimePlay", 1) == 1; }
        set { PlayerPrefs.SetInt("FirstTimePlay", value ? 1 : 0); }
    }

    public void SetMaxUnlockedLevel(Difficulty difficulty, int level)
    {
        PlayerPrefs.SetInt("MaxUnlockedLevel" + difficulty, level);
    }
}

/// <summary>
/// Tutorial progress, kept in PlayerPrefs.
/// </summary>
public static class Tutorial
{
    public static bool IsTutorialSkiped
    {
        get { return PlayerPrefs.GetInt("TutorialSkiped") == 1; }
        set { PlayerPrefs.SetInt("TutorialSkiped", value ? 1 : 0); }
    }

    public static bool IsControlTutorialCompleted
    {
        get { return PlayerPrefs.GetInt("ControlTutorialCompleted") == 1; }
        set { PlayerPrefs.SetInt("ControlTutorialCompleted", value ? 1 : 0); }
    }
}

/// <summary>
/// Cheats for this run.
/// </summary>
public class Cheat
{
    public bool Observer;
    public bool InfiniteBomb;
    public bool InfiniteHealth;
}

public class DifficultyManager
{
    public float Speed = 1f;
}

public class Player
{
    /// <summary>
    /// The current ship, or null.
    /// </summary>
    public Ship Ship;
}

/// <summary>
/// The ships on sale.
/// </summary>
public class Upgrade
{
    public readonly ShipUpgrade[] Ships = { new ShipUpgrade("Fighter"), new ShipUpgrade("Interceptor"), new ShipUpgrade("Bomber") };
}

/// <summary>
/// A ship on sale, unlocked or not; kept in PlayerPrefs.
/// </summary>
public class ShipUpgrade
{
    public readonly string Name;

    public ShipUpgrade(string name)
    {
        Name = name;
    }

    public bool Unlocked
    {
        get { return PlayerPrefs.GetInt("ShipUnlocked" + Name) == 1; }
    }

    /// <summary>
    /// Unlocks the ship without paying.
    /// </summary>
    public void CheatUnlock()
    {
        PlayerPrefs.SetInt("ShipUnlocked" + Name, 1);
    }
}
