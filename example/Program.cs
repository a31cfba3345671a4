// The host's part: builds the menu scene on the engine stand-in, clicks New game, builds a small
// level when level 1 loads, and takes an apple. The game's scripts do the rest.
using System;
using System.Linq;
using UnityEngine;

static void Show(string title)
{
    Console.WriteLine($"-- {title}");
    foreach (var control in Engine.Drawn) Console.WriteLine($"   {control.Kind,-8} {control.Text,-24} {control.Rect}");
}

static void Press(string text)
{
    var button = Engine.Drawn.First(c => c.Kind == "Button" && c.Text == text).Rect;
    Engine.Click(button.x + button.width / 2, button.y + button.height / 2);
    Engine.Frame();
}

// The menu: its camera, the smoke, the music, blank textures.
var menuCam = new GameObject("MainCam");
menuCam.AddComponent<AudioSource>();
var menu = menuCam.AddComponent<MainMenu>();
menu.Smoke = new GameObject("Smoke");
menu.KlickSound = new AudioClip();
menu.ButtonContinue = new Texture2D { name = "Continue" };
menu.ButtonNeuesSpiel = new Texture2D { name = "New game" };
menu.ButtonDonate = new Texture2D { name = "Donate" };
menu.ButtonForum = new Texture2D { name = "Forum" };
menu.ButtonOptionen = new Texture2D { name = "Options" };
menu.ButtonCredits = new Texture2D { name = "Credits" };
menu.ButtonBeenden = new Texture2D { name = "Quit" };
menu.LoadingScreen = new Texture2D { name = "Loading" };
var music = new GameObject("Music");
music.AddComponent<AudioSource>();
music.AddComponent<SoundMuting>().MainCam = menuCam;
Engine.Frame();
Show("Menu");

// New game, where MainMenu draws it.
Engine.Click(Screen.width / 1.35f + 10, Screen.height / 1.5f + 10);
Engine.Frame();
Engine.Frame();
Show("New game clicked");
for (int i = 0; i < 100 && Application.loadedLevel != 1; i++) Engine.Frame();
Console.WriteLine($"-- Level {Application.loadedLevel} loaded");

// Level 1: the player, its camera with its scripts, the axe and an apple ahead.
var body = new GameObject("ThePlayer") { tag = "Player" };
body.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
var camera = new GameObject("FPSCamera");
camera.transform.parent = body.transform;
camera.transform.position = new Vector3(0, 0.5f, 0);
new GameObject("RayCastInstantiator").transform.position = camera.transform.position;
var player = camera.AddComponent<MainPlayer>();
player.ErrorSound = camera.AddComponent<AudioSource>();
camera.AddComponent<TakeObjects>();
camera.AddComponent<Workbench>();
camera.AddComponent<Campfire>();
new GameObject("Axt") { tag = "Axe" }.AddComponent<AudioSource>();
var apple = new GameObject("Apple") { tag = "Apple" };
apple.transform.position = new Vector3(0, 0.5f, 3);
apple.AddComponent<BoxCollider>();
Engine.Frame();
Show("Looking at the apple");
Console.WriteLine($"Apples: {player.Apples}, carry weight: {player.CarryWeight}");

Press("Take");
Engine.Frame();
Show("Taken");
Console.WriteLine($"Apples: {player.Apples}, carry weight: {player.CarryWeight}");
