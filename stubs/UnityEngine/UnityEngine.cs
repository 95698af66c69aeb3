// Stand-in for the Unity engine, which is not here: only the members that the game's scripts and
// the host call. Box physics only, no picture, and the sound is printed as "sound <clip name>".
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector2 {
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public float x, y;
	}

	public struct Vector3 {
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		/// <summary>
		/// This stub divides by the magnitude, so a zero vector gives NaN parts. Unity's normalized
		/// gives the zero vector for one that short.
		/// </summary>
		public Vector3 normalized { get { return this * (1.0f / magnitude); } }
		public float x, y, z;
	}

	public class GameObject {
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}
		public static GameObject Find (string name) { return scene.Find (o => o.name == name); }
		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}
		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }
		// Calls the method of that name, private ones too, on each script of the object.
		public void SendMessage (string methodName, object value = null) {
			foreach (MonoBehaviour c in components.OfType<MonoBehaviour> ().ToList ()) {
				MethodInfo m = c.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null) m.Invoke (c, m.GetParameters ().Length == 0 ? null : new[] { value });
			}
		}
		public static List<GameObject> scene = new List<GameObject> (); //the loaded scene's objects
		public string name;
		public Transform transform;
		List<Component> components = new List<Component> ();
	}

	public class Component {
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
	}

	public class MonoBehaviour : Component { }

	public class Transform : Component {
		public Vector3 position;
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool isKinematic;
	}

	public class Material {
		/// <summary>
		/// This stub drops the scale. A Unity material keeps it and uses it when drawing.
		/// </summary>
		public void SetTextureScale (string name, Vector2 scale) { }
		public void SetTextureOffset (string name, Vector2 offset) { offsets[name] = offset; }
		public Vector2 GetTextureOffset (string name) {
			Vector2 offset;
			offsets.TryGetValue (name, out offset);
			return offset;
		}
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2> ();
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material ();
	}

	public class LineRenderer : Renderer {
		public void SetVertexCount (int count) { points = new Vector3[count]; }
		public void SetPosition (int index, Vector3 position) { points[index] = position; }
		public Vector3 GetPosition (int index) { return points[index]; }
		Vector3[] points = new Vector3[2];
	}

	public class AudioClip {
		public string name;
	}

	public class AudioSource : Component {
		public void PlayOneShot (AudioClip clip) { Console.WriteLine ("sound " + clip.name); }
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public class BoxCollider : Collider {
		public Vector3 size;
	}

	public enum KeyCode { UpArrow, DownArrow, Return }

	// The host hands in the keys held each frame, by Unity's key names.
	public static class Input {
		public static void SetKeys (IEnumerable<string> keys) {
			before = now;
			now = new HashSet<string> (keys);
		}
		public static bool GetKey (string name) { return now.Contains (name); }
		public static bool GetKeyDown (string name) { return now.Contains (name) && !before.Contains (name); }
		public static bool GetKeyUp (string name) { return before.Contains (name) && !now.Contains (name); }
		public static bool GetKey (KeyCode key) { return GetKey (names[(int)key]); }
		public static bool GetKeyDown (KeyCode key) { return GetKeyDown (names[(int)key]); }
		static string[] names = { "up", "down", "return" };
		static HashSet<string> now = new HashSet<string> (), before = now;
	}

	public static class Time {
		/// <summary>
		/// Fixed at a sixtieth of a second here. Unity measures each frame's time.
		/// </summary>
		public static float deltaTime = 1.0f / 60.0f;
	}

	public static class Random {
		/// <summary>
		/// The maximum is never returned here. Unity's float Range can return it.
		/// </summary>
		public static float Range (float min, float max) { return min + (float)random.NextDouble () * (max - min); }
		public static int Range (int min, int max) { return random.Next (min, max); }
		static System.Random random = new System.Random ();
	}

	// Both only ask: the host loads the level or quits at the end of the frame.
	public static class Application {
		public static void LoadLevel (int index) { levelToLoad = index; }
		public static void Quit () { quitting = true; }
		public static int levelToLoad = -1;
		public static bool quitting;
	}

	// Moves the bodies and reports boxes that start or stop overlapping; the field is flat, so z is left out.
	public static class Physics {
		public static void Simulate (float step) {
			List<BoxCollider> boxes = new List<BoxCollider> ();
			foreach (GameObject o in GameObject.scene) {
				Rigidbody body = o.GetComponent<Rigidbody> ();
				if (body != null) o.transform.position += body.velocity * step;
				BoxCollider box = o.GetComponent<BoxCollider> ();
				if (box != null) boxes.Add (box);
			}
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if (boxes[i].rigidbody != null || boxes[j].rigidbody != null) Touch (boxes[i], boxes[j]);
		}

		static void Touch (BoxCollider a, BoxCollider b) {
			Vector3 d = a.transform.position - b.transform.position;
			float ox = (a.size.x + b.size.x) / 2 - Math.Abs (d.x), oy = (a.size.y + b.size.y) / 2 - Math.Abs (d.y);
			bool trigger = a.isTrigger || b.isTrigger, overlap = ox > 0 && oy > 0;
			if (overlap && touching.Add ((a, b))) {
				if (!trigger) {
					Bounce (a, ox < oy);
					Bounce (b, ox < oy);
				}
				Send (a, b, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger);
			} else if (!overlap && touching.Remove ((a, b))) {
				Send (a, b, trigger ? "OnTriggerExit" : "OnCollisionExit", trigger);
			}
		}

		static void Bounce (Collider c, bool onX) {
			Rigidbody body = c.rigidbody;
			if (body == null || body.isKinematic) return;
			if (onX) body.velocity.x = -body.velocity.x;
			else body.velocity.y = -body.velocity.y;
		}

		static void Send (Collider a, Collider b, string message, bool trigger) {
			a.gameObject.SendMessage (message, trigger ? (object)b : new Collision { gameObject = b.gameObject });
			b.gameObject.SendMessage (message, trigger ? (object)a : new Collision { gameObject = a.gameObject });
		}

		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
	}
}
