/*
 * Tests here work MainMenu only by clicking at set column and row positions, each followed by a
 * frame. They then check the menu's page flags, the loaded level, the opened URL, the quit request
 * and the screen orientation. The constructor builds the camera that carries the menu, its texture
 * and click sound, and a music source whose SoundMuting watches that camera, then runs one frame.
 * The same position is a different button on each page, so the order of clicks in a test matters.
 */
using UnityEngine;
using Xunit;

/// <summary>The main menu, clicked where MainMenu draws its buttons.</summary>
public class MenuTests : Scene
{
    readonly MainMenu menu;
    readonly GameObject smoke;
    readonly AudioSource music;

    public MenuTests()
    {
        var cam = Make("MainCam");
        cam.AddComponent<AudioSource>();
        menu = cam.AddComponent<MainMenu>();
        smoke = Make("Smoke");
        menu.Smoke = smoke;
        menu.LoadingScreen = new Texture2D { name = "LoadingScreen" };
        menu.KlickSound = new AudioClip();
        music = Sound<AudioSource>("Music");
        music.gameObject.AddComponent<SoundMuting>().MainCam = cam;
        Engine.Frame();
    }

    // The columns and rows where MainMenu puts its buttons.
    static float Right => Screen.width / 1.35f + 10;
    /// <summary>
    /// Left is a fixed pixel offset, while the other positions scale with the screen; on an 800 by
    /// 600 screen, Right is about 602.6 and Row2 is 410.
    /// </summary>
    static float Left => 55;
    static float Middle => Screen.width / 2 + 10;
    static float Row1 => Screen.height / 2 + 10;
    static float Row2 => Screen.height / 1.5f + 10;
    static float Row3 => Screen.height / 1.2f + 10;

    static void ClickAt(float x, float y)
    {
        Engine.Click(x, y);
        Engine.Frame();
    }

    [Fact]
    public void NewGameClearsTheSavesShowsLoadingAndLoadsLevelOne()
    {
        // A level 3 save entry is added first so the test can see that New Game empties the
        // player's save list.
        LevelSerializer.SavedGames[LevelSerializer.PlayerName].Add(new LevelSerializer.SaveEntry { Level = 3 });
        ClickAt(Right, Row2);
        Assert.Empty(LevelSerializer.SavedGames[LevelSerializer.PlayerName]);
        Assert.False(smoke.active);
        // Loading happens in steps: the loading texture shows on the next frame, and the level
        // only changes after about a second, by which time the menu camera no longer exists.
        Engine.Frame();
        Assert.True(Shows("LoadingScreen"));
        Assert.Equal(0, Application.loadedLevel);
        Engine.Run(1);
        Assert.Equal(1, Application.loadedLevel);
        Assert.Null(GameObject.Find("MainCam"));
    }

    [Fact]
    public void ContinueLoadsTheSavedEntryAndStaysWithNone()
    {
        ClickAt(Right, Row1);
        Engine.Run(2);
        Assert.True(menu.MainMenuAktiv);
        Assert.Equal(0, Application.loadedLevel);

        LevelSerializer.SavedGames[LevelSerializer.PlayerName].Add(new LevelSerializer.SaveEntry { Level = 2 });
        ClickAt(Right, Row1);
        Assert.False(menu.MainMenuAktiv);
        Engine.Run(1);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void OptionsToggleTheOrientationAndBackOrEscapeReturn()
    {
        ClickAt(Right, Row3);
        Assert.True(menu.OptionsAktiv);
        // On the options page the position that opens the credits from the main page toggles
        // between LandscapeRight and LandscapeLeft, read one frame after each click.
        ClickAt(Middle, Row3);
        Engine.Frame();
        Assert.Equal(ScreenOrientation.LandscapeRight, Screen.orientation);
        ClickAt(Middle, Row3);
        Engine.Frame();
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        ClickAt(Right, Row3);
        Assert.True(menu.MainMenuAktiv);
        Assert.False(menu.OptionsAktiv);

        ClickAt(Right, Row3);
        Engine.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.True(menu.MainMenuAktiv);
        Assert.False(menu.OptionsAktiv);
    }

    [Fact]
    public void CreditsQuitDonateAndForum()
    {
        ClickAt(Middle, Row3);
        Assert.True(menu.CreditsAktiv);
        Engine.Frame();
        Assert.True(Shows("Music by audionautix.com"));
        ClickAt(Right, Row3);
        Assert.True(menu.MainMenuAktiv);
        Assert.False(menu.CreditsAktiv);

        // The left column holds the outside links and quit: Row2 opens the donation page, Row1 the
        // forum, and Row3 asks the application to quit.
        ClickAt(Left, Row2);
        Assert.StartsWith("https://www.paypal.com/", Application.openedURL);
        ClickAt(Left, Row1);
        Assert.Equal("http://game-forum.example/index.php", Application.openedURL);
        ClickAt(Left, Row3);
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void MusicIsHeardInTheMenuAndMutedOnceAGameStarts()
    {
        Assert.False(music.mute);
        ClickAt(Right, Row2);
        Engine.Frame();
        Assert.True(music.mute);
    }
}
