/*
 * Screen tests set static game state such as kills, damage and menu, advance time through
 * commands, then check what the engine recorded as drawn, logged or active. They cover the HUD,
 * the pause, game-over and level-complete dialogs, the on-screen pause buttons, button layout and
 * touch controls. Unless a test changes it, expected sizes use a 960 by 640 screen, as the font
 * size 640/20 and the bar width based on 960 show.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class ScreenTests : Play {

	[Fact]
	public void HudShowsKillsAndHealth () {
		GameSceneHandler.enemiesKilled = 3;
		PlayerBulletHit.total_collision = 25000;
		Do ("wait 0");
		Assert.NotNull (Drawn ("Texture", "ttop"));
		Assert.NotNull (Drawn ("Button", "pause"));
		Engine.Drawn label = Engine.drawn.Find (d => d.kind == "Label");
		Assert.Equal ("Enemies killed 3", label.text);
		Assert.Equal (640 / 20, label.style.fontSize);
		// The health bar at 25000 damage is expected to be 105.6 pixels wide, compared to three
		// decimal places.
		Assert.Equal (0.22f * 960 / 2, Drawn ("Box", "health_color").rect.width, 3);
	}

	[Fact]
	public void HealthTurnsLowAboveLimitAndIsPinnedWhenUsedUp () {
		PlayerBulletHit.total_collision = 35000;
		Do ("wait 0");
		Assert.NotNull (Drawn ("Box", "health_color"));
		// 35000 still draws the normal colour, and one more point switches to the low colour, so
		// the limit is exclusive.
		PlayerBulletHit.total_collision = 35001;
		Do ("wait 0");
		Assert.NotNull (Drawn ("Box", "health_low"));
		PlayerBulletHit.total_collision = 60000;
		Find<PlayerBulletHit> ("player").enabled = false;
		// One frame later the total is expected to be pinned at maxCollision, with a zero-width
		// bar.
		Do ("wait 0");
		Assert.Equal (PlayerBulletHit.maxCollision, PlayerBulletHit.total_collision);
		Assert.Equal (0, Drawn ("Box", "health_low").rect.width);
	}

	[Fact]
	public void PauseDialogResumesRestartsAndLeaves () {
		GameObject player = Find<FPSInputController> ("player").gameObject;
		// Opening pause should freeze time, mute audio, hide the player and show the dialog
		// camera.
		Do ("key Escape", "wait 0.1");
		Assert.Equal (DesertGameGUI.MenuOptions.pause, DesertGameGUI.menu);
		Assert.Equal (0, Time.timeScale);
		Assert.True (AudioListener.pause);
		Assert.False (player.activeSelf);
		Assert.True (Find<Camera> ("dialogCamera").gameObject.activeSelf);
		Do ("click 380 330", "wait 0.1");
		Assert.Equal (DesertGameGUI.MenuOptions.hud, DesertGameGUI.menu);
		Assert.Equal (1, Time.timeScale);
		Assert.False (AudioListener.pause);
		Assert.True (player.activeSelf);
		// Reopening pause logs a second ad and a second click sound, one per opening.
		Do ("click 900 120", "wait 0.1");
		Assert.Equal (DesertGameGUI.MenuOptions.pause, DesertGameGUI.menu);
		Assert.Equal (2, Logged ("ad AdBuddiz"));
		Assert.Equal (2, Logged ("sound buttonClick"));
		GunHanddle.BombLeft = 0;
		GameSceneHandler.enemiesKilled = 5;
		PlayerPrefs.SetInt ("BulletHitsHeli", 20);
		// Restart should refill bombs to 3, load level 2, destroy the old player, which Unity then
		// compares as false, and clear kills and helicopter hits.
		Do ("click 490 330", "wait 0.1");
		Assert.Equal (3, GunHanddle.BombLeft);
		Assert.Equal (1, Logged ("load level 2"));
		Assert.False (player);
		Assert.Equal (0, GameSceneHandler.enemiesKilled);
		Assert.Equal (0, PlayerPrefs.GetInt ("BulletHitsHeli"));
		Assert.Equal (DesertGameGUI.MenuOptions.hud, DesertGameGUI.menu);
		Assert.Equal (1, Time.timeScale);
		GunHanddle.BombLeft = 0;
		// From a fresh pause, the third dialog button loads level 0 and also refills bombs.
		Do ("key Escape", "wait 0.1", "click 595 330");
		Assert.Equal (3, GunHanddle.BombLeft);
		Assert.Equal (1, Logged ("load level 0"));
	}

	[Fact]
	public void LevelCompleteAtHundredAndFiveKills () {
		GameSceneHandler.enemiesKilled = 105;
		Do ("wait 0.1");
		Assert.Equal (DesertGameGUI.MenuOptions.levelComplete, DesertGameGUI.menu);
		Assert.NotNull (Drawn ("Box", "level_complete"));
		Assert.Equal (1, Logged ("ad Heyzap default"));
		Assert.Equal (0, Time.timeScale);
		Do ("click 565 330");
		Assert.Equal (1, Logged ("load level 0"));
	}

	[Fact]
	public void GameOverAtMaximumDamageAndRestartHeals () {
		PlayerBulletHit.total_collision = PlayerBulletHit.maxCollision;
		Do ("wait 0.1");
		Assert.Equal (DesertGameGUI.MenuOptions.gameover, DesertGameGUI.menu);
		Assert.NotNull (Drawn ("Box", "game_over"));
		Assert.Equal (1, Logged ("ad Unity"));
		// Escape is expected to leave the game-over dialog in place.
		Do ("key Escape", "wait 0.1");
		Assert.Equal (DesertGameGUI.MenuOptions.gameover, DesertGameGUI.menu);
		Do ("click 410 330", "wait 0.1");
		Assert.Equal (1, Logged ("load level 2"));
		Assert.Equal (0, PlayerBulletHit.total_collision);
		Assert.Equal (DesertGameGUI.MenuOptions.hud, DesertGameGUI.menu);
	}

	[Fact]
	public void GameOverShowsNoUnityAdWhenNoneIsReady () {
		// With ads not initialised, the game-over box is still drawn, but no Unity ad is logged.
		Advertisement.isInitialized = false;
		DesertGameGUI.menu = DesertGameGUI.MenuOptions.gameover;
		Do ("wait 0.1");
		Assert.NotNull (Drawn ("Box", "game_over"));
		Assert.Equal (0, Logged ("ad Unity"));
	}

	[Fact]
	public void OnScreenButtonsPauseAndResume () {
		GUITexture pause = Find<GUITexture> ("pauseButton"), resume = Find<GUITexture> ("resumeButton");
		Assert.True (pause.enabled && !resume.enabled);
		// The same spot toggles between pausing and resuming, and the two textures swap which one
		// is enabled.
		Do ("click 60 80");
		Assert.Equal (0, Time.timeScale);
		Assert.True (!pause.enabled && resume.enabled);
		Do ("click 60 80");
		Assert.Equal (1, Time.timeScale);
		Assert.True (pause.enabled && !resume.enabled);
	}

	[Fact]
	public void ButtonMouseUpRunsItsAction () {
		ButtonController button = Find<ButtonController> ("pauseButton");
		AudioSource gunfire = Find<AudioSource> ("GameSceneHandler");
		button.ClassReference = gunfire.gameObject;
		button.SceneNameOrURL = "enemyShooting";
		// CallFuntion sends SceneNameOrURL as a message to ClassReference, so the gunfire toggle
		// starts the sound.
		button.action = ButtonController.ButtonActions.CallFuntion;
		Do ("click 60 80");
		Assert.True (gunfire.isPlaying);
		button.action = ButtonController.ButtonActions.PauseGame;
		button.doAdditionalWork = true;
		button.alterTimeScale = false;
		// With doAdditionalWork set and alterTimeScale off, PauseGame is expected to toggle the
		// gunfire again and leave time scale at 1.
		Do ("click 60 80");
		Assert.False (gunfire.isPlaying);
		Assert.Equal (1, Time.timeScale);
		button.action = ButtonController.ButtonActions.None;
		Do ("click 60 80");
		Assert.False (gunfire.isPlaying);
		button.action = ButtonController.ButtonActions.OpenURL;
		button.SceneNameOrURL = "https://example.com";
		Do ("click 60 80");
		Assert.Equal (1, Logged ("open URL https://example.com"));
		Engine.levels ["menu"] = () => new GameObject ("menu");
		button.action = ButtonController.ButtonActions.LoadScene;
		button.SceneNameOrURL = "menu";
		// LoadScene replaces the whole scene with the object built by the registered level
		// factory.
		Do ("click 60 80");
		Assert.Equal ("menu", Assert.Single (Engine.scene).name);
	}

	[Fact]
	public void ButtonLayoutOnWideScreenAndHoverModes () {
		Screen.width = 1280;
		Screen.height = 720;
		Do ("wait 0");
		ButtonController button = Find<ButtonController> ("pauseButton");
		// At 1280 by 720 the scale is 720/640 = 1.125. The scaled layout is 1080 wide, leaving 200
		// pixels of extra width, so x is (22.5 + 100) / 1280 and y is 585 / 720 = 0.8125.
		float extraX = 1280 - 960 * 1.125f;
		Assert.Equal ((20 * 1.125f + extraX / 2) / 1280, button.transform.position.x, 4);
		Assert.Equal (520 * 1.125f / 720, button.transform.position.y, 4);
		Assert.Equal (new Rect (0, 0, 90, 90), button.guiTexture.pixelInset);
		button.hoverTexture = Resources.Load ("next") as Texture;
		// Hover image and hover scale exclude each other: turning one on turns the other off.
		button.SetUseHoverImage (true);
		Assert.False (button.UseHoverScale);
		Input.mousePosition = new Vector3 (200, 620, 0);
		Do ("wait 0");
		Assert.Equal ("next", button.guiTexture.texture.name);
		Input.mousePosition = Vector3.zero;
		Do ("wait 0");
		Assert.Equal ("pause", button.guiTexture.texture.name);
		button.SetUseHoverScale (true);
		Assert.False (button.UseHoverImage);
		button.SetHoverScaleFactor (0.5f);
		Input.mousePosition = new Vector3 (200, 620, 0);
		Do ("wait 0");
		// A 90 pixel inset scaled by 1.5 becomes 135, and it shifts by -(135 - 90) / 2 = -22.5 so
		// it stays centred.
		Assert.Equal (new Rect (-22.5f, -22.5f, 135, 135), button.guiTexture.pixelInset);
		button.setTexture (button.hoverTexture);
		Assert.Equal ("next", button.guiTexture.texture.name);
	}

	[Fact]
	public void TouchesAimJumpZoomAndSteadyTheBreath () {
		Camera camera = Find<Camera> ("player");
		Transform player = camera.transform;
		FPSInputController input = Find<FPSInputController> ("player");
		// The trailing 0.2 delays the turn: rotation is unchanged at once and changed only after
		// 0.2 seconds.
		Do ("touch 80 580 0.2");
		Assert.Equal (0, player.rotation.x);
		Do ("wait 0.2");
		Assert.NotEqual (0, player.rotation.x);
		Do ("drag 300 500 300 180", "wait 0");
		// Dragging 320 pixels upward should tilt the view about 45 degrees, where the forward y is
		// about 0.707, checked to one decimal.
		Assert.Equal (0.707f, player.forward.y, 1);
		Do ("key Jump", "wait 0.3");
		Assert.True (player.position.y > 0.5f);
		Do ("wait 1");
		Assert.Equal (0, player.position.y);
		Assert.NotNull (Drawn ("Button", "shooting"));
		Assert.NotNull (Drawn ("Button", "zooming"));
		// A held touch on the zoom button sets the field of view to 20 and shows the slider. A
		// quick repeat is ignored, and only after 0.2 seconds does the next touch return to 60.
		Do ("touch 880 380 0.2");
		Assert.Equal (20, camera.fieldOfView);
		Assert.True (input.ShowZoomSlider);
		Do ("touch 880 380");
		Assert.Equal (20, camera.fieldOfView);
		Do ("wait 0.2", "touch 880 380");
		Assert.Equal (60, camera.fieldOfView);
		Assert.False (input.ShowZoomSlider);
	}
}
