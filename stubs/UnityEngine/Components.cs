// Stand-in for the Unity engine: the components that the scripts drive.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public struct AnimatorStateInfo {
		public int nameHash;
	}

	// The host gives the first state, the transitions (on a trigger, which is used up, or on a
	// bool's value; one a frame) and, for a state that moves its object, a speed to the right.
	public class Animator : Component {
		readonly HashSet<string> triggers = new HashSet<string> ();
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		readonly Dictionary<string, float> floats = new Dictionary<string, float> ();
		readonly List<(string from, string to, string parameter, bool? value)> transitions = new List<(string, string, string, bool?)> ();
		public readonly Dictionary<string, float> speeds = new Dictionary<string, float> ();
		public string state;

		public void AddTransition (string from, string to, string parameter, bool? value = null) {
			transitions.Add ((from, to, parameter, value));
		}

		public static int StringToHash (string name) {
			return name.GetHashCode ();
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) {
			return new AnimatorStateInfo { nameHash = StringToHash ("Base Layer." + state) };
		}

		public void SetTrigger (string name) {
			triggers.Add (name);
		}

		public void SetBool (string name, bool value) {
			bools[name] = value;
		}

		public void SetFloat (string name, float value) {
			floats[name] = value;
		}

		internal void Step () {
			foreach (var transition in transitions) {
				if (transition.from == state && (transition.value == null ? triggers.Remove (transition.parameter) : bools.GetValueOrDefault (transition.parameter) == transition.value)) {
					state = transition.to;
					break;
				}
			}
			float speed;
			if (speeds.TryGetValue (state, out speed)) {
				transform.Translate (new Vector3 (speed * Time.deltaTime, 0, 0));
			}
		}

		public override string ToString () {
			return "state " + state + (triggers.Count > 0 ? ", triggers " + string.Join (" ", triggers) : string.Empty);
		}
	}

	public enum ForceMode2D {
		Impulse
	}

	// Mass 1 and no gravity or collisions: it keeps a velocity and does not move its object.
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float gravityScale = 1;

		public void AddForce (Vector2 force, ForceMode2D mode) {
			velocity += force;
		}

		public override string ToString () {
			return "velocity " + velocity;
		}
	}

	// A circle round its object's position.
	public class Collider2D : Component {
		public float radius = 0.5f;

		internal bool Touches (Vector2 point, float otherRadius) {
			return ((Vector2)transform.position - point).magnitude <= radius + otherRadius;
		}
	}

	public static class Physics2D {
		// The first active collider on a layer in the mask that touches the circle, else null.
		public static Collider2D OverlapCircle (Vector2 point, float radius, int layerMask) {
			return Engine.Live<Collider2D> ().FirstOrDefault (collider => (layerMask & 1 << collider.gameObject.layer) != 0 && collider.Touches (point, radius));
		}
	}

	public class Material {
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2> ();

		public Vector2 GetTextureOffset (string name) {
			return offsets.GetValueOrDefault (name);
		}

		public void SetTextureOffset (string name, Vector2 offset) {
			offsets[name] = offset;
		}
	}

	// One material here, so material and sharedMaterial are the same.
	public class Renderer : Component {
		public Material material = new Material ();
		public Material sharedMaterial { get { return material; } }

		public override string ToString () {
			return "offset " + material.GetTextureOffset ("_MainTex");
		}
	}

	// Plays until stopped.
	public class AudioSource : Component {
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}

		public override string ToString () {
			return isPlaying ? "playing" : string.Empty;
		}
	}
}
