/*
 * Drives the offroad scene through simulated frames to check three helper behaviours. First, a
 * smooth-follow camera eases toward a spot behind and above a moved target. Second, a timed
 * activator switches objects on and off, destroys them and detaches them at set delays. Third, the
 * same activator, given new entries before any frame runs, destroys an object and then reloads the
 * level. Each frame passes 0.1 s, so frame counts convert straight to seconds.
 */
using UnityEngine;
using UnityStandardAssets.Utility;
using Xunit;

public class HelperTests : Session
{
    [Fact]
    public void FollowCameraClosesOnItsPlaceBehindAndAboveTheTarget()
    {
        Scenes.Open("offroad");
        var target = Find<OffroadGamePlay>().transformm[0];
        var camera = Find<SmoothFollow>().transform;
        target.position = new Vector3(0f, 2f, 0f);
        target.eulerAngles = new Vector3(0f, 90f, 0f);
        Frames(1);

        // One frame of 0.1 s: rotation damping 3 turns 30% of the way, height damping 2 rises 20%.
        Assert.Equal(27f, camera.eulerAngles.y, 2);
        Assert.Equal(1.4f, camera.position.y, 3);
        // The x offset is the camera sitting 10 units behind a target it has so far turned only 27
        // degrees toward. The height of 1.4 matches a climb from 0 toward the final 7, which is
        // the target's 2 plus 5.
        Assert.Equal(-10f * System.MathF.Sin(27f * System.MathF.PI / 180f), camera.position.x, 3);
        // After 20 more seconds the camera has settled. It faces along +x at yaw 90, so "behind"
        // means x of -10 and z of 0.
        Frames(200);
        Assert.Equal(-10f, camera.position.x, 2);
        Assert.Equal(7f, camera.position.y, 2);
        Assert.Equal(0f, camera.position.z, 2);
        Assert.Equal(90f, camera.eulerAngles.y, 2);
    }

    [Fact]
    public void TimedObjectsActDeactivateAndDestroyAfterTheirDelays()
    {
        Scenes.Open("offroad");
        var countdown = GameObject.Find("Countdown");
        var spark = GameObject.Find("Spark");
        var dust = GameObject.Find("StartDust");
        var go = Find<TimedObjectActivator>().entries.entries[1].target;
        // 29 frames reach 2.9 s and 2 more reach 3.1 s. The countdown switching off and entry 1's
        // target switching on must both fall between those two times.
        Frames(29);
        Assert.Equal((true, false), (countdown.activeSelf, go.activeSelf));
        Frames(2);
        Assert.Equal((false, true), (countdown.activeSelf, go.activeSelf));
        // A destroyed Unity object converts to false, so these asserts test destruction. At 5.1 s
        // the dust is gone, while the spark still exists and has been detached from its parent.
        Assert.True(dust);
        Frames(20);
        Assert.False(dust);
        Assert.True(spark);
        Assert.Null(spark.transform.parent);
    }

    [Fact]
    public void TimedActivatorDestroysAndReloadsTheLevel()
    {
        Scenes.Open("offroad");
        var game = Find<OffroadGamePlay>();
        var countdown = GameObject.Find("Countdown");
        // The entries are swapped before any frame runs, so the activator acts only on these two.
        Find<TimedObjectActivator>().entries.entries = new[]
        {
            new TimedObjectActivator.Entry { target = countdown, action = TimedObjectActivator.Action.Destroy, delay = 1f },
            new TimedObjectActivator.Entry { action = TimedObjectActivator.Action.ReloadLevel, delay = 2f },
        };
        // At 1.1 s only the destroy entry has fired; the same gameplay instance is still loaded.
        Frames(11);
        Assert.False(countdown);
        Assert.Same(game, Find<OffroadGamePlay>());
        // At 2.1 s the reload has fired: a new gameplay instance exists and the old one reads as
        // destroyed.
        Frames(10);
        Assert.NotSame(game, Find<OffroadGamePlay>());
        Assert.False(game);
    }
}
