// Stand-in for the Unity engine's built-in components and assets: sound, animation, camera, colliders, navigation, GUI textures and UI text.
using System.Collections.Generic;

namespace UnityEngine {
	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class GUISkin : Object {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float pitch = 1;
		public bool isPlaying;

		public void PlayOneShot (AudioClip clip) {
			Engine.Log ("sound " + clip.name);
		}

		public void Play () {
			isPlaying = true;
			// Play only logs and sets isPlaying, which stays true until Stop; Unity clears it when
			// the clip ends.
			Engine.Log ("sound " + clip.name);
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	public static class AudioListener {
		public static bool pause;
	}

	public enum PlayMode {
		StopSameLayer,
		StopAll
	}

	public class AnimationState {
		public float speed = 1;
	}

	public class Animation : Behaviour {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		string playing;

		public AnimationState this [string name] {
			get {
				if (!states.ContainsKey (name))
					states [name] = new AnimationState ();
				return states [name];
			}
		}

		/// <summary>
		/// The last clip played counts as playing for good, whereas Unity stops a non-looping clip
		/// at its end.
		/// </summary>
		public bool Play (string animation, PlayMode mode) {
			playing = animation;
			return true;
		}

		public bool IsPlaying (string name) {
			return playing == name;
		}

		internal override Component Copy () {
			Animation copy = (Animation)base.Copy ();
			copy.states = new Dictionary<string, AnimationState> ();
			foreach (KeyValuePair<string, AnimationState> state in states)
				copy.states [state.Key] = new AnimationState { speed = state.Value.speed };
			return copy;
		}
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
	}

	public class Collider : Component {
		public float radius = 1;
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public static class Physics {
		/// <summary>
		/// Colliders are spheres around their object's position here, and the ray has no length
		/// limit; Unity tests each collider's real shape.
		/// </summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit ();
			direction = direction.normalized;
			foreach (GameObject go in Engine.scene) {
				Collider c = go.GetComponent<Collider> ();
				if (!c || !go.activeSelf)
					continue;
				Vector3 to = c.transform.position - origin;
				float along = Vector3.Dot (to, direction);
				float off = Vector3.Dot (to, to) - along * along;
				if (off > c.radius * c.radius)
					continue;
				float distance = along - (float)System.Math.Sqrt (c.radius * c.radius - off);
				if (distance >= 0 && (!hitInfo.collider || distance < hitInfo.distance))
					hitInfo = new RaycastHit { collider = c, point = origin + direction * distance, distance = distance };
			}
			return hitInfo.collider;
		}
	}

	public class NavMeshAgent : Behaviour {
	}

	public class GUITexture : Behaviour {
		public Texture texture;
		public Rect pixelInset;
		internal bool over;

		internal Rect rect { get { return new Rect (transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height); } }
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}
}
