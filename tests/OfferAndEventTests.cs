/*
 * Checks the donut offer's video flow and the NEvent listener system. Offer reads the private
 * static _instance by reflection so a test can press the open offer's button. FramesUntilClosed
 * steps the engine while WaitForClose's enumerator keeps running, capped at 200 frames. Receive
 * attaches a listener, sends one event, detaches the listener and asserts that the very same
 * instance arrived, which also shows that delivery happens inside Send.
 */
using System;
using System.Reflection;
using SimpleJSON;
using UnityEngine;
using Xunit;

public class OfferAndEventTests : SceneTest
{
    private static DonutOffer Offer()
    {
        return (DonutOffer)typeof(DonutOffer).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
    }

    private static int FramesUntilClosed()
    {
        int frames = 0;
        var wait = DonutOffer.WaitForClose();
        // frames < 200 is tested first, so once the cap is hit MoveNext is not called again. The
        // count then stops at 200, outside the expected 55 to 65.
        for (; frames < 200 && wait.MoveNext(); frames++)
            Engine.Frame();
        return frames;
    }

    [Fact]
    public void WatchedVideoGivesTheBonusAndClosesTheOffer()
    {
        Create<DonutEffects>();
        DonutOffer.Show();
        Assert.True(DonutOffer.Visible);
        var offer = Offer();
        // The base constructor enables ads, so the click grants DoubleUltraCoin at once and
        // disables the video button. The offer then closes within 55 to 65 frames.
        offer.OnWatchVideoClick();
        Assert.True(DonutEffects.DoubleUltraCoin);
        Assert.False(offer.VideoButton.enabled);
        Assert.InRange(FramesUntilClosed(), 55, 65);
        Assert.False(DonutOffer.Visible);
    }

    [Fact]
    public void OfferIgnoresOtherPlacementsAndClosesWithoutBonusOnAFailedVideo()
    {
        Create<DonutEffects>();
        // With ads disabled, showing placement 1 leaves the offer open for 70 frames. The click
        // still closes it in the same window, but without the bonus.
        AdvertisingManager.Instance.IsDisabled = true;
        DonutOffer.Show();
        AdvertisingManager.Instance.Show((Placement)1);
        Frames(70);
        Assert.True(DonutOffer.Visible);
        Offer().OnWatchVideoClick();
        Assert.InRange(FramesUntilClosed(), 55, 65);
        Assert.False(DonutEffects.DoubleUltraCoin);
    }

    private static T Receive<T>(GameObject target, T e) where T : MiratraEvent
    {
        T received = null;
        Action<T> listener = r => received = r;
        NEvent.AddListener(target, listener);
        NEvent.Send(target, e);
        NEvent.RemoveListener(target, listener);
        Assert.Same(e, received);
        return received;
    }

    [Fact]
    public void EventsCarryTheirDataToListenersOnTheirObject()
    {
        var target = new GameObject("Target");
        // Each event's constructor arguments are read back through its properties, and events
        // without data only have to arrive.
        Assert.Equal(120f, Receive(target, new BPMEvent(120f)).Bpm);
        Assert.Equal(2, Receive(target, new BeatEvent(2)).TrackNum);
        Receive(target, new BombEvent());
        Assert.Equal(3, Receive(target, new DifficultyChangeEvent(3)).NewDifficulty);
        var enemy = Create<Enemy>();
        Assert.Same(enemy, Receive(target, new EnemyDestroyEvent { Enemy = enemy }).Enemy);
        // The E events are shared instances, so the same object is sent each time.
        Receive(target, EnemyHitEvent.E);
        Receive(target, GetBonusEvent.E);
        Receive(target, GetCoinEvent.E);
        Receive(target, GrazeEvent.E);
        Assert.Equal(4, Receive(target, new HealEvent(4)).Power);
        var hit = Receive(target, new HitEvent(5, new Vector3(1, 2, 0)));
        Assert.Equal(5, hit.Power);
        Assert.Equal(new Vector3(1, 2, 0), hit.Position);
        Receive(target, new MusicCompleteEvent());
        Assert.Equal(1.5f, Receive(target, new MusicTimeEvent(1.5f)).Time);
        Receive(target, new MusicUpdateEvent());
        Receive(target, new OutOfHealthEvent());
        Receive(target, PlayerHitEvent.E);
        // Empty JSON nodes are enough here because only reference identity is checked.
        var parameters = new JSONNode();
        var group = new JSONNode();
        var shoot = Receive(target, new PlayerShootEvent(WeaponType.Secondary, PlayerShootEventState.Stop, parameters, group));
        Assert.Equal(WeaponType.Secondary, shoot.Type);
        Assert.Equal(PlayerShootEventState.Stop, shoot.State);
        Assert.Same(parameters, shoot.Parameters);
        Assert.Same(group, shoot.GroupParameters);
        Receive(target, StartLevelEvent.E);
    }

    [Fact]
    public void NEventDeliversOnlyToItsTypeAndObjectUntilRemoved()
    {
        var target = new GameObject("Target");
        int hits = 0;
        int others = 0;
        // Keeping the HitEvent handler in a variable lets RemoveListener find it. The other two
        // listeners are inline and stay attached: one is for a different event type and one is on
        // a different object.
        Action<HitEvent> onHit = e => hits++;
        NEvent.AddListener(target, onHit);
        NEvent.AddListener<BombEvent>(target, e => others++);
        NEvent.AddListener<HitEvent>(new GameObject("Other"), e => others++);
        NEvent.Send(target, new HitEvent(1, new Vector3()));
        Assert.Equal(1, hits);
        Assert.Equal(0, others);
        // After removal, a second HitEvent leaves hits at 1.
        NEvent.RemoveListener(target, onHit);
        NEvent.Send(target, new HitEvent(1, new Vector3()));
        Assert.Equal(1, hits);
    }
}
