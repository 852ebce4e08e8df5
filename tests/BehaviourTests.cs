/*
 * Drives scene components one engine frame at a time and checks where they move, whether they are
 * destroyed or deactivated, and what they draw. Each test builds its own objects with Create,
 * which sets named fields while the object is still inactive, then calls Frames to advance the
 * engine before asserting. A destroyed object compares equal to null, and the tests use that to
 * detect destruction. The shared SceneTest constructor resets saved prefs, the debug flag, ad
 * state and the player's ship before every test.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class BehaviourTests : SceneTest
{
    [Fact]
    public void AttachToTextSitsBesideTheTextAndMeasuresOnlyWhenItChanges()
    {
        var label = Create<tk2dTextMesh>("text", "abcd");
        label.transform.position = new Vector3(3, 0, 0);
        // With the text at x = 3 and padding 0.5, the follower with Align 1 ends at 4.5 and the
        // one with the default Align ends at 1.5. For "abcd" each sits 1.5 from the text's
        // position, on its own side.
        var right = Create<AttachToText>("TextObject", label, "Align", 1, "Padding", 0.5f);
        var left = Create<AttachToText>("TextObject", label, "Padding", 0.5f);
        Frames(1);
        Assert.Equal(4.5f, right.transform.position.x);
        Assert.Equal(1.5f, left.transform.position.x);
        // Moving only the text leaves the follower at 4.5 on the next frame, so its position is
        // recomputed only when the text changes.
        label.transform.position = new Vector3(0, 0, 0);
        Frames(1);
        Assert.Equal(4.5f, right.transform.position.x);
        // With the label now at x = 0, changing the text to "ab" moves the follower to 1, so a
        // text change picks up both the new width and the current position.
        label.text = "ab";
        Frames(1);
        Assert.Equal(1f, right.transform.position.x);
    }

    [Fact]
    public void BlockerShowsTextOrSpinnerAndHideRemovesIt()
    {
        Blocker.Show(new LocalizedText("Loading"));
        var first = Blocker.Instance;
        // GetComponentsInChildren includes the root's own Transform at index 0, so indices 1 and 3
        // are child objects in hierarchy order.
        var parts = first.GetComponentsInChildren<Transform>();
        Assert.Equal(new[] { "Loading", "Loading" }, first.GetComponentsInChildren<tk2dTextMesh>().Select(t => t.text));
        // When text is given, both text meshes show it and the child at index 3 stays inactive.
        Assert.False(parts[3].gameObject.activeSelf);
        // Showing again replaces the blocker, and the old instance is destroyed by the next frame.
        // The new one, shown without text, has index 1 inactive and index 3 active.
        Blocker.Show();
        Frames(1);
        Assert.True(first == null);
        parts = Blocker.Instance.GetComponentsInChildren<Transform>();
        Assert.False(parts[1].gameObject.activeSelf);
        Assert.True(parts[3].gameObject.activeSelf);
        // Hide with a delay of 1 keeps the blocker visible after 30 frames, and by frame 70 it has
        // removed it and cleared IsVisible.
        Blocker.Hide(1f);
        Frames(30);
        Assert.True(Blocker.IsVisible);
        Frames(40);
        Assert.True(Blocker.Instance == null);
        Assert.False(Blocker.IsVisible);
    }

    [Fact]
    public void BlockerHideIsCancelledWhenItsBlockerIsReplaced()
    {
        Blocker.Show();
        Blocker.Hide(1f);
        // Replacing the blocker before the delayed hide ends means that hide no longer applies.
        // After 70 frames, longer than the delayed hide took in the previous test, the new blocker
        // is still visible.
        Blocker.Show();
        Frames(70);
        Assert.True(Blocker.IsVisible);
        Blocker.Hide();
        Frames(1);
    }

    [Fact]
    public void DestroyAfterTimeDestroysItsObjectLifeTimeAfterStart()
    {
        // A LifeTime of 0.5 is expected to survive 20 frames and be gone within 40.
        var timed = Create<DestroyAfterTime>("LifeTime", 0.5f);
        Frames(20);
        Assert.False(timed == null);
        Frames(20);
        Assert.True(timed == null);
    }

    [Fact]
    public void DestroyIfOutOfScreenDestroysWhatLeavesTheCameraView()
    {
        // An orthographic size of 5 shows 5 units above and below the centre, and aspect 2 makes
        // that 10 units left and right of the camera at the origin.
        var camera = Create<Camera>("orthographicSize", 5f, "aspect", 2f);
        var inside = Create<DestroyIfOutOfScreen>();
        // The point (9, 4.5) lies inside both half-extents and survives, while y = 6 exceeds 5 and
        // is destroyed after one frame.
        inside.transform.position = new Vector3(9, 4.5f, 0);
        var above = Create<DestroyIfOutOfScreen>();
        above.transform.position = new Vector3(0, 6, 0);
        Frames(1);
        Assert.False(inside == null);
        Assert.True(above == null);
        // x = -10.5 lies past the left edge at -10, so the object that was visible is destroyed
        // once it leaves.
        inside.transform.position = new Vector3(-10.5f, 0, 0);
        Frames(1);
        Assert.True(inside == null);
        UnityEngine.Object.Destroy(camera.gameObject);
        Frames(1);
    }

    [Fact]
    public void DestroyOnAnimationFinishTurnsAtStartAndDestroysWhenTheAnimatorStops()
    {
        var turned = Create<tk2dSpriteAnimator>();
        turned.gameObject.AddComponent<DestroyOnAnimationFinish>();
        var still = Create<tk2dSpriteAnimator>();
        // rotate is on by default. Turning it off before the first frame keeps the z rotation at
        // 0.
        still.gameObject.AddComponent<DestroyOnAnimationFinish>().rotate = false;
        Frames(1);
        Assert.NotEqual(0f, turned.transform.rotation.eulerAngles.z);
        Assert.Equal(0f, still.transform.rotation.eulerAngles.z);
        // Stopping one animator destroys only its object after a frame, and the other object stays
        // until its own animator stops.
        turned.Playing = false;
        Frames(1);
        Assert.True(turned == null);
        Assert.False(still == null);
        still.Playing = false;
        Frames(1);
    }

    [Fact]
    public void DestroyOnFinishPathDestroysOnTheMessage()
    {
        var follower = Create<DestroyOnFinishPath>();
        // BroadcastMessage delivers OnFinishPath to components on the object and its children, and
        // DontRequireReceiver stops it from failing when nothing handles the message.
        follower.BroadcastMessage("OnFinishPath", SendMessageOptions.DontRequireReceiver);
        Frames(1);
        Assert.True(follower == null);
    }

    [Fact]
    public void DestroyOnOutOfHealthDestroysTheShipOnlyWhileEnabled()
    {
        var ship = CreateShip();
        var destroyer = ship.GetComponent<DestroyOnOutOfHealth>();
        // While the destroyer is disabled, an OutOfHealthEvent sent straight to the ship leaves it
        // in place.
        destroyer.enabled = false;
        NEvent.Send(ship.gameObject, new OutOfHealthEvent());
        Frames(1);
        Assert.False(ship == null);
        destroyer.enabled = true;
        // CreateShip gives a Max of 3, so the ship survives the first two decreases and is
        // destroyed after the third drains it.
        for (int i = 0; i < 3; i++)
        {
            Assert.False(ship == null);
            SROptions.Current.Health_DecreaseHealth();
            Frames(1);
        }
        Assert.True(ship == null);
    }

    [Fact]
    public void DisableForPlatformsSetsTheStateByPlatformOrDevelopmentBuild()
    {
        // The object that lists Standalone is expected to be deactivated on creation, while the
        // one that lists Android stays active.
        var listed = Create<DisableForPlatforms>("PlatformsDisable", new[] { GamePlatform.Standalone });
        var other = Create<DisableForPlatforms>("PlatformsDisable", new[] { GamePlatform.Android });
        // The base constructor turns the debug-build flag on, and with it on the development
        // object ends inactive even though StateForSelectedPlatforms is true.
        var development = Create<DisableForPlatforms>("PlatformsDisable", new[] { GamePlatform.Standalone },
            "StateForSelectedPlatforms", true, "IgnorePlatformIfDevelopement", true);
        Assert.False(listed.gameObject.activeSelf);
        Assert.True(other.gameObject.activeSelf);
        Assert.False(development.gameObject.activeSelf);
        // Clearing the flag and reactivating the object runs the check again, and the object now
        // stays active, matching StateForSelectedPlatforms.
        Debug.isDebugBuild = false;
        development.gameObject.SetActive(true);
        Assert.True(development.gameObject.activeSelf);
    }

    [Fact]
    public void EnemyPathMirrorsXWhenFlippedThenAddsTheOffset()
    {
        var first = new GameObject("First").transform;
        first.position = new Vector3(2, 1, 0);
        var second = new GameObject("Second").transform;
        second.position = new Vector3(-3, 0, 0);
        var path = Create<EnemyPath>("Points", new[] { first, second });
        // With offset (1, 0, 0) and flip on, (2, 1, 0) mirrors to (-2, 1, 0) and adding 1 gives
        // (-1, 1, 0). In the same way (-3, 0, 0) becomes (3, 0, 0) and then (4, 0, 0).
        Assert.Equal(new[] { new Vector3(-1, 1, 0), new Vector3(4, 0, 0) }, path.GetPath(new Vector3(1, 0, 0), true));
    }

    [Fact]
    public void EnemyPathGizmoDrawsWhenSelectedOrAlwaysForTwoPointsOrMore()
    {
        // Both points sit at the origin, so a drawn path prints two zero vectors.
        var points = new[] { new GameObject("First").transform, new GameObject("Second").transform };
        var always = Create<EnemyPath>("Points", points, "ShowGizmosAlways", true);
        // Without ShowGizmosAlways the path draws only when selected, and with it only the
        // unselected call draws. A single point draws nothing either way.
        Assert.Equal("Path: (0, 0, 0) (0, 0, 0)", Drawn(Create<EnemyPath>("Points", points), "OnDrawGizmosSelected"));
        Assert.Equal("", Drawn(always, "OnDrawGizmosSelected"));
        Assert.Equal("Path: (0, 0, 0) (0, 0, 0)", Drawn(always, "OnDrawGizmos"));
        Assert.Equal("", Drawn(Create<EnemyPath>("Points", points.Take(1).ToArray()), "OnDrawGizmosSelected"));
        Assert.Equal("", Drawn(Create<EnemyPath>("Points", points.Take(1).ToArray(), "ShowGizmosAlways", true), "OnDrawGizmos"));
    }

    private static string Drawn(EnemyPath path, string editorCall)
    {
        // Console output goes to a StringWriter during the broadcast and is then restored, so the
        // returned text holds only what the gizmo call wrote, trimmed of its line ending.
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        path.BroadcastMessage(editorCall, SendMessageOptions.DontRequireReceiver);
        Console.SetOut(console);
        return output.ToString().Trim();
    }

    [Fact]
    public void FinalBossEmotionStepsTheSpriteThenDestroysItsParent()
    {
        var boss = new GameObject("Boss");
        var emotion = new GameObject("Emotion");
        emotion.transform.parent = boss.transform;
        var sprite = emotion.AddComponent<FlashSprite>();
        sprite.FrameCount = 230;
        var script = emotion.AddComponent<FinalBossEmotion>();
        script.ButtonStartFrame = 150;
        script.ButtonEndFrame = 160;
        // The sprite has 230 frames and a button window of 150 to 160. After 109 frames it is on
        // frame 150, ten more frames move it to 218, and the parent boss is destroyed on the 130th
        // frame overall.
        Frames(109);
        Assert.Equal(150, sprite.CurrentFrame);
        Frames(10);
        Assert.Equal(218, sprite.CurrentFrame);
        Frames(10);
        Assert.False(boss == null);
        Frames(1);
        Assert.True(boss == null);
    }
}
