// Stand-in for the Unity engine's static services: time, screen, input, GUI, application, saved settings, resources and the debug log.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public static class Time {
		public static float timeScale = 1, time, deltaTime;
	}

	public static class Screen {
		public static int width = 960, height = 640;
	}

	public enum KeyCode {
		Escape
	}

	public struct Touch {
		public Vector2 position, deltaPosition;
	}

	public static class Input {
		public static List<KeyCode> keys = new List<KeyCode> ();
		public static List<string> buttons = new List<string> ();
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static bool click;

		public static bool GetKeyDown (KeyCode key) {
			return keys.Contains (key);
		}

		public static bool GetButton (string buttonName) {
			return buttons.Contains (buttonName);
		}
	}

	public class GUIStyleState {
		public Texture2D background;
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState (), active = new GUIStyleState ();
		public int fontSize;
	}

	public static class GUI {
		static bool Draw (string kind, Rect position, string text, Texture image, GUIStyle style) {
			Engine.drawn.Add (new Engine.Drawn { kind = kind, rect = position, text = text, texture = image ? image.name : null, style = style });
			return Input.click && position.Contains (new Vector2 (Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}

		public static bool Button (Rect position, string text, GUIStyle style) {
			return Draw ("Button", position, text, style.normal.background, style);
		}

		public static void Box (Rect position, string text, GUIStyle style) {
			Draw ("Box", position, text, style.normal.background, style);
		}

		public static void Label (Rect position, string text, GUIStyle style) {
			Draw ("Label", position, text, style.normal.background, style);
		}

		public static void DrawTexture (Rect position, Texture image) {
			Draw ("Texture", position, null, image, null);
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Application {
		public static int targetFrameRate;

		public static void LoadLevel (int index) {
			Load (index);
		}

		public static void LoadLevel (string name) {
			Load (name);
		}

		static void Load (object level) {
			Engine.Log ("load level " + level);
			if (Engine.levels.ContainsKey (level))
				Engine.pending = level;
		}

		public static void OpenURL (string url) {
			// Only logs the address; Unity opens it.
			Engine.Log ("open URL " + url);
		}
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Only ints are kept, and only in memory for this run, whereas Unity saves PlayerPrefs
		/// between sessions.
		/// </summary>
		static Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			int value;
			values.TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value) {
			values [key] = value;
		}
	}

	public static class Resources {
		public static Object Load (string path) {
			// Looks only for a png under Resources next to the program and always gives a
			// Texture2D; Unity loads any asset type built into Resources.
			if (!File.Exists (Path.Combine (AppContext.BaseDirectory, "Resources", path + ".png")))
				return null;
			return new Texture2D { name = path };
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Engine.Log (message + "");
		}
	}
}
