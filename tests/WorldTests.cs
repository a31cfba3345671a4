/*
 * Each test starts with the player that Scene builds and keeps the body he sits in. It attaches
 * one world component or a few small ones, then moves the body or a joystick and runs time. The
 * asserts read global render settings, the player's flags and counters, animation clips, rigidbody
 * state and transforms.
 */
using UnityEngine;
using Xunit;

/// <summary>The world around the player, the weapons' clips and small parts.</summary>
public class WorldTests : Scene
{
    readonly MainPlayer player;
    readonly GameObject body;

    public WorldTests()
    {
        player = Player();
        body = GameObject.Find("ThePlayer");
    }

    [Fact]
    public void DayAndNightDriveTheSkyTheSunAndTheFogUnlessInRadiation()
    {
        RenderSettings.skybox = new Material();
        var cycle = Make("DayNight").AddComponent<DayNight>();
        cycle.Sun = Sound<Light>("Sun");
        cycle.FogMid = new Color(0.5f, 0.5f, 0.5f);
        cycle.FogNight = new Color(0.1f, 0.1f, 0.2f);
        // After 301 seconds the cycle's clock reads 300, giving a sky blend of 0.33, a sun at 0.6
        // and the middle fog. 400 seconds later the blend is 0.78, the sun is 0.2 and the fog
        // takes the night colour.
        Engine.Run(301, 1);
        Assert.Equal(300, cycle.thisTime);
        Assert.Equal(0.33f, RenderSettings.skybox.GetFloat("_Blend"));
        Assert.Equal(0.6f, cycle.Sun.intensity);
        Assert.Equal(cycle.FogMid, RenderSettings.fogColor);

        Engine.Run(400, 1);
        Assert.Equal(0.78f, RenderSettings.skybox.GetFloat("_Blend"));
        Assert.Equal(0.2f, cycle.Sun.intensity);
        Assert.Equal(cycle.FogNight, RenderSettings.fogColor);

        // After 250 more seconds the clock reads 850, TimeWaitMinus is set and the sun is off.
        Engine.Run(250, 1);
        Assert.True(cycle.TimeWaitMinus);
        Assert.Equal(850, cycle.thisTime);
        Assert.Equal(0f, cycle.Sun.intensity);

        // While the player is in radiation the cycle leaves the fog colour alone, so a red fog set
        // by hand survives a frame.
        player.AddRad = true;
        RenderSettings.fogColor = Color.red;
        Engine.Frame(1);
        Assert.Equal(Color.red, RenderSettings.fogColor);
    }

    [Fact]
    public void RadiationZoneAddsARadASecondWhileThePlayerIsIn()
    {
        var zone = Make("RadZone", at: new Vector3(20, 0, 0));
        Box(zone, 5, true);
        var drain = zone.AddComponent<RadDrain>();
        drain.FogColorRad = new Color(0, 1, 0);
        var sound = Sound<AudioSource>("RadSound");
        Engine.Frame();
        // The body's 2-unit box moves into the zone's 5-unit trigger at x 20. A frame later the
        // sound plays, the player is flagged and the fog takes the zone's colour, and 3.5 seconds
        // give 3 rads, one per full second.
        body.transform.position = zone.transform.position;
        Engine.Frame();
        Assert.True(sound.isPlaying);
        Assert.True(player.AddRad);
        Assert.Equal(drain.FogColorRad, RenderSettings.fogColor);
        Engine.Run(3.5f);
        Assert.Equal(3, player.Rads);

        body.transform.position = Vector3.zero;
        Engine.Frame();
        Assert.False(sound.isPlaying);
        Assert.False(player.AddRad);
        // The second already begun still counts.
        Engine.Run(1);
        Assert.Equal(4, player.Rads);
        Engine.Run(2);
        Assert.Equal(4, player.Rads);
    }

    [Fact]
    public void UnderwaterFogAndTheLiftBelowGround()
    {
        // With the water at height 10, the body at y 5 gets the blue underwater fog at density
        // 0.03, and at y 20 the grey fog.
        player.gameObject.AddComponent<UnderwaterEffekt>().WaterLevel = 10;
        body.AddComponent<PlayerReset>();
        Walk(new Vector3(0, 20, 0));
        Engine.Frame();
        Walk(new Vector3(0, 5, 0));
        Engine.Frame();
        Assert.Equal(new Color(0.22f, 0.65f, 0.77f, 0.5f), RenderSettings.fogColor);
        Assert.Equal(0.03f, RenderSettings.fogDensity);
        Walk(new Vector3(0, 20, 0));
        Engine.Frame();
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 0.5f), RenderSettings.fogColor);

        Walk(new Vector3(3, 5, 4));
        Engine.Frame();
        // Dropping below ground at (3,-1,4) lifts the body to y 80 with x and z kept, the
        // FPSCamera child moves with it, and the fog there is grey.
        Walk(new Vector3(3, -1, 4));
        Engine.Frame();
        Assert.Equal(new Vector3(3, 80, 4), body.transform.position);
        Assert.Equal(new Vector3(3, 80, 4), player.transform.position);
        Engine.Frame();
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 0.5f), RenderSettings.fogColor);
    }

    [Fact]
    public void FishingSpotLetsThePlayerFishWhileOnIt()
    {
        var spot = Make("Steg", at: new Vector3(20, 0, 0));
        Box(spot, 3, true);
        spot.AddComponent<StegFishing>();
        Engine.Frame();
        body.transform.position = spot.transform.position;
        Engine.Frame();
        // CanFish holds only while the body overlaps the spot's trigger.
        Assert.True(player.CanFish);
        body.transform.position = Vector3.zero;
        Engine.Frame();
        Assert.False(player.CanFish);
    }

    [Fact]
    public void JoystickPlaysTheWeaponsMovementOrIdleClipsOnlyWhileTheyMayIdle()
    {
        var pad = Make("Pad").AddComponent<Joystick>();
        var axe = Make("Axt").AddComponent<Animation>();
        var eagle = Make("DesertEagle").AddComponent<Animation>();
        // Axt and HeadBoober are given to no component, so the animation scripts reach their clips
        // through these object names.
        var ebr = Make("HeadBoober").AddComponent<Animation>();
        var bob = Make("HeadBob").AddComponent<HeadBob>();
        (bob.moveTouchPad, bob.Player) = (pad, player.gameObject);
        var eagleAnim = Make("EagleAnim").AddComponent<DesertEagleAnim>();
        (eagleAnim.moveTouchPad, eagleAnim.Player, eagleAnim.DesertEagle) = (pad, player.gameObject, eagle.gameObject);
        Make("EBRAnim").AddComponent<EBRANim>().moveTouchPad = pad;
        Engine.Frame();
        Assert.True(axe.IsPlaying("AxeIdle") && eagle.IsPlaying("DesertEagleIdle") && ebr.IsPlaying("EBRIdle"));

        foreach (var forwardOrBack in new[] { 1f, -1f })
        {
            // A pad pushed mostly forward or back, such as (0.2, 1) or (0.2, -1), puts all three
            // weapons on their movement clips. One pushed mostly sideways, (1, 0.2), leaves them
            // idle.
            pad.position = new Vector2(0.2f, forwardOrBack);
            Engine.Frame();
            Assert.True(axe.IsPlaying("AxeMovement") && eagle.IsPlaying("DesertEagleMovement") && ebr.IsPlaying("EBRMovement"));
            Assert.False(axe.IsPlaying("AxeIdle") || eagle.IsPlaying("DesertEagleIdle") || ebr.IsPlaying("EBRIdle"));
        }
        pad.position = new Vector2(1, 0.2f);
        Engine.Frame();
        Assert.True(axe.IsPlaying("AxeIdle") && eagle.IsPlaying("DesertEagleIdle") && ebr.IsPlaying("EBRIdle"));

        // With all three CanIdle flags cleared, a stop and then a forward push leave every weapon
        // clip stopped.
        player.AxeCanIdle = player.DesertEagleCanIdle = player.EBRCanIdle = false;
        pad.position = Vector2.zero;
        Engine.Frame();
        pad.position = new Vector2(0, 1);
        Engine.Frame();
        Assert.False(axe.isPlaying || eagle.isPlaying || ebr.isPlaying);
    }

    [Fact]
    public void DeerWalksTowardItsWaypointAndFreezesInThePause()
    {
        var deer = Make("Deer");
        var body = deer.AddComponent<Rigidbody>();
        var walk = deer.AddComponent<Animation>();
        var ai = deer.AddComponent<DeerAI>();
        (ai.Waypoint1, ai.Waypoint2, ai.Waypoint3, ai.Waypoint4) = (Make("W1", at: new Vector3(100, 0, 0)).transform, Make("W2", at: new Vector3(10, 0, 100)).transform, Make("W3").transform, Make("W4").transform);
        ai.speed = 2;
        Engine.Run(1);
        Assert.True(walk.isPlaying);
        // At speed 2 for one second the deer covers more than 1.9 along x toward W1 at (100,0,0),
        // with z unchanged and facing +x. By about 5 seconds it has speed 0 and all constraints
        // frozen.
        Assert.True(deer.transform.position.x > 1.9f && deer.transform.position.z == 0);
        Assert.True(deer.transform.forward.x > 0.5f);
        Engine.Run(4.1f);
        Assert.Equal(0, ai.speed);
        Assert.Equal(RigidbodyConstraints.FreezeAll, body.constraints);
        var stopped = deer.transform.position;
        Engine.Run(1);
        Assert.Equal(stopped, deer.transform.position);

        // After the pause it walks on toward the second waypoint, turned to it.
        Engine.Run(16);
        Assert.Equal(RigidbodyConstraints.None, body.constraints);
        Assert.True(deer.transform.position.z > 0.9f && deer.transform.forward.z > 0.5f);
    }

    [Fact]
    public void SmallPartsHideShowFollowAndPush()
    {
        var hidden = Make("Hidden");
        hidden.AddComponent<ActiveFalse>();
        var board = Make("Board").AddComponent<Renderer>();
        Make("Billboard").AddComponent<Billboard>().board = board;
        var target = Make("Target", at: new Vector3(1, 2, 3));
        target.transform.rotation = Quaternion.Euler(0, 90, 0);
        var follower = Make("Follower").AddComponent<FollowTransform>();
        (follower.targetTransform, follower.faceForward) = (target.transform, true);
        var pushed = Make("Pushed").AddComponent<Rigidbody>();
        pushed.gameObject.AddComponent<DownForce>();
        Engine.Run(0.1f);
        // After 0.1 seconds, ActiveFalse has switched its object off, and the billboard shows
        // IndieEffects' render texture. The follower sits on the target facing its turned forward,
        // and the rigidbody carries a downward force of 25.
        Assert.False(hidden.active);
        Assert.Same(IndieEffects.renderTexture, board.material.mainTexture);
        Assert.Equal(target.transform.position, follower.transform.position);
        Assert.True(Near(target.transform.forward, follower.transform.forward));
        Assert.True(Near(new Vector3(0, -25, 0), pushed.force));
    }
}
