// Stand-in for the Unity engine's object model: objects, components and scripts in one running scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool (Object o) {
			return o != null && !o.destroyed;
		}

		public override string ToString () {
			return name + " (" + GetType ().Name + ")";
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name + "(Clone)");
			copy.tag = source.tag;
			copy.activeSelf = source.activeSelf;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			// Components are shallow copies, so fields that point at the original or its
			// components still point there; Unity remaps such references to the copy.
			foreach (Component c in source.components) {
				Component clone = c.Copy ();
				clone.gameObject = copy;
				copy.components.Add (clone);
			}
			foreach (Component c in copy.components.ToArray ())
				Engine.Call (c, "Awake");
			return copy;
		}

		public static void Destroy (Object obj, float t = 0) {
			Engine.destroys.Add (new Engine.Timer { target = obj, due = Engine.now + t });
		}
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public Type type;

		public RequireComponent (Type type) {
			this.type = type;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool prefab;

		public GameObject (string name) : this (name, false) {
		}

		internal GameObject (string name, bool prefab) {
			this.name = name;
			this.prefab = prefab;
			transform = new Transform { gameObject = this };
			if (!prefab)
				Engine.scene.Add (this);
		}

		public Animation animation { get { return GetComponent<Animation> (); } }

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public T AddComponent<T> () where T : Component, new() {
			return (T)AddComponent (typeof (T));
		}

		public Component AddComponent (Type type) {
			foreach (RequireComponent required in type.GetCustomAttributes<RequireComponent> ())
				if (!components.Exists (c => required.type.IsInstanceOfType (c)))
					AddComponent (required.type);
			Component added = (Component)Activator.CreateInstance (type);
			added.gameObject = this;
			foreach (FieldInfo field in type.GetFields ())
				if (field.FieldType == typeof (GUIStyle) && field.GetValue (added) == null)
					field.SetValue (added, new GUIStyle ());
			components.Add (added);
			if (!prefab)
				Engine.Call (added, "Awake");
			return added;
		}

		public void SendMessage (string methodName, object value = null) {
			foreach (Component c in components.ToArray ())
				if (value == null || !Engine.Call (c, methodName, value))
					Engine.Call (c, methodName);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public virtual Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		public void SendMessage (string methodName, object value = null) {
			gameObject.SendMessage (methodName, value);
		}

		internal virtual Component Copy () {
			return (Component)MemberwiseClone ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public static void print (object message) {
			Engine.Log (message + "");
		}

		public void Invoke (string methodName, float time) {
			Engine.timers.Add (new Engine.Timer { target = this, method = methodName, due = Engine.now + time });
		}

		public void StartCoroutine (IEnumerator routine) {
			Engine.Step (new Engine.Timer { target = this, routine = routine });
		}

		internal override Component Copy () {
			MonoBehaviour copy = (MonoBehaviour)base.Copy ();
			copy.started = false;
			return copy;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public override Transform transform { get { return this; } }
		public Transform root { get { return this; } }
		public Vector3 forward { get { return rotation * new Vector3 (0, 0, 1); } }
	}
}
