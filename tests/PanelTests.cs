/*
 * Tests the SROptions cheat panel and the CheatPropertyUpdate watcher against the game's shared
 * state. _options is the single SROptions.Current, so setters and actions are checked by reading
 * back Game, Currency, PlayerPrefs, the ad manager and a test ship. Changes subscribes to
 * PropertyChanged and runs a change made outside the panel. It then lets two frames pass for the
 * watcher to poll, unsubscribes and returns the reported property names.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PanelTests : SceneTest
{
    private readonly SROptions _options = SROptions.Current;

    [Fact]
    public void WatcherTellsThePanelOfChangesMadeOutsideIt()
    {
        // Loading the watcher's assembly and stepping one frame starts the watcher before the
        // change is made. A money change is then reported as exactly one Cheat_Money.
        Engine.Load(typeof(CheatPropertyUpdate).Assembly);
        Frames(1);
        Assert.Equal(new[] { "Cheat_Money" }, Changes(() => Game.Money.Current = 500));
    }

    [Fact]
    public void WatcherPollsNothingOutsideADevelopmentBuild()
    {
        // The watcher left from another test is removed first, so the load below creates a new one
        // with the debug flag off. That watcher exists but reports nothing, and it is removed
        // again at the end.
        UnityEngine.Object.Destroy(CheatPropertyUpdate.Instance.gameObject);
        Frames(1);
        Debug.isDebugBuild = false;
        Engine.Load(typeof(CheatPropertyUpdate).Assembly);
        Assert.False(CheatPropertyUpdate.Instance == null);
        Frames(1);
        Assert.Empty(Changes(() => Game.Money.Current = 500));
        UnityEngine.Object.Destroy(CheatPropertyUpdate.Instance.gameObject);
        Frames(1);
    }

    private List<string> Changes(Action change)
    {
        var changed = new List<string>();
        SROptionsPropertyChanged listener = (sender, propertyName) => changed.Add(propertyName);
        _options.PropertyChanged += listener;
        change();
        Frames(2);
        // Unsubscribing matters because _options is shared across tests, and a leftover listener
        // would keep adding to an old list.
        _options.PropertyChanged -= listener;
        return changed;
    }

    [Fact]
    public void AdvertisementOptionsReachTheAdService()
    {
        _options.TapjoyEnabled = false;
        Assert.False(AdvertisingManager.Instance.TapjoyEnabled);
        _options.FyberEnabled = false;
        Assert.False(AdvertisingManager.Instance.FyberEnabled);
        // Both services are turned back on before DisableAds, so IsDisabled comes from DisableAds
        // alone.
        _options.TapjoyEnabled = _options.FyberEnabled = true;
        _options.DisableAds();
        Assert.True(AdvertisingManager.Instance.IsDisabled);
    }

    [Fact]
    public void CurrencyOptionsSetChipsAndCoins()
    {
        _options.Cheat_Currency = 30;
        _options.Cheat_Money = 40;
        Assert.Equal(30, Currency.Current);
        Assert.Equal(40, Game.Money.Current);
    }

    [Fact]
    public void BeatDifficultyUnlocksLevel8OfItsDifficulties()
    {
        // The actions are ordered so that index i matches the Difficulty value i. Prefs are wiped
        // on each pass, so only the beaten difficulty reads 8 and the rest read GetInt's default
        // of 0, while BeatAll sets 8 for every difficulty.
        Action[] beats = { _options.BeatCasual, _options.BeatNormal, _options.BeatHard, _options.BeatBadass };
        for (int i = 0; i < beats.Length; i++)
        {
            PlayerPrefs.DeleteAll();
            beats[i]();
            foreach (Difficulty difficulty in Enum.GetValues(typeof(Difficulty)))
                Assert.Equal((int)difficulty == i ? 8 : 0, PlayerPrefs.GetInt("MaxUnlockedLevel" + difficulty));
        }
        PlayerPrefs.DeleteAll();
        _options.BeatAll();
        foreach (Difficulty difficulty in Enum.GetValues(typeof(Difficulty)))
            Assert.Equal(8, PlayerPrefs.GetInt("MaxUnlockedLevel" + difficulty));
    }

    [Fact]
    public void GameOptionsSetCheatsAndSpeedAndAddABombWhileThereIsAShip()
    {
        // The first AddBomb runs with no ship because the base constructor clears
        // Game.Player.Ship. Only the call after CreateShip adds a bomb.
        _options.AddBomb();
        _options.Cheat_Observer = _options.Cheat_InfiniteBomb = _options.Cheat_InfiniteHealth = true;
        Assert.True(Game.Cheat.Observer && Game.Cheat.InfiniteBomb && Game.Cheat.InfiniteHealth);
        // ResetGameSpeed brings the speed back from 2.5 to 1.
        _options.Cheat_GameSpeed = 2.5f;
        Assert.Equal(2.5f, Game.DifficultyManager.Speed);
        _options.ResetGameSpeed();
        Assert.Equal(1f, Game.DifficultyManager.Speed);
        var ship = CreateShip();
        _options.AddBomb();
        Assert.Equal(1, ship.BombCount);
    }

    [Fact]
    public void HealthOptionsChangeTheShipsHealthNotPastMax()
    {
        var health = CreateShip().GetComponent<Health>();
        // From the Max of 3, two decreases leave 1. Replenish3 would reach 4 but stops at 3, and a
        // decrease to 2 followed by a single replenish gives 3 again.
        _options.Health_DecreaseHealth();
        _options.Health_DecreaseHealth();
        Assert.Equal(1, health.Current);
        _options.Health_Replenish3Health();
        Assert.Equal(3, health.Current);
        _options.Health_DecreaseHealth();
        _options.Health_ReplenishHealth();
        Assert.Equal(3, health.Current);
    }

    [Fact]
    public void ResetWipesSavesAndSkipsMarkTheirTutorialDone()
    {
        Game.Money.Current = 5;
        Game.Level.FirstTimePlay = false;
        // Cheat_Reset zeroes money and restores first-time play. The tutorial-skipping variant
        // also zeroes money, but it marks the tutorial skipped and first play over.
        _options.Cheat_Reset();
        Assert.Equal(0, Game.Money.Current);
        Assert.True(Game.Level.FirstTimePlay);

        Game.Money.Current = 5;
        _options.Cheat_ResetAndSkipTutorial();
        Assert.Equal(0, Game.Money.Current);
        Assert.True(Tutorial.IsTutorialSkiped);
        Assert.False(Game.Level.FirstTimePlay);

        // After the control-tutorial variant, the tutorial is not marked skipped and the control
        // tutorial is marked completed.
        _options.Cheat_ResetAndSkipControlTutorial();
        Assert.False(Tutorial.IsTutorialSkiped);
        Assert.True(Tutorial.IsControlTutorialCompleted);
        Assert.False(Game.Level.FirstTimePlay);

        // Every ship in Game.Upgrade.Ships is expected to be unlocked.
        _options.UnlockAllShips();
        Assert.All(Game.Upgrade.Ships, ship => Assert.True(ship.Unlocked));
    }
}
