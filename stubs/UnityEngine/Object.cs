// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour, MonoBehaviour and Transform.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;

		public static Object Instantiate (Object original) {
			// Only a GameObject can be cloned here, since the cast throws for a component; Unity
			// clones the component's object and returns the copy of the component.
			return Engine.Clone ((GameObject)original);
		}

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj) {
			// A component passed here throws on the cast, whereas Unity removes just that
			// component.
			Engine.destroying.Add ((GameObject)obj);
		}

		/// <summary>
		/// The active objects of the scene of that type, or the components of that type on them.
		/// </summary>
		public static Object[] FindObjectsOfType (System.Type type) {
			IEnumerable<GameObject> live = Engine.Live ();
			return type == typeof(GameObject) ? live.ToArray () : live.SelectMany (o => o.components).Where (type.IsInstanceOfType).ToArray ();
		}

		public static void DontDestroyOnLoad (Object target) {
			((GameObject)target).kept = true;
		}

		static bool IsNull (Object obj) {
			return (object)obj == null || obj.destroyed;
		}

		/// <summary>
		/// As in Unity, a destroyed object equals null.
		/// </summary>
		public static bool operator == (Object a, Object b) {
			return IsNull (a) || IsNull (b) ? IsNull (a) && IsNull (b) : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return base.Equals (other);
		}

		public override int GetHashCode () {
			return base.GetHashCode ();
		}
	}

	public class GameObject : Object {
		public string name;
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		internal bool active = true;
		internal bool kept;
		internal bool inScene = true;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = new Transform ();
			transform.owner = this;
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			active = value;
			Engine.Awaken (this);
		}

		public T AddComponent<T> () where T : Component {
			T component = (T)System.Activator.CreateInstance (typeof(T));
			component.owner = this;
			components.Add (component);
			Engine.Awaken (this);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () where T : Component {
			return components.OfType<T> ().ToArray ();
		}

		public T GetComponentInChildren<T> () where T : Component {
			T found = GetComponent<T> ();
			foreach (Transform child in transform.children) {
				// Inactive children are searched here too, while Unity returns only components on
				// active objects.
				if (found == null) {
					found = child.gameObject.GetComponentInChildren<T> ();
				}
			}
			return found;
		}

		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public GUIText guiText { get { return GetComponent<GUIText> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		public void SendMessage (string methodName) {
			Engine.Send (this, methodName);
		}

		public void SendMessage (string methodName, object value) {
			Engine.Send (this, methodName, value);
		}

		/// <summary>
		/// Active objects of the scene only.
		/// </summary>
		public static GameObject Find (string name) {
			return Engine.objects.Find (o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.Find (o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public AudioSource audio { get { return owner.audio; } }
		public GUIText guiText { get { return owner.guiText; } }
		public Collider2D collider2D { get { return owner.collider2D; } }

		public T GetComponent<T> () where T : Component {
			return owner.GetComponent<T> ();
		}

		public T[] GetComponents<T> () where T : Component {
			return owner.GetComponents<T> ();
		}

		/// <summary>
		/// Sends to this object and its active children.
		/// </summary>
		public void BroadcastMessage (string methodName) {
			owner.SendMessage (methodName);
			foreach (Transform child in transform.children.ToArray ()) {
				if (child.gameObject.activeSelf) {
					child.BroadcastMessage (methodName);
				}
			}
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken;
		internal bool started;
	}

	/// <summary>
	/// World position is the parent's position plus localPosition; there is no rotation.
	/// </summary>
	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		public Vector3 position {
			// Parent scale is ignored here: a child's position is only added to its parent's,
			// while Unity scales and rotates it.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>
		/// Keeps the world position.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add (this);
				}
				position = world;
			}
		}

		public void Translate (float x, float y, float z) {
			localPosition = localPosition + new Vector3 (x, y, z);
		}
	}
}
