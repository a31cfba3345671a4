/*
 * Runs the title screen through IMGUI. OnGUI draws one of three panels (main, options or credits)
 * chosen by boolean flags, and a screen-sized button handler changes those flags. Update applies
 * the chosen screen orientation every frame. New Game and Continue run as coroutines: they switch
 * the flags to game state, show a loading image, wait a second, and then either load scene 1 or
 * load saved entries. The Mute flag is read by SoundMuting.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class MainMenu : MonoBehaviour
{
    public virtual void Main()
    {
    }
    
    /// <summary>
    /// Panel flags read by OnGUI. Each button handler that opens a panel clears the flag of the
    /// panel it came from.
    /// </summary>
    public bool MainMenuAktiv = true;
    
    public bool OptionsAktiv = false;
    
    public bool CreditsAktiv = false;
    
    /// <summary>
    /// Start sets Mute true for the menu, and LoadGame and Continue set it false. SoundMuting mutes
    /// its audio while this flag is false.
    /// </summary>
    public bool Mute = false;
    
    public bool MainGameAktiv = false;
    
    public bool ShowLoadingScreen = false;
    
    /// <summary>
    /// Toggled from the options panel and read by Update each frame.
    /// </summary>
    public bool Landscape = false;
    
    public GUISkin Skin;
    
    public GameObject Smoke;
    
    public Texture2D ButtonNeuesSpiel;
    
    public Texture2D ButtonOptionen;
    
    public Texture2D ButtonZurueck;
    
    public Texture2D ButtonMusikAn;
    
    public Texture2D ButtonMusikAus;
    
    public Texture2D ButtonBeenden;
    
    public Texture2D LoadingScreen;
    
    public Texture2D ButtonCredits;
    
    public Texture2D ButtonDonate;
    
    public Texture2D ButtonForum;
    
    public Texture2D ButtonContinue;
    
    public Texture2D ButtonScreenOrientation;
    
    public AudioClip KlickSound;
    
    /// <summary>
    /// Overrides the inspector values so the menu always opens on the main panel with Mute set.
    /// CreditsAktiv is not reset here.
    /// </summary>
    public virtual void  Start()
    {
        MainGameAktiv = false;
        Mute = true;
        OptionsAktiv = false;
        MainMenuAktiv = true;
    }
    
    public virtual void  Update()
    {
        // Reapplied every frame, so a toggle shows on the next Update. Both choices are landscape:
        // true gives LandscapeRight and false gives LandscapeLeft, a 180 degree flip.
        if (Landscape) {
            Screen.orientation = ScreenOrientation.LandscapeRight;
        }
        if (!Landscape) {
            Screen.orientation = ScreenOrientation.LandscapeLeft;
        }
    }
    
    public virtual void  FixedUpdate()
    {
        // GetKey stays true while the key is held, so this fires on every physics step of the
        // press. Repeats only rewrite the same two flags.
        if (OptionsAktiv && Input.GetKey(KeyCode.Escape))  {
            OptionsAktiv = false;
            MainMenuAktiv = true;
        }
    }
    
    public virtual void  OnGUI()
    {
        GUI.skin = Skin;
        // Drawn first, full screen, so anything drawn later in the same pass sits on top of it.
        if (ShowLoadingScreen) {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), LoadingScreen);
        }
        if (MainMenuAktiv) {
            // Each control is an image with an invisible button on the same Rect, so the Rects
            // must stay paired. At 1280x720 a button is about 284x90 px, the right column starts
            // near x=948, the left column starts at a fixed 45 px, and the rows sit at y=360, 480
            // and 600.
            GUI.DrawTexture(new Rect(Screen.width / 1.35f, Screen.height / 2, Screen.width / 4.5f, Screen.height / 8), ButtonContinue);
            if (GUI.Button(new Rect(Screen.width / 1.35f, Screen.height / 2, Screen.width / 4.5f, Screen.height / 8), string.Empty)) {
                // Continue runs as a coroutine because it waits a second before loading.
                StartCoroutine(Continue());
            }
            GUI.Label(new Rect(0, 0, Screen.width, 120), "If you like the game and want to support me, please throw some coins at my direction or be a part of the community in the forum. Thanks :)");
            GUI.DrawTexture(new Rect(Screen.width / 1.35f, Screen.height / 1.5f, Screen.width / 4.5f, Screen.height / 8), ButtonNeuesSpiel);
            GUI.DrawTexture(new Rect(45, Screen.height / 1.5f, Screen.width / 4.5f, Screen.height / 8), ButtonDonate);
            GUI.DrawTexture(new Rect(45, Screen.height / 2, Screen.width / 4.5f, Screen.height / 8), ButtonForum);
            GUI.DrawTexture(new Rect(Screen.width / 1.35f, Screen.height / 1.2f, Screen.width / 4.5f, Screen.height / 8), ButtonOptionen);
            GUI.DrawTexture(new Rect(Screen.width / 2, Screen.height / 1.2f, Screen.width / 4.5f, Screen.height / 8), ButtonCredits);
            GUI.DrawTexture(new Rect(45, Screen.height / 1.2f, Screen.width / 4.5f, Screen.height / 8), ButtonBeenden);
            // The Donate and Forum buttons open external pages through Application.OpenURL and
            // leave the menu flags unchanged.
            if (GUI.Button(new Rect(45, Screen.height / 1.5f, Screen.width / 4.5f, Screen.height / 8), string.Empty)) {
                Application.OpenURL("https://www.paypal.com/cgi-bin/webscr?cmd=_s-xclick&hosted_button_id=YOUR_HOSTED_BUTTON_ID");
            }
            if (GUI.Button(new Rect(45, Screen.height / 2, Screen.width / 4.5f, Screen.height / 8), string.Empty)) {
                Application.OpenURL("http://game-forum.example/index.php");
            }
            if (GUI.Button(new Rect(Screen.width / 1.35f, Screen.height / 1.5f, Screen.width / 4.5f, Screen.height / 8), string.Empty)) {
                // Starts a new game. LoadGame first discards the current player's saved games.
                StartCoroutine(LoadGame());
            }
            if (GUI.Button(new Rect(45, Screen.height / 1.2f, Screen.width / 4.5f, Screen.height / 8), string.Empty)) {
                Application.Quit();
                this.audio.PlayOneShot(KlickSound);
            }
            if (GUI.Button(new Rect(Screen.width / 1.35f, Screen.height / 1.2f, Screen.width / 4.5f, Screen.height / 8), string.Empty)) {
                OptionsAktiv = true;
                MainMenuAktiv = false;
                this.audio.PlayOneShot(KlickSound);
            }
            if (GUI.Button(new Rect(Screen.width / 2, Screen.height / 1.2f, Screen.width / 4.5f, Screen.height / 8), string.Empty)) {
                CreditsAktiv = true;
                OptionsAktiv = false;
                MainMenuAktiv = false;
                this.audio.PlayOneShot(KlickSound);
            }
        }
        // Reuses the main panel's bottom-row Rects: Back takes the Options slot and the
        // orientation toggle takes the Credits slot.
        if (OptionsAktiv) {
            GUI.DrawTexture(new Rect(Screen.width / 1.35f, Screen.height / 1.2f, Screen.width / 4.5f, Screen.height / 8), ButtonZurueck);
            GUI.DrawTexture(new Rect(Screen.width / 2, Screen.height / 1.2f, Screen.width / 4.5f, Screen.height / 8), ButtonScreenOrientation);
            if (GUI.Button(new Rect(Screen.width / 2, Screen.height / 1.2f, Screen.width / 4.5f, Screen.height / 8), string.Empty)) {
                // Only the flag changes here; Update applies the new orientation.
                Landscape = !Landscape;
                this.audio.PlayOneShot(KlickSound);
            }
            if (GUI.Button(new Rect(Screen.width / 1.35f, Screen.height / 1.2f, Screen.width / 4.5f, Screen.height / 8), string.Empty)) {
                OptionsAktiv = false;
                MainMenuAktiv = true;
                this.audio.PlayOneShot(KlickSound);
            }
        }
        // The credits panel shows three text lines and a Back button in the same slot as on the
        // options panel.
        if (CreditsAktiv) {
            GUI.Label(new Rect(0, Screen.height / 2.4f, Screen.width, Screen.height / 8), "Created by Sam Rowan");
            GUI.Label(new Rect(0, Screen.height / 2, Screen.width, Screen.height / 8), "Textures by spiralgraphics.biz and cgtextures.com");
            GUI.Label(new Rect(0, Screen.height / 1.6f, Screen.width, Screen.height / 8), "Music by audionautix.com");
            GUI.DrawTexture(new Rect(Screen.width / 1.35f, Screen.height / 1.2f, Screen.width / 4.5f, Screen.height / 8), ButtonZurueck);
            if (GUI.Button(new Rect(Screen.width / 1.35f, Screen.height / 1.2f, Screen.width / 4.5f, Screen.height / 8), string.Empty)) {
                CreditsAktiv = false;
                OptionsAktiv = false;
                MainMenuAktiv = true;
                this.audio.PlayOneShot(KlickSound);
            }
        }
    }
    
    /// <summary>
    /// Clears the saved games stored under LevelSerializer.PlayerName, sets the game-state flags,
    /// hides Smoke and plays the click. It then shows the loading image and loads scene index 1
    /// after a one-second wait, so that image is drawn for about a second before the load.
    /// </summary>
    public virtual IEnumerator LoadGame()
    {
        LevelSerializer.SavedGames[LevelSerializer.PlayerName].Clear();
        MainGameAktiv = true;
        Mute = false;
        MainMenuAktiv = false;
        // Uses the legacy active property to deactivate the smoke object.
        Smoke.active = false;
        this.audio.PlayOneShot(KlickSound);
        ShowLoadingScreen = true;
        yield return new WaitForSeconds(1);
        Application.LoadLevel(1);
        yield break;
    }
    
    /// <summary>
    /// Walks the saved entries for the current player name. With none, the loop body never runs and
    /// the Continue click changes nothing. For each entry it sets the game flags, shows the loading
    /// image, waits one second and calls Load, so several entries load one after another, a second
    /// apart.
    /// </summary>
    public virtual IEnumerator Continue()
    {
        IEnumerator saveEnumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(LevelSerializer.SavedGames[LevelSerializer.PlayerName]);
        while (saveEnumerator.MoveNext()) {
            object sg = saveEnumerator.Current;
            MainGameAktiv = true;
            Mute = false;
            MainMenuAktiv = false;
            Smoke.active = false;
            this.audio.PlayOneShot(KlickSound);
            ShowLoadingScreen = true;
            yield return new WaitForSeconds(1);
            ((LevelSerializer.SaveEntry)(sg)).Load();
            UnityScript.Lang.UnityRuntimeServices.Update(saveEnumerator, sg);
        }
        yield break;
    }
}
