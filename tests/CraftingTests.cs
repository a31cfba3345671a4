/*
 * Tests for crafting at the workbench, cooking at the campfire and driving the quad, all run
 * through one shared scene. The constructor gives the player Workbench and Campfire components and
 * runs a first frame. Each test then places a tagged box ahead of the player and presses buttons
 * by their text. It checks inventory counts, sounds and which labels are drawn. Counts change as
 * soon as a button is pressed, but a label is only checked after Engine.Frame has drawn the
 * result.
 */
using UnityEngine;
using Xunit;

/// <summary>The workbench, the campfire and the quad.</summary>
public class CraftingTests : Scene
{
    readonly MainPlayer player;

    public CraftingTests()
    {
        player = Player();
        player.gameObject.AddComponent<Workbench>();
        player.gameObject.AddComponent<Campfire>();
        Make("RayCastInstantiator");
        Engine.Frame();
    }

    /// <summary>
    /// Puts a box tagged with the station's name 3 units along z and runs a frame so the player
    /// sees it. It then presses the station's button and runs another frame so that the menu's
    /// buttons are drawn before the test presses them.
    /// </summary>
    void Open(string tag, string button)
    {
        Box(Make(tag, tag, new Vector3(0, 0, 3)));
        Engine.Frame();
        Press(button);
        Engine.Frame();
    }

    [Fact]
    public void WorkbenchCraftsARodFromTenWoodAndTenStone()
    {
        // The open sound is checked straight after opening; the later Rod presses need the menu
        // that this frame drew.
        Open("CraftingTable", "Craft");
        Assert.True(player.OpenInvSound.isPlaying);
        // With 9 wood and 10 stone the rod is one wood short: no rod is made, the error sound
        // plays and the next frame shows "Not enough".
        player.Wood = 9;
        player.Stone = 10;
        Press("Rod");
        Engine.Frame();
        Assert.False(player.HaveRod);
        Assert.True(player.ErrorSound.isPlaying);
        Assert.True(Shows("Not enough"));

        // At exactly 10 of each the rod is made and both counts fall to 0, so the cost is 10 wood
        // and 10 stone and the check is "at least".
        player.Wood = 10;
        Press("Rod");
        Assert.True(player.HaveRod);
        Assert.Equal((0, 0), (player.Wood, player.Stone));
        Assert.True(player.CraftingSound.isPlaying);
        Press("Close");
        Engine.Frame();
        Assert.False(Shows("Rod"));

        // Turning to where the ray hits nothing closes the menu and takes the Craft button away.
        Press("Craft");
        Engine.Frame();
        // Switching the table off leaves the ray with nothing to hit. A short run of frames is
        // then enough for the menu and the Craft button to disappear.
        GameObject.Find("CraftingTable").SetActive(false);
        Engine.Run(0.04f);
        Assert.False(Shows("Rod") || Shows("Craft"));

        // CraftBow is called directly, with no menu open: 30 wood and 10 stone both fall to 0,
        // which gives the bow's cost.
        player.Wood = 30;
        player.Stone = 10;
        player.GetComponent<Workbench>().CraftBow();
        Assert.True(player.HaveBow);
        Assert.Equal((0, 0), (player.Wood, player.Stone));
    }

    [Fact]
    public void CampfireCooksFishAndSteak()
    {
        // Pressing Fish with no raw fish fails the same way a short craft does, with the error
        // sound and "Not enough".
        Open("Campfire", "Cook");
        Press("Fish");
        Engine.Frame();
        Assert.True(player.ErrorSound.isPlaying);
        Assert.True(Shows("Not enough"));

        // One raw fish and one raw meat become one cooked fish and one steak, going from (1, 0, 1,
        // 0) to (0, 1, 0, 1). Each press cooks one item.
        player.Fishes = player.RawMeat = 1;
        Press("Fish");
        Press("Steak");
        Assert.Equal((0, 1, 0, 1), (player.Fishes, player.CFishes, player.RawMeat, player.Steaks));
        Assert.True(player.CraftingSound.isPlaying);
        Press("Close");
        Engine.Frame();
        Assert.False(Shows("Steak"));

        Press("Cook");
        Engine.Frame();
        GameObject.Find("Campfire").SetActive(false);
        Engine.Run(0.04f);
        Assert.False(Shows("Steak") || Shows("Cook"));
    }

    [Fact]
    public void QuadFillsUpTakesThePlayerDrivesTurnsAndFlips()
    {
        // ThePlayer is the object that rides the quad; it is made by Player() and is separate from
        // the MainPlayer component.
        var body = GameObject.Find("ThePlayer");
        var quad = Make("Quad", "Quad", new Vector3(0, 0, 3));
        Box(quad);
        // The seat sits 2 units to the quad's right and is a child of the quad, so it turns with
        // the quad.
        var seat = Make("PutItThere", at: new Vector3(2, 0, 3), parent: quad);
        var exit = Make("PutOut", parent: quad);
        var quadCam = Make("QuadCam");
        var drive = quadCam.AddComponent<QuadMovement>();
        drive.Wheel1 = quadCam.AddComponent<WheelCollider>();
        drive.Wheel2 = quadCam.AddComponent<WheelCollider>();
        drive.Wheel3 = quadCam.AddComponent<WheelCollider>();
        drive.Wheel4 = quadCam.AddComponent<WheelCollider>();
        body.AddComponent<Quad>();
        // One fuel can with one unit of weight. Filling up later takes both back to 0.
        player.FuelCans = player.CarryWeight = 1;
        // Before anyone enters the quad, its camera object has been switched off.
        Engine.Run(0.04f);
        Assert.False(quadCam.active);

        Press("Enter");
        Engine.Frame();
        Assert.True(Shows("There's no fuel in it..."));
        // The no-fuel message is still shown after one frame but is gone after 2.1 s.
        Engine.Run(2.1f);
        Assert.False(Shows("There's no fuel in it..."));

        Press("Fill up quad");
        Assert.Equal((0, 0), (player.FuelCans, player.CarryWeight));
        Press("Enter");
        Engine.Run(0.04f);
        Assert.True(quadCam.active);
        // Entering hides the walking player and the pads, parents the body to the quad and puts it
        // at the seat.
        Assert.False(player.gameObject.activeInHierarchy);
        Assert.False(player.ControllPads.active);
        Assert.Equal(quad.transform, body.transform.parent);
        Assert.Equal(seat.transform.position, body.transform.position);

        // Holding at this point sets motor torque to -600 on wheels 1 and 4 and no brake; holding
        // 130 pixels lower sets 455.
        Engine.Hold(150, Screen.height - 200);
        Engine.Frame();
        Assert.Equal((-600f, 0f, -600f), (drive.Wheel1.motorTorque, drive.Wheel1.brakeTorque, drive.Wheel4.motorTorque));
        Engine.Hold(150, Screen.height - 70);
        Engine.Frame();
        Assert.Equal(455f, drive.Wheel1.motorTorque);
        // Holding near the right edge turns the quad so that its forward vector gains +x. Turning
        // by a positive angle θ about y carries the seat offset (2, 0, 0) to (2cosθ, 0, -2sinθ),
        // so the seat's z drops below 3. The body, being a child, turns with the quad.
        Engine.Hold(Screen.width - 155, Screen.height - 90);
        Engine.Frame();
        Assert.True(quad.transform.forward.x > 0.01f);
        Assert.True(Near(quad.transform.forward, body.transform.forward) && seat.transform.position.z < 3);
        // A point 170 pixels further left turns the quad back, until forward has no x left.
        Engine.Hold(Screen.width - 325, Screen.height - 90);
        Engine.Frame();
        Assert.True(Mathf.Abs(quad.transform.forward.x) < 0.001f);
        // With nothing held, the motor stops and a brake torque of 200 holds the wheels.
        Engine.Release();
        Engine.Frame();
        Assert.Equal((0f, 200f), (drive.Wheel1.motorTorque, drive.Wheel1.brakeTorque));

        // Exiting unparents the body, puts it at the exit point, shows the player again and turns
        // the quad camera off.
        Press("Exit");
        Engine.Frame();
        Assert.True(player.gameObject.activeInHierarchy);
        Assert.False(quadCam.active);
        Assert.Null(body.transform.parent);
        Assert.Equal(exit.transform.position, body.transform.position);

        // The quad is turned upside down about z; "Flip around" sets its rotation back to identity
        // at once.
        quad.transform.rotation = Quaternion.Euler(0, 0, 180);
        Press("Flip around");
        Assert.Equal(Quaternion.identity, quad.transform.rotation);
        // Once the quad is off, the ray no longer sees it, so Enter is not offered.
        quad.SetActive(false);
        Engine.Frame();
        Assert.False(Shows("Enter"));
    }
}
