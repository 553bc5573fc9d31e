// Stand-in for the Unity engine's player loop, and the host's side of it: levels, frames, the screen and the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public class Timer {
			public Object target;
			public double due;
			public string method;
			public IEnumerator routine;
		}

		public class Drawn {
			public string kind, text, texture;
			public Rect rect;
			public GUIStyle style;

			public override string ToString () {
				return kind + " " + rect + " \"" + text + "\" " + texture;
			}
		}

		public const float frame = 1 / 60f;
		public static List<GameObject> scene = new List<GameObject> ();
		public static Dictionary<object, Action> levels = new Dictionary<object, Action> ();
		public static List<Drawn> drawn = new List<Drawn> ();
		public static List<string> log = new List<string> ();
		public static Action<string> onLog;
		internal static List<Timer> timers = new List<Timer> (), destroys = new List<Timer> ();
		internal static double now;
		internal static object pending;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();

		public static void Log (string line) {
			log.Add (line);
			if (onLog != null)
				onLog (line);
		}

		public static GameObject Prefab (string name) {
			return new GameObject (name, true);
		}

		public static void Load (object level) {
			foreach (GameObject go in scene)
				Destroyed (go);
			scene.Clear ();
			timers.Clear ();
			destroys.Clear ();
			levels [level] ();
		}

		public static void Run (float seconds) {
			for (int i = Math.Max (1, (int)Math.Round (seconds / frame)); i > 0; i--)
				Frame ();
		}

		public static void Frame () {
			Time.deltaTime = frame * Time.timeScale;
			now += Time.deltaTime;
			Time.time = (float)now;
			Each ("Start");
			if (Time.timeScale > 0)
				Each ("FixedUpdate");
			Mouse ();
			Each ("Update");
			foreach (Timer t in Due (timers)) {
				if (t.routine != null)
					Step (t);
				else
					Call (t.target, t.method);
			}
			drawn.Clear ();
			Each ("OnGUI");
			foreach (GUITexture g in Textures ()) {
				Rect rect = g.rect;
				drawn.Add (new Drawn { kind = "GUITexture", rect = new Rect (rect.x, Screen.height - rect.y - rect.height, rect.width, rect.height), texture = g.texture ? g.texture.name : null });
			}
			foreach (Timer t in Due (destroys)) {
				GameObject go = t.target as GameObject;
				if (go != null)
					scene.Remove (go);
				Destroyed (t.target);
			}
			Input.keys.Clear ();
			Input.buttons.Clear ();
			Input.touches = new Touch[0];
			Input.click = false;
			if (pending != null) {
				object level = pending;
				pending = null;
				Load (level);
			}
		}

		static List<Timer> Due (List<Timer> list) {
			List<Timer> due = list.FindAll (t => t.due <= now + 1e-6);
			list.RemoveAll (due.Contains);
			return due.FindAll (t => t.target);
		}

		internal static void Step (Timer t) {
			if (!t.routine.MoveNext ())
				return;
			WaitForSeconds wait = t.routine.Current as WaitForSeconds;
			// Yielding null is due at once, so a coroutine started in Start or Update resumes
			// later in that same frame; Unity resumes it on the next frame.
			t.due = now + (wait != null ? wait.seconds : 0);
			timers.Add (t);
		}

		internal static bool Call (object target, string name, params object[] args) {
			string key = target.GetType () + "." + name + "/" + args.Length;
			MethodInfo method;
			if (!methods.TryGetValue (key, out method)) {
				foreach (MethodInfo m in target.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (m.Name == name && m.GetParameters ().Length == args.Length)
						method = m;
				methods [key] = method;
			}
			if (method == null)
				return false;
			try {
				method.Invoke (target, args);
			} catch (TargetInvocationException e) {
				Log (e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
			}
			return true;
		}

		static void Destroyed (Object obj) {
			obj.destroyed = true;
			GameObject go = obj as GameObject;
			if (go != null)
				foreach (Component c in go.components)
					c.destroyed = true;
		}

		static void Each (string message) {
			foreach (GameObject go in scene.ToArray ())
				foreach (Component c in go.components.ToArray ()) {
					MonoBehaviour b = c as MonoBehaviour;
					if (b && go.activeSelf && b.enabled && b.started == (message != "Start")) {
						b.started = true;
						Call (b, message);
					}
				}
		}

		static List<GUITexture> Textures () {
			List<GUITexture> found = new List<GUITexture> ();
			foreach (GameObject go in scene.ToArray ()) {
				GUITexture g = go.GetComponent<GUITexture> ();
				if (g && go.activeSelf && g.enabled)
					found.Add (g);
			}
			return found;
		}

		static void Mouse () {
			foreach (GUITexture g in Textures ()) {
				bool over = g.rect.Contains (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
				if (over != g.over)
					g.gameObject.SendMessage (over ? "OnMouseEnter" : "OnMouseExit");
				g.over = over;
				// A click sends OnMouseDown and OnMouseUp in one frame; Unity sends them on press
				// and on release.
				if (over && Input.click) {
					g.gameObject.SendMessage ("OnMouseDown");
					g.gameObject.SendMessage ("OnMouseUp");
				}
			}
		}
	}
}
