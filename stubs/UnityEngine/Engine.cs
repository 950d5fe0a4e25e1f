// Stand-in for the Unity engine's player loop: scenes, Awake/Start/Update, messages, prefabs, 2D triggers.
// Engine itself is not Unity's: it is what the host and the tests call to register scenes and run frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<GameObject> destroying = new List<GameObject> ();
		internal static HashSet<int> ignoredLayers = new HashSet<int> ();
		internal static string pendingLevel;
		static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo> ();
		static List<Collider2D[]> contacts = new List<Collider2D[]> ();
		static bool building;

		/// <summary>
		/// build makes the scene's objects; their Awakes run once it is done.
		/// </summary>
		public static void AddScene (string name, Action build) {
			scenes [name] = build;
		}

		/// <summary>
		/// Leaves no object and no input, for a fresh start.
		/// </summary>
		public static void Reset () {
			foreach (GameObject gameObject in objects.ToArray ()) {
				Kill (gameObject);
			}
			destroying.Clear ();
			contacts.Clear ();
			ignoredLayers.Clear ();
			pendingLevel = null;
			Application.quitRequested = false;
			Input.mouseButton = false;
			Input.keys.Clear ();
			Input.EndFrame ();
		}

		/// <summary>
		/// Takes the object and its children out of the scene: a prefab for Instantiate.
		/// </summary>
		public static void MakePrefab (GameObject prefab) {
			objects.Remove (prefab);
			prefab.inScene = false;
			foreach (Transform child in prefab.transform.children) {
				MakePrefab (child.gameObject);
			}
		}

		public static void RunFrame (float deltaTime) {
			Time.deltaTime = deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				if (!behaviour.started && Runs (behaviour)) {
					behaviour.started = true;
					Call (behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				if (behaviour.started && Runs (behaviour)) {
					Call (behaviour, "Update");
				}
			}
			foreach (Animator animator in Live ().SelectMany (o => o.GetComponents<Animator> ()).ToArray ()) {
				if (animator.enabled && !animator.destroyed) {
					animator.Advance (deltaTime);
				}
			}
			// Trigger messages are sent after every Update of the frame in this stub, while Unity
			// runs its physics step and trigger callbacks before Update.
			Triggers ();
			Input.EndFrame ();
			Flush ();
			if (pendingLevel != null) {
				Load (pendingLevel);
				Flush ();
			}
		}

		internal static IEnumerable<GameObject> Live () {
			return objects.Where (o => o.activeInHierarchy).ToArray ();
		}

		static MonoBehaviour[] Behaviours () {
			return Live ().SelectMany (o => o.GetComponents<MonoBehaviour> ()).ToArray ();
		}

		static bool Runs (MonoBehaviour behaviour) {
			return behaviour.enabled && behaviour.awoken && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;
		}

		static void Load (string name) {
			pendingLevel = null;
			foreach (GameObject gameObject in objects.ToArray ()) {
				if (!Root (gameObject).kept) {
					Kill (gameObject);
				}
			}
			Application.loadedLevelName = name;
			Console.WriteLine ("Level loaded: " + name);
			building = true;
			scenes [name] ();
			building = false;
			foreach (GameObject gameObject in objects.ToArray ()) {
				Awaken (gameObject);
			}
		}

		static GameObject Root (GameObject gameObject) {
			return gameObject.transform.parent == null ? gameObject : Root (gameObject.transform.parent.gameObject);
		}

		static void Flush () {
			foreach (GameObject gameObject in destroying.ToArray ()) {
				Kill (gameObject);
			}
			destroying.Clear ();
		}

		/// <summary>
		/// Kill sends no OnDestroy in this stub, unlike Unity, which calls OnDestroy on each script
		/// of a destroyed object.
		/// </summary>
		static void Kill (GameObject gameObject) {
			gameObject.destroyed = true;
			objects.Remove (gameObject);
			foreach (Component component in gameObject.components) {
				component.destroyed = true;
			}
			foreach (Transform child in gameObject.transform.children.ToArray ()) {
				Kill (child.gameObject);
			}
		}

		/// <summary>
		/// Runs Awake once on each script of an active object of the scene, and of its children.
		/// </summary>
		internal static void Awaken (GameObject gameObject) {
			if (building || !gameObject.inScene || gameObject.destroyed || !gameObject.activeInHierarchy) {
				return;
			}
			foreach (MonoBehaviour behaviour in gameObject.GetComponents<MonoBehaviour> ()) {
				if (!behaviour.awoken) {
					behaviour.awoken = true;
					Call (behaviour, "Awake");
				}
			}
			foreach (Transform child in gameObject.transform.children.ToArray ()) {
				Awaken (child.gameObject);
			}
		}

		internal static void Send (GameObject gameObject, string methodName, params object[] args) {
			if (!Deliver (gameObject, methodName, args)) {
				Console.WriteLine ("SendMessage " + methodName + " has no receiver!");
			}
		}

		static bool Deliver (GameObject gameObject, string methodName, params object[] args) {
			bool received = false;
			foreach (MonoBehaviour behaviour in gameObject.GetComponents<MonoBehaviour> ()) {
				received |= Call (behaviour, methodName, args);
			}
			return received;
		}

		/// <summary>
		/// Looks the method up on the script's class, then on its base classes, at any access level.
		/// An exception is printed, as Unity's console would, and the game goes on.
		/// </summary>
		static bool Call (MonoBehaviour behaviour, string methodName, params object[] args) {
			(Type, string, int) key = (behaviour.GetType (), methodName, args.Length);
			MethodInfo method;
			if (!methods.TryGetValue (key, out method)) {
				for (Type type = behaviour.GetType (); method == null && type != typeof(MonoBehaviour); type = type.BaseType) {
					method = type.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (m => m.Name == methodName && m.GetParameters ().Length == args.Length);
				}
				methods [key] = method;
			}
			if (method == null) {
				return false;
			}
			try {
				method.Invoke (behaviour, args);
			} catch (TargetInvocationException e) {
				Console.WriteLine (e.InnerException);
			}
			return true;
		}

		/// <summary>
		/// A deep copy in the scene: children and field values, with references into the copied
		/// hierarchy pointing at the copies.
		/// </summary>
		internal static GameObject Clone (GameObject original) {
			Dictionary<object, object> copies = new Dictionary<object, object> ();
			GameObject copy = CopyTree (original, null, copies);
			copy.name = original.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in copies.Where (p => p.Key is Component && !(p.Key is Transform))) {
				for (Type type = pair.Key.GetType (); type != typeof(Object); type = type.BaseType) {
					// This stub copies every instance field, private and non-serialized ones
					// included, whereas Unity's Instantiate carries over only serialized fields
					// and leaves the rest at their defaults.
					foreach (FieldInfo field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object value = field.GetValue (pair.Key);
						object copied;
						field.SetValue (pair.Value, value != null && copies.TryGetValue (value, out copied) ? copied : value);
					}
				}
				MonoBehaviour behaviour = pair.Value as MonoBehaviour;
				if (behaviour != null) {
					behaviour.awoken = behaviour.started = false;
				}
			}
			Awaken (copy);
			return copy;
		}

		static GameObject CopyTree (GameObject original, Transform parent, Dictionary<object, object> copies) {
			GameObject copy = new GameObject (original.name);
			copy.tag = original.tag;
			copy.layer = original.layer;
			copy.active = original.active;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copies [original] = copy;
			copies [original.transform] = copy.transform;
			foreach (Component component in original.components) {
				Component added = (Component)Activator.CreateInstance (component.GetType ());
				copy.components.Add (added);
				copies [component] = added;
			}
			foreach (Transform child in original.transform.children) {
				CopyTree (child.gameObject, copy.transform, copies);
			}
			return copy;
		}

		/// <summary>
		/// Overlapping enabled colliders of active objects: OnTriggerEnter2D on the first frame,
		/// OnTriggerStay2D on every frame, OnTriggerExit2D when they part, to both objects.
		/// </summary>
		static void Triggers () {
			// This stub treats any enabled Collider2D as a trigger box, with no isTrigger check
			// and no Rigidbody2D needed, while Unity sends trigger messages only when a trigger
			// collider is involved and at least one of the pair has a Rigidbody2D.
			Collider2D[] colliders = Live ().SelectMany (o => o.GetComponents<Collider2D> ()).Where (c => c.enabled).ToArray ();
			List<Collider2D[]> touching = new List<Collider2D[]> ();
			for (int i = 0; i < colliders.Length; i++) {
				for (int j = i + 1; j < colliders.Length; j++) {
					Collider2D a = colliders [i], b = colliders [j];
					if (!ignoredLayers.Contains (a.gameObject.layer * 32 + b.gameObject.layer) && a.Overlaps (b)) {
						touching.Add (new Collider2D[] { a, b });
					}
				}
			}
			foreach (Collider2D[] pair in touching) {
				if (!contacts.Any (p => p.Contains (pair [0]) && p.Contains (pair [1]))) {
					Touch (pair, "OnTriggerEnter2D");
				}
				Touch (pair, "OnTriggerStay2D");
			}
			foreach (Collider2D[] pair in contacts) {
				if (!touching.Any (p => p.Contains (pair [0]) && p.Contains (pair [1]))) {
					Touch (pair, "OnTriggerExit2D");
				}
			}
			contacts = touching;
		}

		static void Touch (Collider2D[] pair, string message) {
			if (!pair [0].destroyed && !pair [1].destroyed) {
				Deliver (pair [0].gameObject, message, pair [1]);
				Deliver (pair [1].gameObject, message, pair [0]);
			}
		}
	}
}
