// A plain stand-in for the Unity engine, the host that loads the game's scripts; no part of the game.
// It holds only the members that the scripts in src/ call and what the example program needs to
// drive them: one scene of objects, Start, Invoke, PlayerPrefs kept in a file, scene loads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		public static void Destroy (Object obj) {
			if (obj is GameObject g)
				Engine.objects.Remove (g);
		}

		public static void DontDestroyOnLoad (Object target) {
			if (target is GameObject g)
				g.kept = true;
		}

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			var g = new GameObject (original.name + "(Clone)") { tag = original.tag };
			g.transform.position = position;
			g.transform.rotation = rotation;
			foreach (var c in original.components)
				c.CopyTo (g);
			return g;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform = new Transform ();
		internal List<Component> components = new List<Component> ();
		internal bool kept;

		public GameObject (string name) {
			this.name = name;
			Engine.objects.Add (this);
		}

		public Component AddComponent (Type componentType) {
			var c = (Component) Activator.CreateInstance (componentType);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		/// <summary>
		/// Calls the method on each script of this object, as a button or the host would.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			bool received = false;
			foreach (var c in components.OfType<MonoBehaviour> ().ToList ())
				received |= c.Call (methodName, value);
			if (!received)
				Console.WriteLine ("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault (g => g.activeSelf && g.name == name);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		internal void CopyTo (GameObject g) {
			var c = (Component) MemberwiseClone ();
			c.gameObject = g;
			g.components.Add (c);
		}
	}

	public class MonoBehaviour : Component {
		public void Invoke (string methodName, float time) {
			Engine.invokes.Add ((Engine.time + time, this, methodName));
		}

		public static void print (object message) {
			Console.WriteLine (message);
		}

		internal bool Call (string methodName, object value = null) {
			var m = GetType ().GetMethod (methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			m?.Invoke (this, m.GetParameters ().Length > 0 ? new [] { value } : null);
			return m != null;
		}
	}

	/// <summary>
	/// The host's side: the objects of the scene, the host's scene layout, and the frame.
	/// </summary>
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject> ();
		public static Action<string> layout;
		internal static List<(float at, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)> ();
		internal static float time;
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();

		/// <summary>
		/// Runs Start on each script not started yet, then lets the time pass, calling the due Invoke
		/// targets in time order on scripts whose object is still in the scene.
		/// </summary>
		public static void Frame (float seconds) {
			var end = time + seconds;
			while (true) {
				foreach (var m in objects.ToList ().SelectMany (g => g.components.OfType<MonoBehaviour> ().ToList ()))
					if (started.Add (m))
						m.Call ("Start");
				var due = invokes.Where (i => i.at <= end).OrderBy (i => i.at).FirstOrDefault ();
				if (due.target == null)
					break;
				invokes.Remove (due);
				time = due.at;
				if (objects.Contains (due.target.gameObject))
					due.target.Call (due.method);
			}
			time = end;
		}
	}

	public class Transform {
		public Vector3 position;
		public Quaternion rotation;
	}

	public struct Vector3 {
		public float x, y, z;
	}

	public struct Quaternion {
		public float x, y, z, w;
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static int Range (int min, int max) {
			return random.Next (min, max);
		}

		// A uniformly random unit quaternion.
		public static Quaternion rotation {
			get {
				float u = random.NextSingle (), a = 2 * MathF.PI * random.NextSingle (), b = 2 * MathF.PI * random.NextSingle ();
				return new Quaternion { x = MathF.Sqrt (1 - u) * MathF.Sin (a), y = MathF.Sqrt (1 - u) * MathF.Cos (a), z = MathF.Sqrt (u) * MathF.Sin (b), w = MathF.Sqrt (u) * MathF.Cos (b) };
			}
		}
	}

	/// <summary>
	/// Saved values, kept in a file in the working directory so that they outlive a run.
	/// </summary>
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		public static readonly Dictionary<string, int> saved = File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1])) : new Dictionary<string, int> ();

		public static int GetInt (string key) {
			return saved.TryGetValue (key, out var value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			saved [key] = value;
			File.WriteAllLines (file, saved.Select (p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll () {
			saved.Clear ();
			File.Delete (file);
		}
	}

	public static class Application {
		public static void LoadLevel (string name) {
			Engine.objects.RemoveAll (g => !g.kept);
			Engine.layout (name);
		}
	}

	public class Sprite : Object {
		public Sprite (string name) { this.name = name; }
	}

	public class Material : Object {
		public Material (string name) { this.name = name; }
	}

	public class AudioClip : Object {
		public AudioClip (string name) { this.name = name; }
	}

	public class Renderer : Component {
		public Material material;
	}

	public class AudioSource : Component {
		public void PlayOneShot (AudioClip clip) {
			Console.WriteLine ("sound: " + clip.name);
		}
	}

	public class Animator : Component {
		public void Play (string stateName, int layer, float normalizedTime) {
			Console.WriteLine (gameObject.name + " plays " + stateName);
		}
	}
}

namespace UnityEngine.UI {
	public class Image : Component {
		public Sprite sprite;
	}

	public class Text : Component {
		public string text;
	}
}
