/*
 * Builds spring pads at runtime and touches them with the running role's item box. The tests check
 * the launch along the waypoints, the single-use trigger and Reset, and camera easing when a
 * second pad is hit mid-path. Pad gives each pad a collider, a travel time of 1.5 seconds, an
 * Animation and one child per waypoint. Touch fires the trigger and steps one frame, so the
 * reaction can be checked at once.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SpringPadTests
{
    static GoToTargetTriggerPoint Pad(string name, params Vector3[] points)
    {
        GameObject pad = new GameObject(name);
        pad.AddComponent<BoxCollider>();
        GoToTargetTriggerPoint point = pad.AddComponent<GoToTargetTriggerPoint>();
        point.time = 1.5f;
        point.springAnim = pad.AddComponent<Animation>();
        foreach (Vector3 p in points)
        {
            GameObject waypoint = new GameObject("Point");
            waypoint.transform.SetParent(pad.transform);
            waypoint.transform.position = p;
        }
        // The waypoint children exist before this frame runs.
        Engine.Step(Play.Frame);
        return point;
    }

    static Role Runner
    {
        get { return SingletonNoMono<RoleService>.Instance.GetRunningRole(); }
    }

    static void Touch(GoToTargetTriggerPoint pad, Collider col = null)
    {
        // With no collider given, the runner's item box is used, and it is the only collider that
        // launches.
        Engine.Trigger(pad.gameObject, col ?? Runner.GetItemBox);
        Engine.Step(Play.Frame);
    }

    [Fact]
    public void Touch_LaunchesTheRoleThroughTheWaypoints_WithSpringSoundEffectAndCameraEase()
    {
        Play.Boot("GameScreen");
        GoToTargetTriggerPoint pad = Pad("Pad", new Vector3(0f, 1f, 5f), new Vector3(0f, 2f, 10f), new Vector3(0f, 0f, 15f));
        Touch(pad);
        Assert.False(pad.GetComponent<BoxCollider>().enabled);
        Assert.True(pad.springAnim.isPlaying);
        Assert.NotNull(Engine.Find("40070"));
        Assert.NotNull(Camera.main.transform.Find("item_tancuan"));
        Assert.Equal(1.5f, GameData.Instance.GotoTargetTime);
        Assert.Equal(GameData.Instance.lerpCameraPos, GameData.Instance.smoothFollow.LerpPos);
        Assert.True(Runner.AnimController.isGotoTarget);
        // Three waypoints over 1.5 seconds: after 0.5 seconds the role is near the first one, at z
        // 5 within 0.5, and at 1.6 seconds in all it sits exactly on the last one.
        Engine.Wait(0.5f);
        Assert.Equal(5f, Runner.transform.position.z, 0.5f);
        Assert.True(Camera.main.transform.localPosition.y > 2f);
        Engine.Wait(1.1f);
        Assert.Equal(new Vector3(0f, 0f, 15f), Runner.transform.position);
        Assert.False(Runner.AnimController.isGotoTarget);
    }

    [Fact]
    public void Touch_LaunchesOnlyOnTheRolesItemBox_AndOnlyOnceUntilReset()
    {
        Play.Boot("GameScreen");
        GoToTargetTriggerPoint pad = Pad("Pad", new Vector3(0f, 0f, 10f));
        BoxCollider other = new GameObject("Body").AddComponent<BoxCollider>();
        // Any other collider leaves the pad armed and the role still.
        Touch(pad, other);
        Assert.True(pad.GetComponent<BoxCollider>().enabled);
        Assert.False(Runner.AnimController.isGotoTarget);

        Touch(pad);
        Engine.Wait(1.6f);
        // After the run ends, a second touch fails while the collider is disabled. Reset
        // re-enables it, stops the animation and rewinds its single state to 0.
        Runner.transform.position = Vector3.zero;
        Touch(pad);
        Assert.False(Runner.AnimController.isGotoTarget);

        pad.Reset();
        Assert.True(pad.GetComponent<BoxCollider>().enabled);
        Assert.False(pad.springAnim.isPlaying);
        Assert.Equal(0f, pad.springAnim.Cast<AnimationState>().Single().time);
        Touch(pad);
        Assert.True(Runner.AnimController.isGotoTarget);
    }

    [Fact]
    public void Touch_WhileAlreadyOnAPath_LeavesTheCameraEaseAsItWas()
    {
        Play.Boot("GameScreen");
        GoToTargetTriggerPoint first = Pad("First", new Vector3(0f, 0f, 10f));
        GoToTargetTriggerPoint second = Pad("Second", new Vector3(0f, 0f, 20f));
        Touch(first);
        float easedAt = GameData.Instance.smoothFollow.CurTime;
        // A touch 0.5 seconds into the first path keeps the camera ease time, yet the run still
        // ends at z 20.
        Engine.Wait(0.5f);
        Touch(second);
        Assert.Equal(easedAt, GameData.Instance.smoothFollow.CurTime);
        Engine.Wait(1.6f);
        Assert.Equal(new Vector3(0f, 0f, 20f), Runner.transform.position);
    }
}
