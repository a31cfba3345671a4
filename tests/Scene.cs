using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's scene is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds scenes in code as the game joins them, and plays the player's part.</summary>
public abstract class Scene
{
    protected Scene() => Engine.Clear();

    protected static GameObject Make(string name, string tag = "Untagged", Vector3 at = default, GameObject parent = null)
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.position = at;
        if (parent != null) made.transform.parent = parent.transform;
        return made;
    }

    protected static BoxCollider Box(GameObject on, float size = 1, bool trigger = false)
    {
        var box = on.AddComponent<BoxCollider>();
        box.size = Vector3.one * size;
        box.isTrigger = trigger;
        return box;
    }

    protected static T Sound<T>(string name) where T : Component => Make(name).AddComponent<T>();

    /// <summary>ThePlayer (tag Player, with a box around it) and FPSCamera inside it with MainPlayer.</summary>
    protected static MainPlayer Player(Vector3 at = default)
    {
        var body = Make("ThePlayer", "Player", at);
        Box(body, 2);
        Make("EatSound", at: at, parent: body);
        var player = Make("FPSCamera", at: at, parent: body).AddComponent<MainPlayer>();
        player.ErrorSound = Sound<AudioSource>("ErrorSound");
        player.OpenInvSound = Sound<AudioSource>("OpenInvSound");
        player.CraftingSound = Sound<AudioSource>("CraftingSound");
        player.DrinkSound = Sound<AudioSource>("DrinkSound");
        player.ControllPads = Make("ControllPads");
        return player;
    }

    /// <summary>The drone "Ray" with its lights, landing and look-at points, flashes and sounds.</summary>
    protected static RayMain Drone(Vector3 at, Vector3 landing)
    {
        var ray = Make("Ray", at: at);
        ray.AddComponent<Rigidbody>();
        var drone = ray.AddComponent<RayMain>();
        drone.Blinklight1 = Sound<Light>("Blinklight1");
        drone.Blinklight2 = Sound<Light>("Blinklight2");
        drone.Blinklight3 = Sound<Light>("Blinklight3");
        drone.Blinklight4 = Sound<Light>("Blinklight4");
        drone.PlayerRayLanding = Make("PlayerRayLanding", at: landing).transform;
        drone.PlayerRayLookAt = Make("PlayerRayLookAt", at: landing + Vector3.up).transform;
        drone.MuzzleFlash1 = Sound<ParticleEmitter>("MuzzleFlash1");
        drone.MuzzleFlash2 = Sound<ParticleEmitter>("MuzzleFlash2");
        drone.MuzzleFlash1S = Sound<AudioSource>("MuzzleFlash1S");
        drone.MuzzleFlash2S = Sound<AudioSource>("MuzzleFlash2S");
        drone.nothing = Make("nothing");
        return drone;
    }

    /// <summary>Moves the player's body; everything on it comes along.</summary>
    protected static void Walk(Vector3 to) => GameObject.Find("ThePlayer").transform.position = to;

    protected static bool Near(Vector3 a, Vector3 b) => Vector3.Distance(a, b) < 0.001f;

    protected static bool Shows(string text) => Engine.Drawn.Any(c => c.Text == text);

    /// <summary>Clicks the middle of the button drawn with that text, then runs a frame.</summary>
    protected static void Press(string text)
    {
        var button = Engine.Drawn.First(c => c.Kind == "Button" && c.Text == text).Rect;
        Engine.Click(button.x + button.width / 2, button.y + button.height / 2);
        Engine.Frame();
    }

    /// <summary>Moves the mover into the target for a frame and out again, as a swing does.</summary>
    protected static void Hit(GameObject mover, GameObject target, int times = 1)
    {
        for (int i = 0; i < times; i++)
        {
            var away = mover.transform.position;
            mover.transform.position = target.transform.position;
            Engine.Frame();
            mover.transform.position = away;
            Engine.Frame();
        }
    }
}
