/*
 * Tests for axe hits on trees, stones, wood piles and placed pieces, and for two pieces that act
 * without being hit. The player stands at z = -50 and the Axt object waits 50 units up, so nothing
 * touches the axe until a test calls Hit. Each test makes its target with a box, waits out any
 * settling time with Engine.Run and then counts hits. It checks the player's wood, stone and
 * module counts, the rigidbody constraints and which objects are active. Timed effects are checked
 * on both sides of their deadline.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Axe hits (contacts with the Axt object) on trees, stones, wood piles and placed pieces.</summary>
public class GatheringTests : Scene
{
    readonly MainPlayer player;
    readonly GameObject axe;

    public GatheringTests()
    {
        player = Player(new Vector3(0, 0, -50));
        axe = Make("Axt", "Axe", new Vector3(0, 50, 0));
        Box(axe);
        axe.AddComponent<AudioSource>();
        // These shared effect objects are used by the stone and found again by name in the stone
        // test.
        Sound<AudioSource>("PickaxeSound");
        Sound<ParticleEmitter>("Sparks");
    }

    [Fact]
    public void TreeGivesWoodFallsAfterTenHitsHidesAndStandsAgain()
    {
        var tree = Make("Tree", "Tree", new Vector3(10, 0, 0));
        Box(tree);
        var body = tree.AddComponent<Rigidbody>();
        var behavior = tree.AddComponent<TreeBehavior>();
        behavior.TreePrefab = Make("TreeModel");
        behavior.TreeFallSound = Sound<AudioSource>("TreeFall");
        behavior.HolzhaufenActivatorReturn = Make("HolzhaufenActivatorReturn");
        behavior.HolzhaufenActivatorReturn.SetActive(false);
        // The tree needs 1.5 s to settle. After that it is fully frozen and its model is hidden.
        Engine.Run(1.5f);
        Assert.Equal(RigidbodyConstraints.FreezeAll, body.constraints);
        // Settled, the model is hidden; shown again here to see the fall hide it.
        behavior.TreePrefab.SetActive(true);

        // Nine hits give one wood each and leave the tree standing and frozen.
        Hit(axe, tree, 9);
        Assert.Equal(9, player.Wood);
        Assert.True(axe.audio.isPlaying);
        Assert.Equal(RigidbodyConstraints.FreezeAll, body.constraints);
        // The tenth hit fells it: it can no longer be hit, the fall sound plays, only y rotation
        // stays frozen and a force along +x is added.
        Hit(axe, tree);
        Assert.False(behavior.CanHitTree);
        Assert.True(behavior.TreeFallSound.isPlaying);
        Assert.Equal(RigidbodyConstraints.FreezeRotationY, body.constraints);
        Assert.Equal(new Vector3(14, 0, 0), body.force);
        // A hit after the fall leaves 10 wood in all and resets the hit counter to 0.
        Hit(axe, tree);
        Assert.Equal(10, player.Wood);
        Assert.Equal(0, behavior.Draufgehauen);

        // Moving the tree stands in for the fall; the later check shows that the standing position
        // was kept and put back.
        tree.transform.position = new Vector3(12, -1, 0);
        // The model still shows 14.5 s after the fall and is hidden within one more second.
        Engine.Run(14.5f, 0.5f);
        Assert.True(behavior.TreePrefab.active);
        Engine.Run(1, 0.5f);
        Assert.False(behavior.TreePrefab.active);
        // Ten minutes later the tree stands again at (10, 0, 0). It is frozen and hittable, and
        // its return activator is switched on.
        Engine.Run(600, 1);
        Assert.True(behavior.TreePrefab.active);
        Assert.Equal(new Vector3(10, 0, 0), tree.transform.position);
        Assert.Equal(RigidbodyConstraints.FreezeAll, body.constraints);
        Assert.True(behavior.HolzhaufenActivatorReturn.active);
        Assert.True(behavior.CanHitTree);
    }

    [Fact]
    public void StoneGivesStoneAFifthOfASecondAfterAHitWithSparksAndSound()
    {
        var stone = Make("Stone", at: new Vector3(20, 0, 0));
        Box(stone);
        stone.AddComponent<SteinBehavior>();
        Engine.Frame();
        // The stone is not given on the hit itself but 0.2 s later, along with one spark burst and
        // the pickaxe sound.
        Hit(axe, stone);
        Assert.Equal(0, player.Stone);
        Engine.Run(0.2f);
        Assert.Equal(1, player.Stone);
        Assert.Equal(1, GameObject.Find("Sparks").GetComponent<ParticleEmitter>().emitted);
        Assert.True(GameObject.Find("PickaxeSound").audio.isPlaying);
    }

    [Fact]
    public void WoodPileLosesALogAHitAndRegrowsWhileTheSphereSwitchesActivators()
    {
        var pile = Make("Holzhaufen", "Holzhaufen", new Vector3(30, 0, 0));
        var pileBox = Box(pile);
        var behavior = pile.AddComponent<HolzhaufenBehavior>();
        behavior.HitSound = Sound<AudioSource>("HitSound");
        behavior.Sparks = Sound<ParticleEmitter>("PileSparks");
        // The empty-pile object has its own box; the pile switches that box off while the pile is
        // empty.
        behavior.HolzhaufenEmpty = Make("HolzhaufenEmpty", at: new Vector3(30, 10, 0));
        var emptyBox = Box(behavior.HolzhaufenEmpty);
        var logs = new[] { Make("Log1"), Make("Log2"), Make("Log3"), Make("Log4"), Make("Log5") };
        (behavior.Holzlog_1, behavior.Holzlog_2, behavior.Holzlog_3, behavior.Holzlog_4, behavior.Holzlog_5) = (logs[0], logs[1], logs[2], logs[3], logs[4]);
        behavior.HolzhaufenActivator = Make("HolzhaufenActivator", "HolzhaufenActivator", new Vector3(30, 0, 20));
        var activatorBox = Box(behavior.HolzhaufenActivator);
        behavior.HolzhaufenActivatorReturn = Make("HolzhaufenActivatorReturn", "HolzhaufenActivatorReturn", new Vector3(30, 0, 40));
        Box(behavior.HolzhaufenActivatorReturn);
        var returnChild = Make("ReturnChild", parent: behavior.HolzhaufenActivatorReturn);
        returnChild.SetActive(false);
        // The first frame switches the return activator off.
        Engine.Frame();
        Assert.False(behavior.HolzhaufenActivatorReturn.active);

        // Hit n hides log n in order and moves the sparks to that log, so each log marks where the
        // next hit lands.
        for (int hits = 1; hits <= 5; hits++)
        {
            Hit(axe, pile);
            Assert.False(logs[hits - 1].active);
            Assert.Equal(logs[hits - 1].transform.position, behavior.Sparks.transform.position);
        }
        Assert.Equal(5, player.Wood);
        Assert.Equal(5, behavior.Sparks.emitted);
        // Once empty, the pile's box becomes a trigger and the empty-pile box and the activator
        // are switched off; a sixth hit gives no wood.
        Assert.True(pileBox.isTrigger);
        Assert.False(emptyBox.enabled);
        Assert.False(behavior.HolzhaufenActivator.active);
        Hit(axe, pile);
        Assert.Equal(5, player.Wood);

        // After ten minutes all five logs are back and both boxes are restored. Both activators
        // are on and the hit counter is 0.
        Engine.Run(600, 1);
        Assert.All(logs, log => Assert.True(log.active));
        Assert.False(pileBox.isTrigger);
        Assert.True(emptyBox.enabled);
        Assert.True(behavior.HolzhaufenActivator.active && behavior.HolzhaufenActivatorReturn.active);
        Assert.Equal(0, behavior.Draufgehauen);

        var sphere = Make("Sphere", at: new Vector3(30, 50, 40));
        // The sphere's box is a trigger of size 1; its first frame switches the sphere off, so the
        // test switches it on again.
        Box(sphere, 1, true);
        sphere.AddComponent<SphereActivator>();
        Engine.Frame();
        Assert.False(sphere.active);
        sphere.SetActive(true);
        // Touching the return activator switches on its inactive child; touching the activator
        // switches off the activator's box.
        Hit(sphere, behavior.HolzhaufenActivatorReturn);
        Assert.True(returnChild.active);
        Hit(sphere, behavior.HolzhaufenActivator);
        Assert.False(activatorBox.enabled);

        // Regrown, the pile empties again after five hits, and stays empty.
        Hit(axe, pile, 5);
        Engine.Run(5, 1);
        Assert.Equal(10, player.Wood);
        Assert.True(pileBox.isTrigger);
        Assert.All(logs, log => Assert.False(log.active));
    }

    /// <summary>
    /// Makes a root object at x and a child piece at the same place, named after the script, with a
    /// box and the script. Type.GetField gives null when the script has no public WoodWall field;
    /// only scripts that have one get the root assigned, so they can remove it too.
    /// </summary>
    GameObject Piece(Type script, float x)
    {
        var root = Make(script.Name + "Root", at: new Vector3(x, 0, 0));
        var piece = Make(script.Name, at: root.transform.position, parent: root);
        Box(piece);
        var component = piece.AddComponent(script);
        script.GetField("WoodWall")?.SetValue(component, root);
        return piece;
    }

    [Fact]
    public void PlacedPiecesFallToTheirHitCountsOrRefundWhenBadlyPlaced()
    {
        var pieces = new (Type script, int hits, int wood, int stone, int modules)[]
        {
            (typeof(WoodWallDestroyer), 10, 10, 10, 0), (typeof(TowerDestroy), 20, 20, 20, 0),
            (typeof(StorageBoxDestroy), 10, 10, 10, 0), (typeof(CraftingTableDestroy), 15, 15, 15, 0),
            (typeof(CampfireDestroy), 5, 5, 5, 0), (typeof(DoorDestroy), 5, 5, 0, 0), (typeof(HealthAutomatDestroy), 5, 0, 0, 3),
        };
        // All pieces go at x = 100, one after another, each after the previous one has gone.
        // Counts are zeroed first so each refund can be read on its own.
        foreach (var (script, hits, wood, stone, modules) in pieces)
        {
            player.Wood = player.Stone = player.ElectronicModules = player.CarryWeight = 0;
            var piece = Piece(script, 100);
            // A piece ignores hits until about a second after it is placed, so 1.1 s passes before
            // counting.
            Engine.Run(1.1f);
            // hits - 1 hits leave the piece standing and the next one removes it. For example the
            // tower falls on the 20th hit and gives back 20 wood and 20 stone. The health machine
            // gives 3 modules, which also add 3 weight.
            Hit(axe, piece, hits - 1);
            Assert.NotNull(GameObject.Find(script.Name));
            Hit(axe, piece);
            Assert.Null(GameObject.Find(script.Name));
            if (script.GetField("WoodWall") != null) Assert.Null(GameObject.Find(script.Name + "Root"));
            Assert.Equal((wood, stone, modules, modules), (player.Wood, player.Stone, player.ElectronicModules, player.CarryWeight));
        }

        player.ElectronicModules = 0;
        // At weight 28 the three modules from a destroyed health machine are refused with "Too
        // heavy to pick up".
        player.CarryWeight = 28;
        Hit(axe, Piece(typeof(HealthAutomatDestroy), 100), 5);
        Assert.Equal(0, player.ElectronicModules);
        Assert.True(Shows("Too heavy to pick up"));

        var refunds = new (Type script, string blocker, int wood, int stone, int modules)[]
        {
            (typeof(WoodWallDestroyer), "Tree", 30, 40, 0), (typeof(TowerDestroy), "Holzhaufen", 40, 50, 0),
            (typeof(StorageBoxDestroy), "Untagged", 20, 20, 0), (typeof(CraftingTableDestroy), "Tree", 20, 20, 0),
            (typeof(CampfireDestroy), "Tree", 13, 10, 0), (typeof(HealthAutomatDestroy), "Untagged", 0, 0, 6),
        };
        foreach (var (script, blocker, wood, stone, modules) in refunds)
        {
            // Waiting 2.1 s lets the previous message go, so each "Can't place it here" check sees
            // a fresh message.
            Engine.Run(2.1f);
            player.Wood = player.Stone = player.ElectronicModules = player.CarryWeight = 0;
            // The blocker's box at x = 200 overlaps the piece placed half a unit away. Each script
            // is refused by the tag listed for it, and some by an untagged box. A refused piece is
            // removed within one frame and pays back the amounts in the row, for example 30 wood
            // and 40 stone for the wall.
            var block = Make("Blocker", blocker, new Vector3(200, 0, 0));
            Box(block);
            Piece(script, 200.5f);
            Engine.Frame();
            Assert.Null(GameObject.Find(script.Name));
            Assert.Equal((wood, stone, modules), (player.Wood, player.Stone, player.ElectronicModules));
            Assert.True(Shows("Can't place it here"));
            UnityEngine.Object.Destroy(block);
        }

        var late = Piece(typeof(WoodWallDestroyer), 300);
        Engine.Run(1.1f);
        // A box that is not the Axt object touches the settled wall and does no damage.
        Hit(Box(Make("Stick", at: new Vector3(0, 60, 0))).gameObject, late);
        Assert.NotNull(GameObject.Find("WoodWallDestroyer"));
    }

    [Fact]
    public void PlacedWallTurnsToTheLookAtPointThenFreezes()
    {
        // The look-at point lies on +x from the wall at the origin, so the wall's forward should
        // turn to Vector3.right.
        Make("WoodWallLookAt", at: new Vector3(10, 0, 0));
        var wall = Make("Wall");
        var body = wall.AddComponent<Rigidbody>();
        wall.AddComponent<WoodWallRotate>();
        Engine.Frame();
        // In its first frame the wall freezes only x rotation. Within 0.12 s it faces the point,
        // and after 0.4 s more it is fully frozen.
        Assert.Equal(RigidbodyConstraints.FreezeRotationX, body.constraints);
        Engine.Run(0.12f);
        Assert.True(Vector3.Distance(Vector3.right, wall.transform.forward) < 0.001f);
        Engine.Run(0.4f);
        Assert.Equal(RigidbodyConstraints.FreezeAll, body.constraints);
    }

    [Fact]
    public void HealthMachineHealsThePlayerStandingInItUpToAHundred()
    {
        var machine = Make("HealthMachine", at: new Vector3(40, 0, 0));
        // A trigger box of size 3 around the machine; the player's body is moved into it.
        Box(machine, 3, true);
        machine.AddComponent<HealthAutomat>();
        player.Health = 90;
        var body = GameObject.Find("ThePlayer");
        body.transform.position = machine.transform.position;
        // Within 0.1 s health rises from 90 to 95; after a second more it is capped at 100 rather
        // than going past.
        Engine.Run(0.1f);
        Assert.Equal(95, player.Health);
        Engine.Run(1);
        Assert.Equal(100, player.Health);

        // Moved back out, with a frame to end the contact, the player at 50 health gets no more
        // healing.
        body.transform.position = new Vector3(0, 0, -50);
        Engine.Frame();
        player.Health = 50;
        Engine.Run(0.1f);
        Assert.Equal(50, player.Health);
    }
}
