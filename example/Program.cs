// The start: plays the host's part through the stand-in Engine, as Unity loads and runs the
// scripts and as the debug panel shows SROptions.
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    private static Ship _ship;
    private static Health _health;

    public static void Main()
    {
        // Invokes each static method marked [RuntimeInitializeOnLoadMethod] in the scripts'
        // assembly before any scene object exists.
        Engine.Load(typeof(CheatPropertyUpdate).Assembly);

        // The level, laid out as its scene would.
        new GameObject("Main Camera").AddComponent<Camera>();
        new GameObject("DonutEffects").AddComponent<DonutEffects>();
        var shipObject = new GameObject("Ship");
        // The ship stays inactive while its components are added. Health's Awake copies Max into
        // Current, so it must wait until Max is 3. SetActive(true) then wakes Health with 3 and
        // wakes Ship, which makes itself Game.Player.Ship.
        shipObject.SetActive(false);
        _health = shipObject.AddComponent<Health>();
        _health.Max = 3;
        _ship = shipObject.AddComponent<Ship>();
        shipObject.AddComponent<DestroyOnOutOfHealth>();
        shipObject.SetActive(true);

        // The panel's part: its options, and what it is told.
        var options = SROptions.Current;
        foreach (var member in typeof(SROptions).GetMembers().Where(m => m.IsDefined(typeof(SROptions.DisplayNameAttribute))))
            Console.WriteLine(member.GetCustomAttribute<CategoryAttribute>().Category + " / " + member.GetCustomAttribute<SROptions.DisplayNameAttribute>().Name);
        options.PropertyChanged += (sender, propertyName) => Console.WriteLine("PropertyChanged: " + propertyName);
        Engine.Frame();

        options.Cheat_Money = 1000;
        Engine.Frame();
        Print("Coins set through the panel");

        Game.Money.Current = 250;
        Engine.Frame();
        Print("Coins changed outside the panel");

        options.AddBomb();
        Print("AddBomb");

        // Each pass takes one health and runs a frame. The loop ends only once the ship is
        // destroyed, because a destroyed object compares equal to null. With Max 3, Deplete
        // reaches 0 on the third pass.
        while (_ship != null)
        {
            options.Health_DecreaseHealth();
            Engine.Frame();
        }
        options.AddBomb();
        Print("Decrease until the ship is gone, then AddBomb");

        Blocker.Show(new LocalizedText("Connecting"));
        Blocker.Hide(1f);
        Engine.Frame();
        Print("Blocker shown, Hide(1)");
        // Each frame adds 1/60 s of unscaled time, so these 61 frames carry the clock past the 1 s
        // given to Hide.
        for (int i = 0; i < 61; i++)
            Engine.Frame();
        Print("One second later");

        DonutOffer.Show();
        Print("DonutOffer shown");
        // Reads the shown offer from DonutOffer's private static _instance by reflection, to reach
        // its video button.
        var offer = (DonutOffer)typeof(DonutOffer).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        if (offer.VideoButton.enabled)
            offer.BroadcastMessage("OnWatchVideoClick", SendMessageOptions.RequireReceiver);
        // Running a frame after each step until the enumerator ends waits for it, as a coroutine
        // yielding it would.
        var wait = DonutOffer.WaitForClose();
        while (wait.MoveNext())
            Engine.Frame();
        Print("Video watched, offer closed");
    }

    private static void Print(string step)
    {
        // After the loop, _ship still holds the destroyed Ship. BombCount therefore reads as a
        // plain field, while _ship != null gives false.
        Console.WriteLine("{0}: coins {1}, bombs {2}, health {3}, ship {4}, blocker {5}, offer {6}, DoubleUltraCoin {7}",
            step, Game.Money.Current, _ship.BombCount, _health.Current, _ship != null, Blocker.Instance != null, DonutOffer.Visible, DonutEffects.DoubleUltraCoin);
    }
}
