/*
 * Draws the in-game interface with immediate-mode GUI: a HUD with kill count, pause button and
 * health bar, plus pause, level-complete and game-over dialogs. The static menu value picks what
 * OnGUI draws on each GUI event. Each dialog method shows an ad on its first call, freezes time
 * and raises dailogShow. Update reads that flag every frame to mute audio and swap the player
 * object for the dialog camera. Dialog buttons either return to the HUD or set bombs back to 3 and
 * load scene 2 or scene 0.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class DesertGameGUI : MonoBehaviour {
    
    public enum MenuOptions {
        hud,
        pause,
        gameover,
        levelComplete
    }
    /// <summary>
    /// Static, so it keeps its value across scene loads; Start sets it back to hud for each new
    /// scene.
    /// </summary>
    public static MenuOptions menu = MenuOptions.hud;
    /// <summary>
    /// Screen size is captured once in Start and used for the dialogs and buttons, while the health
    /// bar reads Screen directly each call.
    /// </summary>
    int w, h;
    public GUIStyle pauseDialog;
    public GUIStyle gameoverDialog;
    public GUIStyle levelCompleteDialog;
    public Texture topBar;
    public GUIStyle pauseBtnStyle;
    public GUIStyle nextBtnStyle;
    public GUIStyle resumeBtnStyle;
    public GUIStyle restartBtnStyle;
    public GUIStyle mainmenuBtnStyle;
    public GUIStyle replayBtnStyle;
    public GameObject player;
    public GameObject dailogCamera;
    /// <summary>
    /// Raised by each dialog method on its first draw. It limits the dialog ad to one showing, and
    /// Update uses it to decide the player/camera swap.
    /// </summary>
    public bool dailogShow = false;
    public GUIStyle txtStyle;

    public GUIStyle health_bg;
    public GUIStyle health_color;
    public GUIStyle health_low_color;

    public AudioClip buttonClick;

    /// <summary>
    /// Each style gets its normal background from Resources by name; if a texture is absent,
    /// Resources.Load returns null and that style has no background.
    /// </summary>
    void Start () {
        AdBuddizBinding.SetAndroidPublisherKey("YOUR_ADBUDDIZ_PUBLISHER_KEY");
        AdBuddizBinding.CacheAds();

        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        // Time scale goes back to 1 because a dialog leaves it at 0 when a button reloads a scene
        // from it.
        Time.timeScale = 1;
        menu = MenuOptions.hud;
        w = Screen.width;
        h = Screen.height;
        dailogShow = false;
        pauseDialog.normal.background = (Resources.Load("paused") as Texture2D);
        gameoverDialog.normal.background = (Resources.Load("game_over") as Texture2D);
        levelCompleteDialog.normal.background = (Resources.Load("level_complete") as Texture2D);
        pauseBtnStyle.normal.background = (Resources.Load("pause") as Texture2D);
        nextBtnStyle.normal.background = (Resources.Load("next") as Texture2D);
        resumeBtnStyle.normal.background = (Resources.Load("resume") as Texture2D);
        restartBtnStyle.normal.background = (Resources.Load("restart") as Texture2D);
        mainmenuBtnStyle.normal.background = (Resources.Load("menu") as Texture2D);
        replayBtnStyle.normal.background = (Resources.Load("replay") as Texture2D);
        topBar =  (Resources.Load("ttop") as Texture);

        health_bg.normal.background = (Resources.Load("healthBar_bg") as Texture2D);
        health_color.normal.background = (Resources.Load("health_color") as Texture2D);
        health_low_color.normal.background = (Resources.Load("health_low") as Texture2D);
    }
    void Update()
    {
        // Escape only opens the pause menu from the HUD, so it never closes a dialog or switches
        // between dialogs.
        if (Input.GetKeyDown(KeyCode.Escape) && menu == MenuOptions.hud)
        {
            menu = MenuOptions.pause;
        }
        // This runs every frame, so a change that OnGUI makes to dailogShow is applied on the next
        // Update.
        if (dailogShow)
        {
            AudioListener.pause = true;
            player.SetActive(false);
            dailogCamera.SetActive(true);
        }
        else
        {
            AudioListener.pause = false;
            dailogCamera.SetActive(false);
            player.SetActive(true);
        }
    }

    void OnGUI()
    {
        switch (menu)
        {
            case MenuOptions.hud:
                ShowHUD();
                break;
            case MenuOptions.pause:
                PauseMenu();
                break;
            case MenuOptions.levelComplete:
                LevelComplete();
                break;
            case MenuOptions.gameover:
                GameOver();
                break;
        }
    }

    void ShowHUD()
    {
        GUI.DrawTexture(new Rect(0, 0, w, 0.15f * h), topBar);
        // The button is square because both sides are 7% of the width, and it sits just below the
        // top bar.
        if (GUI.Button(new Rect(0.92f * w, 0.15f * h, 0.07f * w, 0.07f * w), string.Empty, pauseBtnStyle))
        {
            audio.PlayOneShot(buttonClick);
           
            menu = MenuOptions.pause;
        }
        txtStyle.fontSize = GetFontSize(20);
        GUI.Label(new Rect(0.7f * w, 0.02f * h, 0.2f * w, 0.1f * h),"Enemies killed "+ GameSceneHandler.enemiesKilled, txtStyle);
        // Bar width is 0.22·width·(1 − total/max); on a 1000 px screen with total at three
        // quarters of max, 220 − 165 = 55 px. At zero or below, total is clamped to max so the
        // width never goes negative.
        if (0.22f * Screen.width - (0.22f * Screen.width * PlayerBulletHit.total_collision / PlayerBulletHit.maxCollision) <= 0)
        {
            PlayerBulletHit.total_collision = PlayerBulletHit.maxCollision;
        }
        // Both branches use the same width formula; only the style changes, to the low-health one,
        // once total_collision passes 35000.
        if (PlayerBulletHit.total_collision <= 35000)
        {
            GUI.Box(new Rect(0.137f * Screen.width, 0.045f * Screen.height, 0.22f * Screen.width - (0.22f * Screen.width * PlayerBulletHit.total_collision / PlayerBulletHit.maxCollision), 0.015f * Screen.height), string.Empty, health_color);
        }
        else
        {
            GUI.Box(new Rect(0.137f * Screen.width, 0.045f * Screen.height, 0.22f * Screen.width - (0.22f * Screen.width * PlayerBulletHit.total_collision / PlayerBulletHit.maxCollision), 0.015f * Screen.height), string.Empty, health_low_color);
        }

    }

    void PauseMenu()
    {
        // OnGUI runs several times per frame and keeps running while paused, so checking the flag
        // first limits the ad to the first call.
        if (!dailogShow)
        {
            AdBuddizBinding.ShowAd();
        }
        // A time scale of 0 stops time-scaled updates while the dialog is open. The resume button
        // sets it back to 1.
        Time.timeScale = 0;
        dailogShow = true;
        GUI.Box(new Rect(0.2f * w, 0.2f * h, 0.6f * w, 0.6f * h), string.Empty, pauseDialog);
        if (GUI.Button(new Rect(0.35f * w, 0.45f * h, 0.1f * w, 0.1f * w), string.Empty, resumeBtnStyle))
        {
            audio.PlayOneShot(buttonClick);
            // Menu and dailogShow are both reset so that OnGUI draws the HUD again and Update
            // restores the player, camera and audio.
            Time.timeScale = 1;
            menu = MenuOptions.hud;
            dailogShow = false;
        }
        if (GUI.Button(new Rect(0.46f * w, 0.45f * h, 0.1f * w, 0.1f * w), string.Empty, restartBtnStyle))
        {
            audio.PlayOneShot(buttonClick);
            // Both restart and main menu set BombLeft back to 3 before loading, restart to build
            // index 2 and main menu to index 0.
            GunHanddle.BombLeft = 3;
            Application.LoadLevel(2);
        }
        if (GUI.Button(new Rect(0.57f * w, 0.45f * h, 0.1f * w, 0.1f * w), string.Empty, mainmenuBtnStyle))
        {
            audio.PlayOneShot(buttonClick);
            GunHanddle.BombLeft = 3;
            Application.LoadLevel(0);
        }
    }

    void LevelComplete()
    {
        if (!dailogShow)
        {
            HZInterstitialAd.show("default");
        }
        Time.timeScale = 0;
        dailogShow = true;
        GUI.Box(new Rect(0.2f * w, 0.2f * h, 0.6f * w, 0.6f * h), string.Empty, levelCompleteDialog);

        if (GUI.Button(new Rect(0.38f * w, 0.45f * h, 0.1f * w, 0.1f * w), string.Empty, restartBtnStyle))
        {
            audio.PlayOneShot(buttonClick);
            GunHanddle.BombLeft = 3;
            Application.LoadLevel(2);
        }
        else
            if (GUI.Button(new Rect(0.54f * w, 0.45f * h, 0.1f * w, 0.1f * w), string.Empty, mainmenuBtnStyle))
            {
                audio.PlayOneShot(buttonClick);
                GunHanddle.BombLeft = 3;
                Application.LoadLevel(0);
            }

    }
    void GameOver()
    {
        if (!dailogShow)
        {
            // The game-over ad only plays if it is ready. Because dailogShow is then set, it is
            // not tried again while this dialog stays open.
            if (Advertisement.isReady())
                Advertisement.Show();

        }
        Time.timeScale = 0;
        dailogShow = true;
        GUI.Box(new Rect(0.2f * w, 0.2f * h, 0.6f * w, 0.6f * h), string.Empty, gameoverDialog);
       
        if (GUI.Button(new Rect(0.38f * w, 0.45f * h, 0.1f * w, 0.1f * w), string.Empty, restartBtnStyle))
        {
            audio.PlayOneShot(buttonClick);
            GunHanddle.BombLeft = 3;
            Application.LoadLevel(2);
        }
        else
            if (GUI.Button(new Rect(0.54f * w, 0.45f * h, 0.1f * w, 0.1f * w), string.Empty, mainmenuBtnStyle))
            {
                audio.PlayOneShot(buttonClick);
                GunHanddle.BombLeft = 3;
                Application.LoadLevel(0);
            }
    }
    public int GetFontSize(int Ratio)
    {
        // This uses integer division: on a 1920×1080 screen with a ratio of 20 it returns 1080 /
        // 20 = 54.
        return Mathf.Min(Screen.width, Screen.height) / Ratio;
    }
}
