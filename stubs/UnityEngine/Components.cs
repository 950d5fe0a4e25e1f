// Stand-in for the Unity engine: Camera, colliders, Physics2D, renderers, GUIText, AudioSource and Animator.
// Nothing is drawn or heard: a sound that plays prints a line.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	/// <summary>
	/// Orthographic: a screen of 800x480 pixels shows 2 x orthographicSize units of height around
	/// the camera.
	/// </summary>
	public class Camera : Behaviour {
		const float width = 800;
		const float height = 480;
		public float orthographicSize = 5;

		public static Camera main {
			get {
				GameObject camera = GameObject.FindGameObjectWithTag ("MainCamera");
				return camera == null ? null : camera.GetComponent<Camera> ();
			}
		}

		public Vector3 ScreenToWorldPoint (Vector3 position) {
			float unit = 2 * orthographicSize / height;
			Vector3 center = transform.position;
			return new Vector3 (center.x + (position.x - width / 2) * unit, center.y + (position.y - height / 2) * unit, center.z + position.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 position) {
			float unit = 2 * orthographicSize / height;
			Vector3 center = transform.position;
			return new Vector3 (width / 2 + (position.x - center.x) / unit, height / 2 + (position.y - center.y) / unit, position.z - center.z);
		}

		public Ray ScreenPointToRay (Vector3 position) {
			return new Ray (ScreenToWorldPoint (new Vector3 (position.x, position.y, 0)), new Vector3 (0, 0, 1));
		}
	}

	/// <summary>
	/// A box of the given size around the object's position.
	/// </summary>
	public class Collider : Behaviour {
		public Vector3 size = new Vector3 (1, 1, 1);

		public bool Raycast (Ray ray, out RaycastHit hitInfo, float distance) {
			hitInfo = new RaycastHit ();
			Vector3 center = transform.position;
			float along = (center.z - ray.origin.z) / ray.direction.z;
			Vector3 point = ray.origin + ray.direction * along;
			return enabled && along >= 0 && along <= distance
				&& Mathf.Abs (point.x - center.x) * 2 <= size.x && Mathf.Abs (point.y - center.y) * 2 <= size.y;
		}
	}

	public class Collider2D : Behaviour {
		public Vector2 size = new Vector2 (1, 1);

		internal bool Overlaps (Collider2D other) {
			Vector3 a = transform.position, b = other.transform.position;
			return Mathf.Abs (a.x - b.x) * 2 < size.x + other.size.x && Mathf.Abs (a.y - b.y) * 2 < size.y + other.size.y;
		}
	}

	public static class Physics2D {
		public static void IgnoreLayerCollision (int layer1, int layer2) {
			Engine.ignoredLayers.Add (layer1 * 32 + layer2);
			Engine.ignoredLayers.Add (layer2 * 32 + layer1);
		}
	}

	public class Renderer : Component {
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer {
		public Color color = Color.white;
	}

	public class Material {
		public Color color = Color.white;
	}

	public class GUIText : Behaviour {
		public string text = "";
		public Material material = new Material ();
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;

		/// <summary>
		/// The stand-in's speaker: prints the object and which of its sources plays.
		/// </summary>
		public void Play () {
			isPlaying = true;
			Console.WriteLine ("Sound: " + gameObject.name + " source " + Array.IndexOf (gameObject.GetComponents<AudioSource> (), this) + " plays");
		}

		public void Stop () {
			isPlaying = false;
			Console.WriteLine ("Sound: " + gameObject.name + " stops");
		}
	}

	/// <summary>
	/// The host gives it its states, as the editor's clips would: a length, whether it loops, and
	/// events that call a method on the object at their time. The first state plays by default.
	/// </summary>
	public class Animator : Behaviour {
		class State {
			public float length;
			public bool loop;
			public List<KeyValuePair<float, string>> events = new List<KeyValuePair<float, string>> ();
		}

		Dictionary<string, State> states = new Dictionary<string, State> ();
		public string state;
		float time;

		/// <summary>
		/// events: pairs of a time and a method name.
		/// </summary>
		public void AddState (string name, float length, bool loop, params object[] events) {
			State added = new State { length = length, loop = loop };
			for (int i = 0; i < events.Length; i += 2) {
				added.events.Add (new KeyValuePair<float, string> (Convert.ToSingle (events [i]), (string)events [i + 1]));
			}
			states [name] = added;
			if (state == null) {
				state = name;
			}
		}

		public void Play (string stateName) {
			state = stateName;
			time = 0;
		}

		internal void Advance (float deltaTime) {
			string playing = state;
			State current = states [playing];
			float from = time;
			time = Math.Min (time + deltaTime, current.loop ? float.MaxValue : current.length);
			foreach (KeyValuePair<float, string> animationEvent in current.events.ToArray ()) {
				if (animationEvent.Key > from && animationEvent.Key <= time && state == playing) {
					gameObject.SendMessage (animationEvent.Value);
				}
			}
			if (current.loop && time >= current.length && state == playing) {
				time -= current.length;
			}
		}
	}
}
