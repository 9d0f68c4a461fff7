// Stand-in for the Unity engine: what the game's scripts and the start call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
public record struct Vector3 (float x, float y, float z) {
	/// <summary>
	/// A zero vector gives NaN components here, unlike Unity, which returns a zero vector.
	/// </summary>
	public Vector3 normalized { get { float m = Distance (this, new ()); return new (x / m, y / m, z / m); } }
	public static Vector3 operator + (Vector3 a, Vector3 b) => new (a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator - (Vector3 a, Vector3 b) => new (a.x - b.x, a.y - b.y, a.z - b.z);
	public static float Distance (Vector3 a, Vector3 b) { Vector3 d = a - b; return MathF.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z); }
	public override string ToString () => $"({x:0.00}, {y:0.00}, {z:0.00})";
}

public struct Quaternion { public static Quaternion identity; }

public record struct Color (float r, float g, float b, float a) {
	public static Color gray => new (0.5f, 0.5f, 0.5f, 1);
}

public class Object {
	public virtual string name { get; set; }

	public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
		// Only the object's own components are shallow-copied and children are not, unlike Unity,
		// which copies the whole hierarchy.
		GameObject from = original as GameObject, copy = new (from.name + "(Clone)");
		foreach (Component c in from.components.Skip (1)) copy.Add (c.Copy ());
		copy.transform.position = position;
		return copy as T;
	}

	/// <summary>
	/// Removal is immediate and a component argument is ignored, unlike Unity, which destroys at
	/// frame end and can destroy single components.
	/// </summary>
	public static void Destroy (Object obj) => Scene.objects.Remove (obj as GameObject);
}

public class GameObject : Object {
	public string tag;
	public Transform transform;
	internal List<Component> components = new ();

	public GameObject (string name, params Type[] components) {
		this.name = name;
		Add (transform = new ());
		foreach (Type t in components) Add ((Component)Activator.CreateInstance (t));
		Scene.objects.Add (this);
	}

	internal void Add (Component c) {
		c.gameObject = this;
		components.Add (c);
		Scene.Call (c, "Awake");
	}

	public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
	public static GameObject Find (string name) => Scene.objects.Find (o => o.name == name);
	public static GameObject[] FindGameObjectsWithTag (string tag) => Scene.objects.FindAll (o => o.tag == tag).ToArray ();
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public override string name { get => gameObject.name; set => gameObject.name = value; }
	internal Component Copy () => (Component)MemberwiseClone ();
	public T GetComponent<T> () => gameObject.GetComponent<T> ();
	/// <summary>
	/// Only the object and its direct children are searched, unlike Unity, which searches all
	/// descendants.
	/// </summary>
	public T[] GetComponentsInChildren<T> () => Scene.objects.Where (o => o.transform == transform || o.transform.parent == transform).SelectMany (o => o.components.OfType<T> ()).ToArray ();
}

public class Transform : Component {
	public Transform parent;
	Vector3 local;
	Vector3 origin => parent == null ? new () : parent.position;
	public Vector3 position { get => origin + local; set => local = value - origin; }
}

public class MonoBehaviour : Component {
	public void Invoke (string methodName, float time) => Scene.invokes.Add ((Scene.time + time, this, methodName));
}

public class Collider2D : Component { public bool enabled = true; }
public class BoxCollider2D : Collider2D { public Vector3 size = new (1, 1, 0); }
public class AudioSource : Component { public bool isPlaying; public void Play () => isPlaying = true; }
public class Material { public Color color = new (1, 1, 1, 1); }
public class Renderer : Component { public Material material = new (); }
public class Sprite : Object { }
public class SpriteRenderer : Renderer { public Sprite sprite; public Color color = new (1, 1, 1, 1); }

public static class Resources {
	public static T Load<T> (string path) where T : Object, new() => System.IO.File.Exists (AppContext.BaseDirectory + "Resources/" + path + ".png") ? new T { name = path } : null;
}

public static class Input { public static Vector3 acceleration; }

// The device: its samples are the level that the start sets.
public class AudioClip : Object {
	/// <summary>
	/// Every sample is the set level and the offset is ignored, unlike a real clip, which returns
	/// recorded audio.
	/// </summary>
	public bool GetData (float[] data, int offsetSamples) { Array.Fill (data, Microphone.level); return true; }
}

public static class Microphone {
	public static float level;
	static int samples, frequency;
	public static AudioClip Start (string deviceName, bool loop, int lengthSec, int frequency) {
		(samples, Microphone.frequency) = (lengthSec * frequency, frequency);
		return new ();
	}
	public static int GetPosition (string deviceName) => (int)(Scene.time * frequency) % samples;
}

public static class Random {
	public static int Range (int min, int max) => System.Random.Shared.Next (min, max);
	public static float Range (float min, float max) => min + System.Random.Shared.NextSingle () * (max - min);
}

// The engine's part: the scene, played 0.02 s a frame.
public static class Scene {
	public static List<GameObject> objects = new ();
	public static List<(float at, MonoBehaviour by, string method)> invokes = new ();
	public static float time;
	static List<(Collider2D, Collider2D)> touching = new ();

	// The scripts' methods are private: called by name.
	public static void Call (object target, string method, params object[] args) => target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke (target, args);

	static void All (string method) {
		foreach (GameObject o in objects.ToArray ())
			foreach (Component c in o.components) Call (c, method);
	}

	public static void Step () {
		if (time == 0) All ("Start");
		All ("FixedUpdate");
		var boxes = objects.SelectMany (o => o.components.OfType<BoxCollider2D> ()).Where (b => b.enabled).ToList ();
		var now = new List<(Collider2D, Collider2D)> ();
		foreach (var a in boxes)
			foreach (var b in boxes) {
				Vector3 d = a.transform.position - b.transform.position;
				if (a == b || Math.Abs (d.x) * 2 >= a.size.x + b.size.x || Math.Abs (d.y) * 2 >= a.size.y + b.size.y) continue;
				now.Add ((a, b));
				if (!touching.Contains ((a, b)))
					foreach (Component c in a.gameObject.components) Call (c, "OnTriggerEnter2D", b);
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
