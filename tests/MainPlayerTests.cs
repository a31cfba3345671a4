using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>MainPlayer's timed messages and its weapons.</summary>
public class MainPlayerTests : Scene
{
    [Fact]
    public void MessagesShowForTwoSecondsAndOnlyTheNamedWeaponShows()
    {
        var player = Player();
        var weapons = new[] { Make("Axe"), Make("DesertEagle"), Make("EBR") };
        player.Weapons = weapons;
        Engine.Frame();
        player.WeaponActive = 2;
        player.StartCoroutine(player.ChangeWeapon());
        Assert.Equal(new[] { false, true, false }, weapons.Select(w => w.active));

        player.StartCoroutine(player.ErrorCarry());
        player.CantPlace();
        Engine.Run(1.9f);
        Assert.True(Shows("You can't carry more") && Shows("Can't place it here"));
        Assert.DoesNotContain(Engine.Drawn, c => c.Kind == "Button");
        Engine.Run(0.2f);
        Assert.Empty(Engine.Drawn);

        // The machine shows the weight error and is gone in the same frame; the camera is
        // switched off and on meanwhile, as the quad does. The message still goes on time.
        Make("Axt");
        var machine = Make("HealthMachine").AddComponent<HealthAutomatDestroy>();
        machine.WoodWall = machine.gameObject;
        player.CarryWeight = 28;
        Engine.Frame();
        machine.Draufgehauen = 5;
        Engine.Frame();
        Assert.True(Shows("Too heavy to pick up"));
        Assert.Null(GameObject.Find("HealthMachine"));
        player.gameObject.SetActive(false);
        Engine.Run(1);
        player.gameObject.SetActive(true);
        Engine.Run(0.9f);
        Assert.True(Shows("Too heavy to pick up"));
        Engine.Run(0.2f);
        Assert.Empty(Engine.Drawn);
    }
}
