// Stand-in for UnityEngine (Unity 4), not the engine: the types and members that the game's scripts call, and a
// player loop in fixed frames of 0.02 s with box collisions, for a host (example/, tests/) that builds the scenes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// copies the original's GameObject (tag, every component with its fields) into the scene
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// The original must be a component. A GameObject passed here throws on the cast, where
			// Unity accepts one as well.
			GameObject prefab = ((Component)original).gameObject;
			Component[] parts = prefab.components.Select (c => (Component)c.MemberwiseClone ()).ToArray ();
			GameObject copy = new GameObject (prefab.tag, parts);
			foreach (MonoBehaviour b in parts.OfType<MonoBehaviour> ())
				b.started = false;
			if (copy.renderer != null)
				copy.renderer.isVisible = false;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			PlayerLoop.scene.Add (copy);
			return parts [Array.IndexOf (prefab.components, original)];
		}

		/// <summary>
		/// Only a GameObject can be passed here, since a component throws on the cast, unlike
		/// Unity, whose Destroy also removes a single component. The object is only flagged, and it
		/// leaves the scene at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj)
		{
			((GameObject)obj).destroyed = true;
		}
	}

	public class GameObject : Object
	{
		public string tag;
		internal Component[] components;
		internal bool destroyed;

		// the host's way to build an object; a Transform comes first unless one is given
		public GameObject (string tag, params Component[] components)
		{
			this.tag = tag;
			this.components = components.Any (c => c is Transform) ? components : components.Prepend (new Transform ()).ToArray ();
			foreach (Component c in this.components)
				c.gameObject = this;
		}

		public Transform transform { get { return GetComponent<Transform> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return FindGameObjectsWithTag (tag).FirstOrDefault ();
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return PlayerLoop.scene.Where (g => g.tag == tag).ToArray ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;

		public void Translate (Vector3 translation)
		{
			position = position + rotation * translation;
		}

		/// <summary>
		/// Only the z angle turns, where Unity's Rotate turns about all three axes.
		/// </summary>
		public void Rotate (Vector3 eulerAngles)
		{
			rotation.angle += eulerAngles.z;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float drag;
		public bool useGravity = true;

		// a force held for one fixed step on a mass of 1
		public void AddRelativeForce (Vector3 force)
		{
			velocity = velocity + transform.rotation * force * Time.deltaTime;
		}
	}

	public class Renderer : Component
	{
		public Material material;
		public Vector3 size = new Vector3 (1, 1, 1);
		public bool isVisible { get; internal set; }
		public Bounds bounds { get { return new Bounds { center = transform.position, size = size }; } }
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class Camera : Component
	{
		public float orthographicSize = 5;

		public static Camera main {
			// This gives the first camera in the scene whatever its tag, unlike Unity, which
			// returns the first enabled camera tagged MainCamera.
			get { return PlayerLoop.scene.Select (g => g.GetComponent<Camera> ()).FirstOrDefault (c => c != null); }
		}

		private float unitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }
		private Vector3 centre { get { return new Vector3 (Screen.width / 2f, Screen.height / 2f, 0); } }

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			return (position - transform.position) * (1 / unitsPerPixel) + centre;
		}

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			return (position - centre) * unitsPerPixel + transform.position;
		}

		internal bool Sees (Bounds box)
		{
			Vector3 d = box.center - transform.position;
			return Math.Abs (d.x) < (Screen.width * unitsPerPixel + box.size.x) / 2
				&& Math.Abs (d.y) < (Screen.height * unitsPerPixel + box.size.y) / 2;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void Invoke (string methodName, float time)
		{
			InvokeRepeating (methodName, time, 0);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			PlayerLoop.invokes.Add (new PlayerLoop.Call { behaviour = this, method = methodName, due = Time.time + time, repeat = repeatRate });
		}

		public bool IsInvoking (string methodName)
		{
			return PlayerLoop.invokes.Any (c => c.behaviour == this && c.method == methodName);
		}

		public static void print (object message)
		{
			Console.WriteLine (message);
		}
	}

	public class Material : Object
	{
	}

	public class GUISkin : Object
	{
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public struct Bounds
	{
		public Vector3 center;
		public Vector3 size;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 down { get { return new Vector3 (0, -1, 0); } }
		public static Vector3 left { get { return new Vector3 (-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return a + b * -1;
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}
	}

	// a turn about z only, the one axis that the game turns things on
	public struct Quaternion
	{
		public float angle;

		public static Quaternion identity { get { return new Quaternion (); } }

		public static Vector3 operator * (Quaternion rotation, Vector3 point)
		{
			double a = rotation.angle * Math.PI / 180;
			return new Vector3 ((float)(point.x * Math.Cos (a) - point.y * Math.Sin (a)), (float)(point.x * Math.Sin (a) + point.y * Math.Cos (a)), point.z);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color red { get { return new Color { r = 1, a = 1 }; } }
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed here, where Unity reports the real window or screen size.
		/// </summary>
		public static int width = 800;
		public static int height = 600;
	}

	// records what OnGUI draws in a frame; the host clicks a button by its label and types into the text field
	public static class GUI
	{
		public static GUISkin skin;
		public static Color color;
		public static List<string> drawn = new List<string> ();
		public static string clicked;
		public static string typed;

		public static void Label (Rect position, string text)
		{
			drawn.Add (text);
		}

		public static bool Button (Rect position, string text)
		{
			drawn.Add ("[" + text + "]");
			return text == clicked;
		}

		public static string TextField (Rect position, string text, int maxLength)
		{
			if (typed != null)
				text = typed.Length > maxLength ? typed.Substring (0, maxLength) : typed;
			drawn.Add ("[" + text + "_]");
			return text;
		}
	}

	public enum KeyCode
	{
		Space,
		LeftArrow,
		RightArrow,
		Escape
	}

	// the host sets the keys held in each frame
	public static class Input
	{
		public static HashSet<KeyCode> held = new HashSet<KeyCode> ();
		internal static HashSet<KeyCode> before = new HashSet<KeyCode> ();

		/// <summary>
		/// The axis name is ignored, and the value jumps straight to -1, 0 or 1 from the arrow
		/// keys, where Unity reads the named axis and smooths it.
		/// </summary>
		public static float GetAxis (string axisName)
		{
			return (held.Contains (KeyCode.RightArrow) ? 1 : 0) - (held.Contains (KeyCode.LeftArrow) ? 1 : 0);
		}

		public static bool GetKey (string name)
		{
			return held.Contains (Enum.Parse<KeyCode> (name, true));
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return held.Contains (key) && !before.Contains (key);
		}

		public static bool GetKeyUp (string name)
		{
			KeyCode key = Enum.Parse<KeyCode> (name, true);
			return !held.Contains (key) && before.Contains (key);
		}
	}

	public static class Time
	{
		/// <summary>
		/// This is always 0.02, unlike Unity, where it is the time the last frame took, and the
		/// fixed step only inside FixedUpdate.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public static class Random
	{
		private static System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}

		public static float Range (float min, float max)
		{
			// The maximum is never returned here, though Unity's float Range can return it.
			return min + (float)random.NextDouble () * (max - min);
		}
	}

	public static class Application
	{
		// builds a level's scene objects; the host sets it
		public static Func<int, GameObject[]> loader;
		public static int loadedLevel { get; internal set; }
		internal static int? levelToLoad;

		public static void LoadLevel (int index)
		{
			levelToLoad = index;
		}
	}

	// kept in a file, so that the high-score table lasts from one run to the next
	public static class PlayerPrefs
	{
		private static string file = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "submarine", "PlayerPrefs.txt");
		private static Dictionary<string, string> prefs;

		public static string path {
			get { return file; }
			set { file = value; prefs = null; }
		}

		private static Dictionary<string, string> values {
			get { return prefs ??= File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('\t', 2)).ToDictionary (p => p [0], p => p [1]) : new Dictionary<string, string> (); }
		}

		public static void SetString (string key, string value)
		{
			values [key] = value;
		}

		public static string GetString (string key)
		{
			return GetString (key, "");
		}

		public static string GetString (string key, string defaultValue)
		{
			return values.GetValueOrDefault (key, defaultValue);
		}

		public static bool HasKey (string key)
		{
			return values.ContainsKey (key);
		}

		public static void Save ()
		{
			Directory.CreateDirectory (Path.GetDirectoryName (Path.GetFullPath (file)));
			File.WriteAllLines (file, values.Select (p => p.Key + "\t" + p.Value));
		}
	}

	// the engine's side of a frame: the host calls Frame once a frame
	public static class PlayerLoop
	{
		internal class Call
		{
			public MonoBehaviour behaviour;
			public string method;
			public float due, repeat;
		}

		public static List<GameObject> scene = new List<GameObject> ();
		internal static List<Call> invokes = new List<Call> ();
		private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		public static void Frame ()
		{
			foreach (MonoBehaviour b in Live ().SelectMany (g => g.components.OfType<MonoBehaviour> ()).Where (b => !b.started).ToList ()) {
				b.started = true;
				Send (b, "Start");
			}
			SendAll ("FixedUpdate");
			Physics ();
			SendAll ("Update");
			foreach (Call c in invokes.Where (c => c.due <= Time.time).ToList ()) {
				if (c.repeat > 0)
					c.due += c.repeat;
				else
					invokes.Remove (c);
				if (!c.behaviour.gameObject.destroyed)
					Send (c.behaviour, c.method);
			}
			foreach (Renderer r in Live ().Select (g => g.renderer).Where (r => r != null)) {
				bool seen = Camera.main.Sees (r.bounds);
				if (r.isVisible && !seen)
					SendAll (r.gameObject, "OnBecameInvisible");
				r.isVisible = seen;
			}
			GUI.drawn.Clear ();
			SendAll ("OnGUI");
			GUI.clicked = GUI.typed = null;
			Input.before = new HashSet<KeyCode> (Input.held);
			scene.RemoveAll (g => g.destroyed);
			invokes.RemoveAll (c => c.behaviour.gameObject.destroyed);
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			if (Application.levelToLoad != null) {
				Application.loadedLevel = Application.levelToLoad.Value;
				Application.levelToLoad = null;
				scene.Clear ();
				invokes.Clear ();
				touching.Clear ();
				Time.timeSinceLevelLoad = 0;
				scene.AddRange (Application.loader (Application.loadedLevel));
			}
		}

		private static List<GameObject> Live ()
		{
			return scene.Where (g => !g.destroyed).ToList ();
		}

		private static void SendAll (string message)
		{
			foreach (GameObject g in Live ())
				SendAll (g, message);
		}

		private static void SendAll (GameObject g, string message, params object[] args)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ())
				if (b.started && !g.destroyed)
					Send (b, message, args);
		}

		// messages are found by name, as the engine does
		private static void Send (MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo m = b.GetType ().GetMethod (message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (m != null)
				m.Invoke (b, BindingFlags.DoNotWrapExceptions, null, args.Length == 0 ? null : args, null);
		}

		// gravity, drag and velocity; then the boxes that begin to overlap meet, once
		private static void Physics ()
		{
			float dt = Time.deltaTime;
			foreach (Rigidbody r in Live ().Select (g => g.GetComponent<Rigidbody> ()).Where (r => r != null)) {
				if (r.useGravity)
					r.velocity.y -= 9.81f * dt;
				r.velocity = r.velocity * Math.Max (0, 1 - r.drag * dt);
				r.transform.position = r.transform.position + r.velocity * dt;
			}
			List<Collider> colliders = Live ().Select (g => g.GetComponent<Collider> ()).Where (c => c != null).ToList ();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders [i], b = colliders [j];
					Bounds p = a.renderer.bounds, q = b.renderer.bounds;
					Vector3 lo = new Vector3 (Math.Max (p.center.x - p.size.x / 2, q.center.x - q.size.x / 2), Math.Max (p.center.y - p.size.y / 2, q.center.y - q.size.y / 2), 0);
					Vector3 hi = new Vector3 (Math.Min (p.center.x + p.size.x / 2, q.center.x + q.size.x / 2), Math.Min (p.center.y + p.size.y / 2, q.center.y + q.size.y / 2), 0);
					if (lo.x > hi.x || lo.y > hi.y)
						continue;
					now.Add ((a, b));
					if (touching.Contains ((a, b)) || a.gameObject.destroyed || b.gameObject.destroyed)
						continue;
					// Overlaps only send messages, so solid bodies are not pushed apart as Unity's
					// physics would do.
					if (a.isTrigger || b.isTrigger) {
						SendAll (a.gameObject, "OnTriggerEnter", b);
						SendAll (b.gameObject, "OnTriggerEnter", a);
					} else {
						ContactPoint[] contact = { new ContactPoint { point = (lo + hi) * 0.5f } };
						SendAll (a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject, contacts = contact });
						SendAll (b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject, contacts = contact });
					}
				}
			touching = now;
		}
	}
}
