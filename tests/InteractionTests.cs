/*
 * Tests for the TakeObjects component, which acts on whatever the player's view meets. The
 * constructor sets up the player, its sounds, the two start-area points and a drone, then runs a
 * frame. Each test puts a tagged box 3 units ahead of the FPS camera, runs a frame so the button
 * for that tag is drawn, and presses it by its text. It then checks counts, tags, animations and
 * drawn labels. A pressed button acts on the frame after the press, so most presses are followed
 * by Engine.Frame before anything is checked.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>What the player does with the object ahead, through TakeObjects' buttons.</summary>
public class InteractionTests : Scene
{
    readonly MainPlayer player;
    readonly TakeObjects take;
    readonly RayMain drone;

    public InteractionTests()
    {
        player = Player();
        take = player.gameObject.AddComponent<TakeObjects>();
        take.OpenInvSound = Sound<AudioSource>("OpenInv");
        take.DoorSound = Sound<AudioSource>("DoorSound");
        take.StartAreaOutput = Make("StartAreaOutput", at: new Vector3(50, 0, 0)).transform;
        take.StartAreaInput = Make("StartAreaInput", at: new Vector3(-50, 0, 0)).transform;
        drone = Drone(new Vector3(0, 20, -20), new Vector3(0, 20, -20));
        Engine.Frame();
    }

    /// <summary>An object with that tag 3 units ahead of the camera, seen for a frame.</summary>
    static GameObject Ahead(string tag)
    {
        var thing = Make(tag, tag, GameObject.Find("FPSCamera").transform.position + new Vector3(0, 0, 3));
        Box(thing);
        Engine.Frame();
        return thing;
    }

    /// <summary>
    /// Puts an object ahead, presses Take and runs the frame in which the pickup happens.
    /// </summary>
    static void Take(string tag)
    {
        Ahead(tag);
        Press("Take");
        Engine.Frame();
    }

    [Fact]
    public void TakeEachPickupUntilTheWeightLimit()
    {
        // One of each pickup: five plain items, the axe, the flashlight and two guns with 10
        // rounds each. Together they bring the carry weight to 4.
        foreach (var tag in new[] { "CanTakeEnergyCan", "Apple", "RawMeat", "RadAway", "Crap", "AxePickUp", "Flashlights", "DesertEagleDrop", "EBRDrop", "EBRMagDrop" })
            Take(tag);
        Assert.Equal((1, 1, 1, 1, 1), (player.EnergyDrinks, player.Apples, player.RawMeat, player.RadAway, player.Crap));
        Assert.True(player.HaveAxe && player.HaveFlashlight && player.HaveDesertEagle && player.HaveEBR);
        Assert.Equal((10, 10), (player.DesertEagleAmmo, player.EBRAmmo));
        Assert.Equal(4, player.CarryWeight);

        // At weight 20 an apple is refused: it stays in the scene, the count stays 1, and the
        // error sound and message appear.
        player.CarryWeight = 20;
        Take("Apple");
        Assert.Equal(1, player.Apples);
        Assert.NotNull(GameObject.Find("Apple"));
        Assert.True(player.ErrorSound.isPlaying);
        Assert.True(Shows("Too heavy to pick up"));

        // With nothing ahead there is nothing to take, and the refused click is not kept for the next pickup.
        Object.Destroy(GameObject.Find("Apple"));
        Engine.Run(0.04f);
        Assert.False(Shows("Take"));
        Ahead("Crap");
        Engine.Frame();
        Assert.Equal(1, player.Crap);
    }

    [Fact]
    public void FillAnEmptyCanAtTheFuelTank()
    {
        // The fuel tank turns one empty can into one full can, and the drink sound plays.
        player.EmptyCans = 1;
        Ahead("BenzinKanister");
        Press("Fill empty can with fuel");
        Engine.Frame();
        Assert.Equal((0, 1), (player.EmptyCans, player.FuelCans));
        Assert.True(player.DrinkSound.isPlaying);
    }

    [Fact]
    public void DrinkPutsWeaponsAwayAndRestoresAfterFiveSeconds()
    {
        var axe = Make("AxeModel");
        // The axe model is the only weapon; drinking hides it together with the pads.
        player.Weapons = new[] { axe };
        player.WeaponActive = 1;
        Ahead("WaterSource");
        Press("Drink");
        Engine.Frame();
        Assert.False(player.ControllPads.active);
        Assert.False(axe.active);
        Assert.False(Shows("Drink"));
        // At 4.9 s energy has not changed; by 5.1 s energy is 10, health is 105 and the pads are
        // back.
        Engine.Run(4.9f);
        Assert.Equal(0, player.Energy);
        Engine.Run(0.2f);
        Assert.Equal((10, 105), (player.Energy, player.Health));
        Assert.True(player.ControllPads.active);
    }

    [Fact]
    public void ActivatingTheComputerShowsItsError()
    {
        Ahead("Computer");
        Press("Activate");
        Engine.Frame();
        Assert.True(Shows("The computer does not work"));
        // The computer's message is gone after 2.1 s.
        Engine.Run(2.1f);
        Assert.False(Shows("The computer does not work"));
    }

    [Fact]
    public void ReadANoteAndCloseIt()
    {
        // The note's texture is drawn under its name, and the test finds it by that name. While
        // the note is open the Read button is not drawn.
        take.Note = new Texture2D { name = "Note" };
        Ahead("Note");
        Press("Read");
        Engine.Frame();
        Assert.True(Shows("Note"));
        Assert.False(Shows("Read"));
        Press("Close");
        Engine.Frame();
        Assert.False(take.ShowNote);
        Assert.False(Shows("Note"));
    }

    [Fact]
    public void SalvageADestroyedSentryUpToTheWeightLimit()
    {
        // At weight 19 the two modules from a sentry would pass the limit, so nothing is salvaged.
        player.CarryWeight = 19;
        Ahead("DestroyedSentry");
        Press("Salvage");
        Engine.Frame();
        Assert.Equal(0, player.ElectronicModules);
        Assert.True(Shows("Too heavy to pick up"));

        // At 18 a plain frame salvages nothing, so the refused press was not kept. A new press
        // gives 2 modules and brings the weight to exactly 20, which is still allowed. The sentry
        // is gone one frame after the message.
        player.CarryWeight = 18;
        Engine.Frame();
        Assert.Equal(0, player.ElectronicModules);
        Press("Salvage");
        Engine.Frame();
        Assert.Equal((2, 20), (player.ElectronicModules, player.CarryWeight));
        Assert.True(Shows("Salvaged electronic modules"));
        Engine.Frame();
        Assert.Null(GameObject.Find("DestroyedSentry"));
    }

    [Fact]
    public void BarricadeCostsTenWood()
    {
        // The barricade spot needs its own activator component, and its button appears only while
        // the view rests on it.
        var spot = Make("WoodBarricade", "WoodBarricade", new Vector3(0, 0, 3));
        Box(spot);
        var activator = spot.AddComponent<WoodBarricadeActivator>();
        activator.WoodBarricade = Make("Barricade");
        activator.CraftingSound = Sound<AudioSource>("Crafting");
        // Nine wood is one short: "More resources needed" shows and the wood stays.
        player.Wood = 9;
        Engine.Frame();
        Press("Barricade");
        Engine.Frame();
        Assert.True(Shows("More resources needed"));
        Assert.Equal(9, player.Wood);

        // At 10 wood the barricade appears, the crafting sound plays and the wood falls to 0. The
        // spot loses its tag, so it offers no further barricade.
        player.Wood = 10;
        Engine.Frame();
        Press("Barricade");
        Engine.Frame();
        Assert.True(activator.WoodBarricade.active);
        Assert.True(activator.CraftingSound.isPlaying);
        Assert.Equal(0, player.Wood);
        Assert.Equal("Untagged", spot.tag);
    }

    [Fact]
    public void TrashContainerOpensOnce()
    {
        // Opening plays the open clip and changes the tag, and with it the Open button goes away.
        var container = Ahead("CanOpenTrashContainer");
        container.AddComponent<Animation>();
        Press("Open");
        Engine.Frame();
        Assert.True(container.animation.IsPlaying("TrashContainerOpen"));
        Assert.Equal("OpenedTrashContainer", container.tag);
        Assert.False(Shows("Open"));
    }

    [Fact]
    public void StartAreaDoorsMoveThePlayerAndTheDroneUnlessItStays()
    {
        var door = Ahead("DoorStartArea");
        door.AddComponent<Animation>();
        // Untagged, the door offers no Open button, so the button depends on the tag and not on
        // the object.
        door.tag = "Untagged";
        Engine.Frame();
        Assert.False(Shows("Open"));
        door.tag = "DoorStartArea";
        Engine.Frame();
        Press("Open");
        Engine.Frame();
        Assert.True(door.animation.IsPlaying("DoorStartArea"));
        // After 0.8 s the player's body and the player are at the output point. The door sound
        // plays, and the drone, still set to stay, is left behind.
        Engine.Run(0.8f);
        Assert.Equal(take.StartAreaOutput.position, take.MainPlayerGO.transform.position);
        Assert.Equal(take.StartAreaOutput.position, player.transform.position);
        Assert.NotEqual(take.StartAreaOutput.position, drone.transform.position);
        Assert.True(take.DoorSound.isPlaying);
        // One click moves the player once: he may walk on.
        Walk(new Vector3(60, 0, 0));
        Engine.Run(0.8f);
        Assert.Equal(new Vector3(60, 0, 0), take.MainPlayerGO.transform.position);

        // Through the door the player no longer sees it.
        door.SetActive(false);
        Engine.Run(1);
        // With Stay off, the drone follows the player. Through this door both reach the input
        // point within the same frame, with no 0.8 s wait.
        drone.Stay = false;
        Ahead("DoorToStartArea");
        Press("Open");
        Engine.Frame();
        Assert.Equal(take.StartAreaInput.position, take.MainPlayerGO.transform.position);
        Assert.Equal(take.StartAreaInput.position, drone.transform.position);
    }

    [Fact]
    public void RefrigeratorDoorAndShelterDoorOpenAndClose()
    {
        // Each row holds the closed tag, the opened tag and the clip. Open plays the clip forward
        // at speed 1. Close restores the tag and plays the clip backward from its end, at speed -1
        // with the time at the clip's length.
        foreach (var (closed, opened, clip) in new[] { ("Refrigerator", "RefrigeratorOpen", "RefrigeratorOpen"), ("ClosedDoor", "OpenedDoor", "Door"), ("ClosedDoorShelter", "OpenedDoorShelter", "DoorShelter") })
        {
            var thing = Ahead(closed);
            var animation = thing.AddComponent<Animation>();
            Press("Open");
            Engine.Frame();
            Assert.Equal(opened, thing.tag);
            Assert.True(animation.IsPlaying(clip));
            Assert.Equal(1, animation[clip].speed);
            Press("Close");
            Engine.Frame();
            Assert.Equal(closed, thing.tag);
            Assert.Equal(-1, animation[clip].speed);
            Assert.Equal(animation[clip].length, animation[clip].time);
            // Destroyed, so that the next object ahead is the only one the view can meet.
            Object.Destroy(thing);
        }
    }

    [Fact]
    public void RadioTurnsOffAndOn()
    {
        // The radio needs no Ahead: it is placed 3 units along z by hand, like the barricade spot.
        var radio = Make("Radio", "RadioOn", new Vector3(0, 0, 3));
        Box(radio);
        var music = radio.AddComponent<AudioSource>();
        Engine.Frame();
        // Off mutes the music and retags the radio RadioOff; On undoes both.
        Press("Off");
        Engine.Frame();
        Assert.True(music.mute);
        Assert.Equal("RadioOff", radio.tag);
        Press("On");
        Engine.Frame();
        Assert.False(music.mute);
        Assert.Equal("RadioOn", radio.tag);
    }

    [Fact]
    public void StorageBoxStoresAndGivesBackEachKind()
    {
        var box = Ahead("StorageBox").AddComponent<StorageBox>();
        // One of each of the ten kinds, for a carry weight of 10.
        player.EnergyDrinks = player.Fishes = player.CFishes = player.EmptyCans = player.FuelCans = 1;
        player.ElectronicModules = player.Apples = player.RawMeat = player.Steaks = player.RadAway = 1;
        player.CarryWeight = 10;
        Press("Store");
        // The open sound plays once. After it is stopped, a further frame does not start it again,
        // so it is not replayed while the menu stays open.
        Engine.Run(0.04f);
        Assert.True(take.OpenInvSound.isPlaying);
        take.OpenInvSound.Stop();
        Engine.Frame();
        Assert.False(take.OpenInvSound.isPlaying);

        // The Store button beside the "Empty cans" row stores an empty can.
        float row = Engine.Drawn.First(c => c.Text.StartsWith("Empty cans")).Rect.y;
        Click(Engine.Drawn.First(c => c.Text == "Store" && c.Rect.y == row).Rect);
        Assert.Equal((0, 1), (player.EmptyCans, box.EmptyCans));

        // Every Store button is pressed once. Empty cans have already been stored, so that row's
        // second press fails with "Not enough". The box ends with one of each and the player with
        // weight 0.
        foreach (var store in Rows("Store")) Click(store);
        Assert.Equal(0, player.CarryWeight);
        Assert.Equal(new[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 }, new[] { box.EnergyDrinks, box.Fishes, box.CFishes, box.EmptyCans, box.FuelCans, box.ElectronicModules, box.Apples, box.RawMeat, box.Steaks, box.RadAway });
        Assert.True(Shows("Not enough"));

        // Every Get button takes one back, and the weight returns to 10.
        foreach (var get in Rows("Get")) Click(get);
        Assert.Equal(new[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 10 }, new[] { player.EnergyDrinks, player.Fishes, player.CFishes, player.EmptyCans, player.FuelCans, player.ElectronicModules, player.Apples, player.RawMeat, player.Steaks, player.RadAway, player.CarryWeight });

        box.Apples = 1;
        player.CarryWeight = 20;
        // Get button 6 is the apples row, in the order the rows are drawn; at weight 20 it is
        // refused and the box keeps its apple.
        Click(Rows("Get")[6]);
        Engine.Frame();
        Assert.Equal(1, box.Apples);
        Assert.True(Shows("You can't carry more"));

        Press("Close");
        Engine.Frame();
        Assert.False(take.ShowStorageMenu);
    }

    /// <summary>
    /// Rects of the drawn buttons with this exact text, in the order they were drawn, which is the
    /// order of the rows.
    /// </summary>
    static Rect[] Rows(string text) => Engine.Drawn.Where(c => c.Kind == "Button" && c.Text == text).Select(c => c.Rect).ToArray();

    static void Click(Rect button)
    {
        // Clicks one pixel inside the top-left corner, so the point lies inside the rect and not
        // on its edge, then runs the frame in which the click acts.
        Engine.Click(button.x + 1, button.y + 1);
        Engine.Frame();
    }
}
