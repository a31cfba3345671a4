/*
 * Sentry builds the same hierarchy for each test: a root with a 30-unit trigger, a Turret with a
 * 20-unit trigger and SentryAI's light, a TurretShooter with a 10-unit trigger that SentryMove and
 * SentryAI share, a ColliderObject sensor with a 40-unit trigger, and flame and smoke emitters.
 * The constructor puts the player at the origin and the drone near him. Tests move the player,
 * obstacles or the sentry, run time, and read light colours, health, speeds, tags, clones and the
 * drone's state.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Sentries (range triggers on the root, turret and shooter, a sensor) and the drone.</summary>
public class SentryTests : Scene
{
    /// <summary>
    /// Pure green, yellow and red go to SentryAI so that each range can be told apart by the
    /// light's exact colour.
    /// </summary>
    static readonly Color Normal = new Color(0, 1, 0), Detect = new Color(1, 1, 0), Warn = new Color(1, 0, 0);
    readonly MainPlayer player;
    readonly RayMain drone;

    public SentryTests()
    {
        player = Player();
        drone = Drone(new Vector3(0, 5, -3), new Vector3(0, 5, -2));
    }

    static SentryMove Sentry(Vector3 at)
    {
        var root = Make("Sentry", "Sentry", at);
        Box(root, 30, true);
        root.AddComponent<Rigidbody>();
        var move = root.AddComponent<SentryMove>();
        move.Turret = Make("Turret", at: at, parent: root);
        Box(move.Turret, 20, true);
        var ai = move.Turret.AddComponent<SentryAI>();
        ai.DetectLight = move.Turret.AddComponent<Light>();
        (ai.NormalColor, ai.DetectColor, ai.WarningColor) = (Normal, Detect, Warn);
        move.TurretShooter = ai.SentryShooter = Make("TurretShooter", at: at, parent: root);
        Box(move.TurretShooter, 10, true);
        var shoot = move.TurretShooter.AddComponent<SentryShoot>();
        shoot.RaySpawnPoint = Make("RaySpawnPoint", at: at, parent: move.TurretShooter);
        shoot.MuzzleFlash = Make("MuzzleFlash", parent: move.TurretShooter).AddComponent<ParticleEmitter>();
        shoot.ShootSound = Make("ShootSound", parent: move.TurretShooter).AddComponent<AudioSource>();
        move.ColliderObject = Make("ColliderObject", at: at, parent: root);
        Box(move.ColliderObject, 40, true);
        move.ColliderObject.AddComponent<OnTriggerEnterS>();
        move.Flames1 = Make("Flames1", parent: root).AddComponent<ParticleEmitter>();
        move.Flames2 = Make("Flames2", parent: root).AddComponent<ParticleEmitter>();
        move.Smoke = Make("Smoke", parent: root).AddComponent<ParticleEmitter>();
        return move;
    }

    [Fact]
    public void TurretTurnsToThePlayerInRangeWithItsLightColours()
    {
        var ai = Sentry(new Vector3(0, 0, 30)).Turret.GetComponent<SentryAI>();
        Engine.Frame();
        Assert.Equal(Normal, ai.DetectLight.color);
        Walk(new Vector3(8, 0, 22));
        Engine.Run(5);
        Assert.Equal(Detect, ai.DetectLight.color);
        // Worked example: with the sentry at (0,0,30) and the player at (8,0,22), the offset is
        // (8,0,-8). That is inside the turret's half-size of 10 but outside the shooter's
        // half-size of 5, so the light is yellow, and the turret faces (8,0,-8)/11.31, about
        // (0.707,0,-0.707).
        Assert.True(Vector3.Distance(new Vector3(0.707f, 0, -0.707f), ai.transform.forward) < 0.01f);
        Walk(new Vector3(2, 0, 28));
        // At (2,0,28) the offset (2,0,-2) is inside the shooter's box, and 0.04 seconds is enough
        // for the red warning.
        Engine.Run(0.04f);
        Assert.Equal(Warn, ai.DetectLight.color);
        Walk(Vector3.zero);
        Engine.Frame();
        Assert.Equal(Normal, ai.DetectLight.color);
    }

    [Fact]
    public void ShooterHitsThePlayerInRangeAndClearsWhenHeLeaves()
    {
        var shoot = Sentry(new Vector3(0, 0, 30)).TurretShooter.GetComponent<SentryShoot>();
        Engine.Frame();
        Walk(new Vector3(2, 0, 28));
        // Health starts at 100, and 0.1 seconds in range give five hits, each with one muzzle
        // emission. Once the player leaves, the sound and warning stop and no more damage lands.
        Engine.Run(0.1f);
        // Each hit takes Damage, a fraction of a point.
        Assert.Equal(100 - 5 * shoot.Damage, player.Health, 0.0001f);
        Assert.Equal(5, shoot.MuzzleFlash.emitted);
        Assert.True(shoot.ShootSound.isPlaying && shoot.Warning);
        Walk(Vector3.zero);
        Engine.Frame();
        Assert.False(shoot.ShootSound.isPlaying || shoot.Warning);
        Assert.Equal(100 - 5 * shoot.Damage, player.Health, 0.0001f);
    }

    [Fact]
    public void SentryPatrolsTurnsChasesAndBurnsIntoAWreckWhileANewOneSpawns()
    {
        var sentry = Sentry(new Vector3(0, 0, 40));
        var sensor = sentry.ColliderObject.GetComponent<OnTriggerEnterS>();
        // The inactive copy below the ground is only the template the player respawns sentries
        // from. Find skips inactive objects, so later lookups of "Sentry" see only the live sentry
        // or its wreck.
        var prefab = Sentry(new Vector3(0, -100, 0));
        prefab.gameObject.SetActive(false);
        (player.Sentry, player.spawnPoints) = (prefab.gameObject, new[] { Make("SpawnPoint", at: new Vector3(100, 0, 100)) });
        Make("RotateDisable").AddComponent<RotateDisable>().RotateCube = sentry.ColliderObject;
        Engine.Run(2.1f);
        Assert.False(sensor.Incoming);
        Assert.Equal(3, sentry.thisspeed);
        Assert.Equal(3, sentry.rigidbody.velocity.magnitude, 3);

        var heading = sentry.transform.forward;
        // The stick at z 22 is inside the sensor's reach, which extends from z 40 down to z 20, so
        // the sentry slows from 3 to 1 and turns off its heading.
        var stick = Make("Stick", at: new Vector3(0, 0, 22));
        Box(stick);
        Engine.Run(0.5f);
        Assert.True(sensor.Incoming);
        Assert.Equal(1, sentry.thisspeed);
        Assert.True(Vector3.Distance(heading, sentry.transform.forward) > 0.1f);
        stick.transform.position = new Vector3(0, 100, 0);
        // After the stick is gone the flag stays set for more than 1.4 but less than 1.6 seconds,
        // and a flag set by hand also clears within a second.
        Engine.Run(1.4f);
        Assert.True(sensor.Incoming);
        Engine.Run(0.2f);
        Assert.False(sensor.Incoming);
        sensor.Incoming = true;
        Engine.Run(1);
        Assert.False(sensor.Incoming);

        drone.Stay = false;
        sentry.speed = 5;
        sentry.transform.rotation = Quaternion.identity;
        // With the player at z 27, inside the root's trigger, the sentry closes in, its shooter
        // keeps the root's position, and the following drone engages this sentry.
        Walk(new Vector3(0, 0, 27));
        Engine.Run(1);
        Assert.True(sentry.transform.position.z < 36);
        Assert.Equal(sentry.transform.position, sentry.TurretShooter.transform.position);
        Assert.True(drone.engage);
        Assert.Same(sentry.gameObject, drone.thisSentry);

        sentry.Health = 0;
        Engine.Frame();
        Assert.True(sentry.Flames1.emit && sentry.Flames2.emit && sentry.Smoke.emit);
        Assert.Equal("DestroyedSentry", sentry.tag);
        // Sentry builds six children, so a wreck with five has lost one of them.
        Assert.Equal(5, sentry.transform.GetChildCount());
        var spawned = GameObject.Find("Sentry(Clone)");
        Assert.Equal(new Vector3(100, 0, 100), spawned.transform.position);
        Engine.Frame();
        // The player is still in the wreck's range, and the drone stays freed.
        Assert.False(drone.engage);
        Assert.Same(drone.nothing, drone.thisSentry);
        // The clone is a separate sentry at the spawn point: it has 1000 health, a Turret parented
        // to itself, and a shooter at its own position.
        Assert.Equal(1000, spawned.GetComponent<SentryMove>().Health);
        Assert.Same(spawned, spawned.GetComponent<SentryMove>().Turret.transform.parent.gameObject);
        Assert.Equal(new Vector3(100, 0, 100), spawned.GetComponent<SentryMove>().TurretShooter.transform.position);
        // The wreck still stands after 49.5 seconds and is gone once another half second has run.
        Engine.Run(49.5f, 0.5f);
        Assert.NotNull(GameObject.Find("Sentry"));
        Engine.Run(0.5f, 0.5f);
        Assert.Null(GameObject.Find("Sentry"));
    }

    [Fact]
    public void RayShootLogsAnAttackWhileThePlayersSentryStands()
    {
        player.thisSentry = Make("Target", "Sentry");
        Make("RayShoot").AddComponent<RayShoot>();
        var log = new StringWriter();
        var console = System.Console.Out;
        // RayShoot's log is read from a captured writer, and the original console is restored in
        // finally, so a failing assert still leaves it as it was.
        System.Console.SetOut(log);
        try
        {
            Engine.Frame();
            Assert.Contains("AttackSentry", log.ToString());
            player.thisSentry.tag = "DestroyedSentry";
            log.GetStringBuilder().Clear();
            Engine.Frame();
            Assert.Equal(string.Empty, log.ToString());
        }
        finally
        {
            System.Console.SetOut(console);
        }
    }

    [Fact]
    public void DroneBlinksFollowsHoversGlidesToItsMenuAndEngages()
    {
        drone.transform.position = new Vector3(0, 5, -30);
        Engine.Frame();
        // At z -30 the drone is too far away for its menu button. Near the player the button
        // appears within 0.12 seconds, and the first light comes on more than a second later.
        Assert.False(Shows("Drone"));
        drone.transform.position = new Vector3(0, 5, -3);
        Engine.Run(0.12f);
        Assert.True(Shows("Drone"));
        Assert.False(drone.Blinklight1.enabled);
        Engine.Run(1.2f);
        Assert.True(drone.Blinklight1.enabled);

        Press("Drone");
        Press("Follow");
        Assert.False(drone.Stay);
        Engine.Frame();
        Assert.True(Shows("Stay"));
        var before = drone.transform.position;
        Engine.Run(0.5f);
        Assert.True(Vector3.Distance(before, drone.transform.position) > 0.9f);
        Press("Close");
        Assert.False(drone.RayMenuOpen);

        // In follow mode and far from the player, the drone looks at him with an unconstrained
        // body and moves toward him. Near him it stops looking, locks its constraints and sinks at
        // 0.3 per second.
        drone.transform.position = new Vector3(0, 5, -30);
        Engine.Run(0.1f);
        Assert.True(drone.LookAtE);
        Assert.Equal(RigidbodyConstraints.None, drone.rigidbody.constraints);
        Assert.True(drone.transform.position.z > -29.8f);

        drone.transform.position = new Vector3(0, 5, -3);
        Engine.Run(0.1f);
        Assert.False(drone.LookAtE);
        Assert.Equal((RigidbodyConstraints)90, drone.rigidbody.constraints);
        Assert.Equal(-0.3f, drone.rigidbody.velocity.y, 3);

        var sentry = Sentry(new Vector3(0, 0, 30));
        Walk(new Vector3(0, 0, 20));
        drone.transform.position = new Vector3(0, 5, 20);
        Engine.Run(0.1f);
        Assert.True(drone.engage);
        Assert.True(drone.MuzzleFlash1.emitted > 0 && drone.MuzzleFlash2S.isPlaying);
        int health = sentry.Health;
        Engine.Frame();
        // One frame of engagement takes exactly the drone's Damage off the sentry.
        Assert.Equal(health - drone.Damage, sentry.Health);

        health = sentry.Health;
        // When the sentry moves to z 60, the drone follows past z 20.5, and the sentry loses at
        // most 5 health in that 0.1 second.
        sentry.transform.position = new Vector3(0, 0, 60);
        Engine.Run(0.1f);
        Assert.True(drone.transform.position.z > 20.5f);
        Assert.True(sentry.Health >= health - 5);
    }
}
