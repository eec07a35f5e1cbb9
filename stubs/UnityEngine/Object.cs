// Stand-in for the Unity engine: objects, components and the scripts' base classes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;

		public virtual string name { get; set; }

		// False for null or destroyed, as Unity's objects test.
		public static implicit operator bool (Object obj) {
			return (object)obj != null && !obj.destroyed;
		}

		/// <summary>
		/// Unity points references between the copied components at the copy; MemberwiseClone here
		/// leaves them on the original, and only a GameObject can be copied.
		/// </summary>
		public static Object Instantiate (Object original) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name + "(Clone)");
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.components.Clear ();
			foreach (Component component in source.components) {
				copy.components.Add (component.Clone (copy));
			}
			Engine.Refresh (copy);
			return copy;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = (GameObject)Instantiate (original);
			copy.transform.position = position;
			return copy;
		}

		/// <summary>
		/// Unity destroys at the end of the frame and destroys components too; here only a
		/// GameObject is destroyed, and at once.
		/// </summary>
		public static void Destroy (Object obj) {
			GameObject gameObject = obj as GameObject;
			if (gameObject) {
				gameObject.destroyed = true;
				Engine.Refresh (gameObject);
				Engine.objects.Remove (gameObject);
				Engine.invokes.RemoveAll (call => call.behaviour.gameObject == gameObject);
			}
		}

		public static void DontDestroyOnLoad (Object target) {
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept, awoken;
		bool active = true;

		public string tag = "Untagged";
		public int layer;

		// A new object is in the loaded scene; the host's scenes build theirs this way.
		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public Transform transform { get { return GetComponent<Transform> (); } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed; } }

		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault (obj => obj.activeInHierarchy && obj.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.FirstOrDefault (obj => obj.activeInHierarchy && obj.tag == tag);
		}

		public void SetActive (bool value) {
			if (active != value) {
				active = value;
				Engine.Refresh (this);
			}
		}

		/// <summary>
		/// Unity sends Awake and OnEnable at once to a script added to an active object; this stub
		/// sends neither.
		/// </summary>
		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () where T : Component {
			return components.OfType<T> ().ToArray ();
		}

		// Calls the method on each script of this object; it is how a UI button calls one.
		public void SendMessage (string methodName, object value = null) {
			// With no receiver Unity logs an error by default and goes on; this stub throws
			// instead.
			if (Message (methodName, value) == 0) {
				throw new MissingMethodException ("SendMessage " + methodName + " has no receiver on " + name);
			}
		}

		internal int Message (string methodName, object value) {
			return GetComponents<MonoBehaviour> ().Count (behaviour => Engine.Send (behaviour, methodName, value));
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D> (); } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		// A copy with the same field values, for Instantiate.
		internal virtual Component Clone (GameObject owner) {
			Component copy = (Component)MemberwiseClone ();
			copy.gameObject = owner;
			return copy;
		}

		// What the component shows on screen, in a few words; empty for what shows nothing.
		public override string ToString () {
			return string.Empty;
		}
	}

	public class Transform : Component {
		public Vector3 position;

		public void Translate (Vector3 translation) {
			position += translation;
		}
	}

	public class Behaviour : Component {
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				isEnabled = value;
				Engine.Refresh (gameObject);
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool live, started;

		internal override Component Clone (GameObject owner) {
			MonoBehaviour copy = (MonoBehaviour)base.Clone (owner);
			copy.live = copy.started = false;
			return copy;
		}

		public void Invoke (string methodName, float time) {
			Engine.invokes.Add ((this, methodName, Time.time + time));
		}

		public void CancelInvoke () {
			Engine.invokes.RemoveAll (call => call.behaviour == this);
		}

		public static void print (object message) {
			Console.WriteLine (message);
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspector : Attribute {
	}
}
