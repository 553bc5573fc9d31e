/*
 * Turns screen touches into first-person movement, aiming, shooting, zoom and breath-hold calls on
 * the FPSController and GunHanddle on the same object, and draws the shoot and zoom buttons. Awake
 * fetches those components, and Start caches the screen size, loads textures from Resources into
 * the GUI styles, and builds touch regions as fractions of the screen. Update reads those regions
 * each frame unless the static GameOverDialog flag is set. OnGUI draws buttons over the same
 * rectangles that Update tests, so what the player sees lines up with where touches count.
 */
using UnityEngine;

/// <summary>
/// Unity adds an FPSController if one is missing, so the GetComponent call in Awake finds one.
/// </summary>
[RequireComponent(typeof(FPSController))]
public class FPSInputController : MonoBehaviour
{
	public AudioClip clickSound;
	public GunHanddle gunHanddle;

	private FPSController FPSmotor;
	
	TouchScreenVal touchMove, touchAim, touchShoot, touchZoom, touchBreath;
	/// <summary>
	/// Screen size is read once in Start, so the rectangles built from it do not follow later
	/// resolution changes.
	/// </summary>
	private int w, h;
	
	public GUIStyle MainGUI;
	private bool blnShoot = false;
	private bool blnZoom = false;
	public GUIStyle ShootBtnStyle;
	public GUIStyle ZoomBtnStyle;
	public GUIStyle PauseBtnStyle;
	public GUIStyle SliderStyle;
	public GUIStyle SliderThumbStyle;
	public GUISkin SliderSkin;
	
	public GUIStyle equipBtnStyle;

	private Rect KillsRect;
	private Rect lblKilledRect;
	private Rect TimerRect;
	private Rect lblTimerRect;

	Texture2D KillsTex;
	Texture2D TimerTex;
	
	public bool ShowZoomSlider = false;

	
	private bool GameOver = false;
	private bool zoomAvailable = true;
	private bool showHud = true;

	private float vSliderValue;
	private int startTime;
	private int pauseTime;

	private string strPlayerName = "Player 1";
	private string strTitleLabel = "Enter Your Name";

	/// <summary>
	/// These are static, so other classes can read and set them without a reference to this
	/// component; GameOverDialog alone switches off all input handling in Update.
	/// </summary>
	public static bool GameOverDialog = false;
	public static bool LevelClearedDialog = false;
	public static bool GamePauseDialog = false;
	private bool GamePlayerDialog = false;
	private bool LevelFailedDialog = false;

	private Texture texGameOverDialog;
	private Texture texLevelClearDialog;
	private Texture texLevelFailedDialog;
	private Texture texPauseDialog;
	private Texture texPlayerDialog;

	public GUIStyle MenuBtnStyle;
	public GUIStyle ReplayBtnStyle;
	public GUIStyle NextBtnStyle;
	public GUIStyle RestartBtnStyle;

	public GUIStyle PDMenuBtnStyle;
	public GUIStyle PDStoreBtnStyle;
	public GUIStyle PDRestartBtnStyle;
	public GUIStyle PDResumeBtnStyle;

	public GUIStyle SubmitBtnStyle;
	public GUIStyle SkipBtnStyle;
	public GUIStyle NameTfStyle;
	
	bool showStore = false;
	Texture StoreTex;

	public Texture storeBox;
	Texture gun1,gun2,gun3;

	public GUIStyle backBtnStyle;

	bool showLabel = false;
	string storeLabel = string.Empty;

	private LTRect StoreDialogWindowRect;

	int HeadShots = 0;
	int Accuracy = 0;
	float FontSize = 16;

	public bool isMenuAds = false;
	/// <summary>
	/// Static so other classes can see whether firing has begun; Update plays the audio source only
	/// when this flips from false to true.
	/// </summary>
	public static bool attack = false;
	Texture congratsTex;
	bool showCongrats;
	bool showCongratsDialog;
	public bool showAd = true;
	public bool showLevelClearAd = true;

	float btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight;

	Texture clockBG;
	Texture clockFG;
	Texture clockFR;
	bool invokeHeadShotsBonus = true;
	bool doAction = true;

	public Transform AdmobInterst;
	
	// Use this for initialization
	void Start ()
	{
		w = Screen.width;
		h = Screen.height;
		
		ShootBtnStyle.normal.background = Resources.Load ("shooting") as Texture2D;
		ShootBtnStyle.active.background = Resources.Load ("shooting") as Texture2D;
		

		ZoomBtnStyle.normal.background = Resources.Load ("zooming") as Texture2D ;
		ZoomBtnStyle.active.background = Resources.Load ("zooming") as Texture2D ;

		StoreTex = Resources.Load("storeDialog") as Texture;
		gun1 = Resources.Load("gun1") as Texture2D;
		gun2 = Resources.Load("gun2") as Texture2D;
		gun3 = Resources.Load("gun3") as Texture2D;
		congratsTex = Resources.Load("congratsDialog") as Texture2D;

		equipBtnStyle.normal.background = Resources.Load("btnEquip") as Texture2D;
		equipBtnStyle.active.background = Resources.Load("btnEquipPressed") as Texture2D;

		storeBox = Resources.Load("storeBox") as Texture2D;

		backBtnStyle.normal.background = Resources.Load("btnNO") as Texture2D;
		backBtnStyle.active.background = Resources.Load("btnNoPressed") as Texture2D;

		PauseBtnStyle.normal.background = Resources.Load("PauseOff") as Texture2D;
		PauseBtnStyle.active.background = Resources.Load("PauseOn") as Texture2D;

		// Centers a box 70% of the screen wide and 80% tall; for example, with w = 1000 the x
		// position is 500 - 350 = 150 and the width is 700.
		StoreDialogWindowRect = new LTRect(0.5f*w - (0.7f*w)*0.5f, 0.5f*h - (0.8f*h)*0.5f, 0.7f*w, 0.8f*h);
		
		KillsRect = new Rect(w*0.75f, h*0.01f, w*0.25f, h*0.1f);
		TimerRect = new Rect(0f, h*0.01f, w*0.25f, h*0.1f);

		lblKilledRect = new Rect(w*0.1f, h*0.055f, w*0.2f, w*0.1f);
		lblTimerRect = new Rect(w*0.8f, h*0.055f, w*0.2f, w*0.1f);

		KillsTex = Resources.Load ("kills") as Texture2D;
		TimerTex = Resources.Load ("score") as Texture2D;

		// The health bar is sized only from screen height, so its proportions stay the same on
		// wider or narrower screens.
		btnHealthWidth = h * 0.35f;
		btnHealthHeight = h * 0.043f;
		btnHealthX = h * 0.02f;
		btnHealthY = h * 0.12f;
		
		clockBG = Resources.Load ("barFrame2") as Texture;
		clockFG = Resources.Load ("bar") as Texture;
		clockFR = Resources.Load ("bar4") as Texture;

		SliderStyle.normal.background = Resources.Load ("SliderBar") as Texture2D;
		SliderThumbStyle.normal.background = Resources.Load ("SliderThumb") as Texture2D;

		texGameOverDialog = Resources.Load("levelFailedDialog") as Texture;		
		texLevelClearDialog = Resources.Load("levelClearDialog") as Texture;		
		texPauseDialog = Resources.Load("PauseDialog") as Texture;
		texPlayerDialog = Resources.Load ("PopupNameBg") as Texture;
		texLevelFailedDialog = Resources.Load ("LevelFailedBg") as Texture;

		MenuBtnStyle.normal.background = Resources.Load ("MenuOff") as Texture2D;
		MenuBtnStyle.active.background = Resources.Load ("MenuOn") as Texture2D;

		ReplayBtnStyle.normal.background = Resources.Load ("replayOff") as Texture2D;
		ReplayBtnStyle.active.background = Resources.Load ("replayOn") as Texture2D;

		NextBtnStyle.normal.background = Resources.Load ("nextOff") as Texture2D;
		NextBtnStyle.active.background = Resources.Load ("nextOn") as Texture2D;

		PDMenuBtnStyle.normal.background = Resources.Load ("menuOff") as Texture2D;
		PDMenuBtnStyle.active.background = Resources.Load ("menuOn") as Texture2D;

		PDStoreBtnStyle.normal.background = Resources.Load ("storeButtonOff") as Texture2D;
		PDStoreBtnStyle.active.background = Resources.Load ("storeButtonOn") as Texture2D;

		PDRestartBtnStyle.normal.background = Resources.Load ("restartOff") as Texture2D;
		PDRestartBtnStyle.active.background = Resources.Load ("restartOn") as Texture2D;

		PDResumeBtnStyle.normal.background = Resources.Load ("resumeOff") as Texture2D;
		PDResumeBtnStyle.active.background = Resources.Load ("resumeOn") as Texture2D;

		NameTfStyle.normal.background = Resources.Load ("TextBg") as Texture2D;
		SubmitBtnStyle.normal.background = Resources.Load ("SubmitOff") as Texture2D;
		SubmitBtnStyle.active.background = Resources.Load ("SubmitOn") as Texture2D;

		SkipBtnStyle.normal.background = Resources.Load ("SkipOff") as Texture2D;
		SkipBtnStyle.active.background = Resources.Load ("SkipOn") as Texture2D;

		Application.targetFrameRate = 60;

		// The move region covers the left 75% of the screen below the top 20%; with h = 1000 it
		// starts at y = 200 and is 800 tall.
		touchMove 	= new TouchScreenVal(new Rect(0, h*0.2f, Screen.width*0.75f, Screen.height - h*0.2f));
		touchAim	= new TouchScreenVal(new Rect(Screen.width/2, 0, Screen.width, Screen.height));

		// The shoot and zoom areas use w for both sides and the breath area uses h for both, so
		// each one stays square whatever the aspect ratio.
		touchShoot	= new TouchScreenVal(new Rect(w*0.80f, h*0.72f, w*0.13f, w*0.13f));
		touchZoom	= new TouchScreenVal(new Rect(w*0.87f, h*0.52f, w*0.10f, w*0.10f));
		touchBreath = new TouchScreenVal(new Rect(w*0.03f, h*0.81f, h*0.18f, h*0.18f));
	}

	void Awake()
	{
		// Awake runs before Start and Update, so both references are set before any input is
		// handled; gunHanddle is replaced by the component on this object, whatever the inspector
		// held.
		FPSmotor 	= GetComponent<FPSController>();
		gunHanddle	= GetComponent<GunHanddle>();
	}

	void Update() 
	{		
//	  Custom controls schema
		if (! GameOverDialog)
		{
			// Dragging inside the move region steers the aim through FPSmotor.Aim.
			Vector2 aimvector 	= touchMove.OnDragDirection(true);
			FPSmotor.Aim(aimvector);

			Vector2 tmp 		= touchMove.OnTouchDirection(false);

			bool jump 			= Input.GetButton("Jump");
			FPSmotor.Jump(jump);
			
			// Shoot is called on every frame the shoot area reports a press, so holding the button
			// keeps calling it.
			if (touchShoot.OnTouchPress())
			{
				if (!attack)
				{
					attack = true;
					// This plays the AudioSource on this GameObject, not the clickSound field.
					audio.Play();
				}
				blnShoot = true;
				
				gunHanddle.Shoot();
			}
			else if (! touchShoot.OnTouchPress())
			{
				blnShoot = false;
			}
			
			// After a toggle, zoomAvailable stays false until AllowZoom runs 0.3 s later; without
			// this, a touch held over several frames would flip the zoom on every frame.
			if (touchZoom.OnTouchPress() && zoomAvailable == true)
			{
				if (ShowZoomSlider)
				{
					ShowZoomSlider = false;
				}
				else
				{
					ShowZoomSlider = true;
				}
				gunHanddle.Zoom();
				zoomAvailable = false;
				Invoke("AllowZoom", 0.3f);
			}
	
			// Breath-hold is set to 1 every frame and then to 0 only while the breath area is
			// pressed; swapping these two steps would undo the press right away.
			FPSmotor.Holdbreath(1);
			if (touchBreath.OnTouchPress())
			{				
				FPSmotor.Holdbreath(0);
			}
		}
	}

	/// <summary>
	/// Called only through Invoke by its string name, so renaming it breaks the zoom cooldown
	/// without any compile error.
	/// </summary>
	void AllowZoom()
	{
		zoomAvailable = true;
	}

//	  GUI Schema
	void OnGUI()
	{
	
		// The return values are ignored; these buttons are only drawn, and the presses are read
		// from the touch regions in Update.
		GUI.Button(touchShoot.AreaTouch, string.Empty, ShootBtnStyle);
		GUI.Button(touchZoom.AreaTouch, string.Empty, ZoomBtnStyle);

	
	}

}
