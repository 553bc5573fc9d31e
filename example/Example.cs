// The start: does the engine's part. It builds the game scene as Unity's scene file would hold it, runs its frames and plays it from typed input.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Example {

	/// <summary>
	/// Clips carry only a name; the stub audio source logs each play as "sound " plus that name.
	/// </summary>
	static AudioClip Clip (string name) {
		return new AudioClip { name = name };
	}

	static Transform Point (string name, float x, float y, float z) {
		GameObject point = new GameObject (name);
		point.transform.position = new Vector3 (x, y, z);
		return point.transform;
	}

	/// <summary>
	/// Makes an object shootable: the stub Physics.Raycast treats the Collider as a sphere of this
	/// radius, and the hit script gets a death clip and three hit clips.
	/// </summary>
	static AS_BulletHiter Target (GameObject target, float radius) {
		target.AddComponent<Collider> ().radius = radius;
		AS_BulletHiter hiter = target.AddComponent<AS_BulletHiter> ();
		hiter.deathEnemy = Clip ("deathEnemy");
		hiter.Sounds = new AudioClip[] { Clip ("hit1"), Clip ("hit2"), Clip ("hit3") };
		return hiter;
	}

	/// <summary>
	/// Engine.Prefab keeps the soldier out of Engine.scene, so it gets no frames, and its
	/// components get no Awake until Instantiate makes a copy; its hit script's soldier field
	/// points back at this prefab.
	/// </summary>
	static GameObject Soldier (string name) {
		GameObject soldier = Engine.Prefab (name);
		Target (soldier, 1).soldier = soldier;
		soldier.AddComponent<EnemiesMoveAI> ();
		soldier.AddComponent<NavMeshAgent> ();
		soldier.AddComponent<AudioSource> ();
		soldier.AddComponent<Animation> ();
		return soldier;
	}

	/// <summary>
	/// Resources.Load gives null when no png of that name is in the Resources folder; every button
	/// gets the same rect.
	/// </summary>
	static void Button (string name, string texture, ButtonController.ButtonActions action) {
		ButtonController button = new GameObject (name).AddComponent<ButtonController> ();
		button.guiTexture.texture = Resources.Load (texture) as Texture;
		button.action = action;
		button.scale = new Rect (20, 520, 80, 80);
	}

	/// <summary>
	/// Objects join Engine.scene as they are made, and AddComponent runs Awake at once, so
	/// GameSceneHandler wakes before any of the fields below are set.
	/// </summary>
	public static void Scene () {
		GameObject handlerObject = new GameObject ("GameSceneHandler");
		handlerObject.AddComponent<AudioSource> ().clip = Clip ("enemyGunfire");
		GameSceneHandler handler = handlerObject.AddComponent<GameSceneHandler> ();
		handler.siren = Clip ("siren");
		handler.sniperBrown = Soldier ("sniperBrown");
		handler.sniperBlue = Soldier ("sniperBlue");
		handler.machineSoldier = Soldier ("machineSoldier");
		handler.sOnTop1 = Point ("sOnTop1", -10, 6, 30);
		handler.sOnTop2 = Point ("sOnTop2", 10, 6, 30);
		handler.sDoor1 = Point ("sDoor1", -20, 0, 30);
		handler.sDoor2 = Point ("sDoor2", -12, 0, 35);
		handler.sDoor3 = Point ("sDoor3", -5, 0, 40);
		handler.sDoor4 = Point ("sDoor4", 5, 0, 40);
		handler.sDoor5 = Point ("sDoor5", 12, 0, 35);
		handler.sDoor6 = Point ("sDoor6", 20, 0, 30);
		handler.campPoint = Point ("campPoint", -8, 0, 50);
		handler.outsidePoint1 = Point ("outsidePoint1", 0, 0, 20);
		handler.outsidePoint2 = Point ("outsidePoint2", 8, 0, 20);
		handler.sackPoint1 = Point ("sackPoint1", -6, 0, 15);
		handler.sackPoint2 = Point ("sackPoint2", 6, 0, 15);
		handler.waveClearText = new GameObject ("waveClearText").AddComponent<Text> ().transform;
		handler.helicopter = new GameObject ("helicopter");
		// Tagged, given a radius-3 target and then deactivated, so raycasts and frame messages
		// skip it until SetActive(true).
		handler.helicopter.tag = "helicopter";
		handler.helicopter.transform.position = new Vector3 (0, 20, 20);
		Target (handler.helicopter, 3);
		handler.helicopter.SetActive (false);

		// The player starts at the origin facing +z, so a soldier at (0, 0, 20) with radius 1 is
		// hit 19 units out.
		GameObject player = new GameObject ("player");
		player.AddComponent<Camera> ();
		player.AddComponent<AudioSource> ().clip = Clip ("shot");
		GunHanddle gun = player.AddComponent<GunHanddle> ();
		gun.bullet = player.AddComponent<AS_Bullet> ();
		player.AddComponent<FPSInputController> ();
		player.AddComponent<PlayerBulletHit> ();

		GameObject gui = new GameObject ("GUI");
		gui.AddComponent<AudioSource> ();
		DesertGameGUI desertGameGUI = gui.AddComponent<DesertGameGUI> ();
		desertGameGUI.player = player;
		desertGameGUI.dailogCamera = new GameObject ("dialogCamera");
		desertGameGUI.dailogCamera.AddComponent<Camera> ();
		desertGameGUI.buttonClick = Clip ("buttonClick");

		Button ("pauseButton", "pause", ButtonController.ButtonActions.PauseGame);
		Button ("resumeButton", "resume", ButtonController.ButtonActions.ResumeGame);
	}

	/// <summary>
	/// Registers the scene as level 2, so both this start and Application.LoadLevel(2) rebuild it;
	/// Load first destroys what the scene held.
	/// </summary>
	public static void Start () {
		Engine.levels [2] = Scene;
		Screen.width = 960;
		Screen.height = 640;
		Engine.log.Clear ();
		Engine.Load (2);
	}

	/// <summary>
	/// Plays one touch moving straight from (x1, y1) to (x2, y2), typed y-down and flipped to y-up,
	/// one position per frame. For example, 0.25 s gives round(0.25 × 60) = 15 frames, and 300 500
	/// → 300 180 moves y up by 320 / 14 ≈ 22.9 per step, with a zero delta on the first frame.
	/// </summary>
	static void Finger (float x1, float y1, float x2, float y2, float seconds) {
		int frames = Math.Max (1, (int)Math.Round (seconds / Engine.frame));
		Vector2 last = new Vector2 (x1, Screen.height - y1);
		for (int i = 0; i < frames; i++) {
			float f = frames > 1 ? i / (frames - 1f) : 0;
			Vector2 at = new Vector2 (x1 + (x2 - x1) * f, Screen.height - (y1 + (y2 - y1) * f));
			Vector2 delta = new Vector2 (at.x - last.x, at.y - last.y);
			Input.touches = new Touch[] { new Touch { position = at, deltaPosition = delta } };
			last = at;
			Engine.Frame ();
		}
	}

	static void Show () {
		foreach (Engine.Drawn drawn in Engine.drawn)
			Console.WriteLine (drawn);
		foreach (GameObject go in Engine.scene) {
			if (!go.activeSelf)
				continue;
			Camera camera = go.GetComponent<Camera> ();
			if (camera)
				Console.WriteLine ("Camera " + go.name + " " + go.transform.position + " " + go.transform.rotation + " fov " + camera.fieldOfView);
			if (go.GetComponent<Collider> ())
				Console.WriteLine ("Collider " + go.name + " " + go.transform.position);
			Text text = go.GetComponent<Text> ();
			if (text)
				Console.WriteLine ("Text " + go.name + " \"" + text.text + "\"");
		}
	}

	public static void Command (string line) {
		// The name carries the argument count: "touch 864 540 0.1" becomes touch/3 with n[1..3] =
		// 864, 540, 0.1, parsed in the invariant culture.
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		float[] n = new float[words.Length];
		bool numbers = true;
		for (int i = 1; i < words.Length; i++)
			numbers &= float.TryParse (words [i], NumberStyles.Float, CultureInfo.InvariantCulture, out n [i]);
		string command = words [0] + "/" + (words.Length - 1);
		KeyCode key;
		// key is tested before the number check because its argument is a name: a KeyCode name
		// goes to Input.keys, anything else to Input.buttons, and one frame runs before Frame
		// clears them.
		if (command == "key/1") {
			if (Enum.TryParse (words [1], out key))
				Input.keys.Add (key);
			else
				Input.buttons.Add (words [1]);
			Engine.Frame ();
		} else if (!numbers)
			Console.WriteLine ("not a command: " + line);
		else if (command == "touch/2" || command == "touch/3")
			Finger (n [1], n [2], n [1], n [2], words.Length > 3 ? n [3] : Engine.frame);
		else if (command == "drag/4" || command == "drag/5")
			Finger (n [1], n [2], n [3], n [4], words.Length > 5 ? n [5] : 0.25f);
		else if (command == "click/2") {
			// Clicks are typed y-down like touches; Input.click lasts one frame.
			Input.mousePosition = new Vector3 (n [1], Screen.height - n [2], 0);
			Input.click = true;
			Engine.Frame ();
		} else if (command == "wait/1")
			Engine.Run (n [1]);
		else if (command == "screen/0")
			Show ();
		else
			Console.WriteLine ("not a command: " + line);
	}

	public static void Main () {
		Engine.onLog = Console.WriteLine;
		Start ();
		string line;
		while ((line = Console.ReadLine ()) != null)
			Command (line);
	}
}
