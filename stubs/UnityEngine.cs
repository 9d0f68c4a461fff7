// Stand-in for the Unity engine, a host not rebuilt here: only what the game's scripts and the start call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3 normalized { get { float m = Distance (this, new Vector3 ()); return m > 0 ? new Vector3 (x / m, y / m, z / m) : this; } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static float Distance (Vector3 a, Vector3 b) { Vector3 d = a - b; return (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z); }
		public override string ToString () { return string.Format ("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Quaternion { public static Quaternion identity; }

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color gray { get { return new Color (0.5f, 0.5f, 0.5f, 1); } }
	}

	public class Object {
		public virtual string name { get; set; }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject from = (GameObject)original;
			GameObject copy = new GameObject (from.name + "(Clone)") { tag = from.tag };
			foreach (Component c in from.components.Skip (1)) copy.Add (c.Copy ());
			copy.transform.position = position;
			return copy;
		}

		public static void Destroy (Object obj) { Scene.objects.Remove (obj as GameObject); }
	}

	public class GameObject : Object {
		public string tag;
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name, params Type[] components) {
			this.name = name;
			transform = (Transform)Add (new Transform ());
			foreach (Type t in components) Add ((Component)Activator.CreateInstance (t));
			Scene.objects.Add (this);
		}

		internal Component Add (Component c) {
			c.gameObject = this;
			components.Add (c);
			Scene.Call (c, "Awake");
			return c;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }
		public static GameObject Find (string name) { return Scene.objects.Find (o => o.name == name); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Scene.objects.FindAll (o => o.tag == tag).ToArray (); }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal Component Copy () { return (Component)MemberwiseClone (); }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public T[] GetComponentsInChildren<T> () {
			return Scene.objects.Where (o => o.transform.IsChildOf (transform)).SelectMany (o => o.components.OfType<T> ()).ToArray ();
		}
	}

	public class Transform : Component {
		public Transform parent;
		Vector3 local;
		// A child keeps its place beside its parent.
		public Vector3 position {
			get { return parent == null ? local : parent.position + local; }
			set { local = parent == null ? value : value - parent.position; }
		}
		public bool IsChildOf (Transform t) { return this == t || parent != null && parent.IsChildOf (t); }
	}

	public class MonoBehaviour : Component {
		public void Invoke (string methodName, float time) { Scene.invokes.Add ((Scene.time + time, this, methodName)); }
	}

	public class Collider2D : Component { public bool enabled = true; }
	public class BoxCollider2D : Collider2D { public Vector3 size = new Vector3 (1, 1, 0); }

	public class AudioSource : Component {
		public bool isPlaying;
		public void Play () { isPlaying = true; }
	}

	public class Material { public Color color = new Color (1, 1, 1, 1); }
	public class Renderer : Component { public Material material = new Material (); }
	public class Sprite : Object { }
	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = new Color (1, 1, 1, 1);
	}

	public static class Resources {
		public static T Load<T> (string path) where T : Object, new() {
			return File.Exists (Path.Combine (AppContext.BaseDirectory, "Resources", path + ".png")) ? new T { name = path } : null;
		}
	}

	public static class Input { public static Vector3 acceleration; }

	// The device: each sample is the level that the start sets.
	public class AudioClip : Object {
		public int frequency, samples;
		internal float start;
		public bool GetData (float[] data, int offsetSamples) { Array.Fill (data, Microphone.level); return true; }
	}

	public static class Microphone {
		public static float level;
		static AudioClip clip;
		public static AudioClip Start (string deviceName, bool loop, int lengthSec, int frequency) {
			return clip = new AudioClip { frequency = frequency, samples = lengthSec * frequency, start = Scene.time };
		}
		public static int GetPosition (string deviceName) { return (int)((Scene.time - clip.start) * clip.frequency) % clip.samples; }
	}

	public static class Random {
		static System.Random random = new System.Random ();
		public static int Range (int min, int max) { return random.Next (min, max); }
		public static float Range (float min, float max) { return min + (float)random.NextDouble () * (max - min); }
	}

	// The engine's part: the objects in the scene, played a frame of 0.02 s at a time.
	public static class Scene {
		public static List<GameObject> objects = new List<GameObject> ();
		public static List<(float at, MonoBehaviour by, string method)> invokes = new List<(float, MonoBehaviour, string)> ();
		public static float time;
		static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)> ();

		// The scripts' methods are private, so they are called by name.
		public static void Call (object target, string method, params object[] args) {
			target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (target, args);
		}

		static void All (string method, GameObject only = null, object arg = null) {
			foreach (GameObject o in only != null ? new[] { only } : objects.ToArray ())
				foreach (Component c in o.components.ToArray ()) Call (c, method, arg == null ? null : new[] { arg });
		}

		public static void Step () {
			if (time == 0) All ("Start");
			All ("FixedUpdate");
			List<BoxCollider2D> boxes = objects.SelectMany (o => o.components.OfType<BoxCollider2D> ()).Where (b => b.enabled).ToList ();
			HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)> ();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++) {
					BoxCollider2D a = boxes[i], b = boxes[j];
					Vector3 d = a.transform.position - b.transform.position;
					if (Math.Abs (d.x) * 2 >= a.size.x + b.size.x || Math.Abs (d.y) * 2 >= a.size.y + b.size.y) continue;
					now.Add ((a, b));
					if (touching.Contains ((a, b))) continue;
					All ("OnTriggerEnter2D", a.gameObject, b);
					All ("OnTriggerEnter2D", b.gameObject, a);
				}
			touching = now;
			All ("Update");
			foreach (var due in invokes.FindAll (i => i.at <= time)) {
				invokes.Remove (due);
				Call (due.by, due.method);
			}
			All ("LateUpdate");
			time += 0.02f;
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component { public string text; }
}
