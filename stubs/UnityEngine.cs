// Stand-in for the Unity engine, which is not rebuilt: only the UnityEngine members that the scripts
// in src/ and the start in example/ call, each doing its real work, and Engine, the engine's own part
// for the host: it builds levels with the host's builder and runs one frame from a line of input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return a + b * -1; }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		internal float magnitude { get { return (float)Math.Sqrt (Dot (this, this)); } }
		public Vector3 normalized {
			get {
				float length = magnitude;
				return length > 1e-5f ? this * (1 / length) : new Vector3 ();
			}
		}
		public static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		// In degrees; 0 when either vector is zero.
		public static float Angle (Vector3 from, Vector3 to) {
			float lengths = from.magnitude * to.magnitude;
			return lengths < 1e-10f ? 0 : (float)(Math.Acos (Math.Clamp (Dot (from, to) / lengths, -1, 1)) * 180 / Math.PI);
		}
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp (t, 0, 1); }
		public override string ToString () { return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}
	// The stand-in's rotation carries its Euler angles alone: nothing reads more.
	public struct Quaternion {
		public Vector3 eulerAngles;
	}
	public static class Mathf {
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Math.Clamp (t, 0, 1); }
	}
	public static class Random {
		static readonly System.Random random = new System.Random ();
		public static int Range (int min, int max) { return random.Next (min, max); }
	}

	public class Object {
		public static void DontDestroyOnLoad (Object target) { (target as GameObject ?? ((Component)target).gameObject).kept = true; }
	}
	public class GameObject : Object {
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;
		public bool activeSelf { get; private set; } = true;
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}
		public void SetActive (bool value) { activeSelf = value; }
		public T AddComponent<T> () where T : Component, new () {
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}
		public Component GetComponent (Type type) { return components.FirstOrDefault (type.IsInstanceOfType); }
		public static GameObject Find (string name) { return Engine.objects.FirstOrDefault (o => o.activeSelf && o.name == name); }
	}
	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Component GetComponent (Type type) { return gameObject.GetComponent (type); }
	}
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation.eulerAngles = new Vector3 (Wrap (value.x), Wrap (value.y), Wrap (value.z)); }
		}
		// x turns down (pitch), y turns right (yaw); at zero it looks along z.
		public Vector3 forward {
			get {
				double pitch = eulerAngles.x * Math.PI / 180, yaw = eulerAngles.y * Math.PI / 180;
				return new Vector3 ((float)(Math.Sin (yaw) * Math.Cos (pitch)), (float)-Math.Sin (pitch), (float)(Math.Cos (yaw) * Math.Cos (pitch)));
			}
		}
		static float Wrap (float degrees) { return (degrees % 360 + 360) % 360; }
	}
	public class Behaviour : Component {
		public bool enabled = true;
	}
	public class MonoBehaviour : Behaviour {
		internal bool started;
		public static void print (object message) { Console.WriteLine (message); }
	}
	public class Camera : Behaviour {
		public int cullingMask = -1;
	}
	// The stand-in's trigger shape: a sphere of this radius about the object's position.
	public class Collider : Component {
		public float radius;
	}

	public enum KeyCode { Escape, KeypadEnter, Keypad1, Keypad2 }
	public static class Input {
		internal static readonly HashSet<KeyCode> released = new HashSet<KeyCode> ();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static string inputString { get; internal set; } = "";
		public static bool GetKeyUp (KeyCode key) { return released.Contains (key); }
		public static float GetAxis (string axisName) { return axes.GetValueOrDefault (axisName); }
	}
	public static class Time {
		public static readonly float deltaTime = 1f / 60;
	}
	public static class Screen {
		public static readonly int width = 1024, height = 768;
	}
	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}
	// Draws nothing: keeps the texts drawn in the current frame for the host to show.
	public static class GUI {
		public static readonly List<string> drawn = new List<string> ();
		public static void Box (Rect position, string text) { drawn.Add (text); }
		public static bool Button (Rect position, string text) { drawn.Add (text); return Engine.clicked == text; }
		public static string TextField (Rect position, string text) { drawn.Add (text += Input.inputString); return text; }
	}
	public static class Application {
		public static bool isQuitting { get; internal set; }
		public static int loadedLevel { get; internal set; }
		internal static int levelToLoad = -1;
		public static void Quit () { isQuitting = true; }
		public static void LoadLevel (int index) { levelToLoad = index; }
	}

	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static string clicked;
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
		static Action<int> buildLevel;

		// Starts afresh at level 0: every object is dropped, kept ones too, and the quitting mark.
		public static void Start (Action<int> levelBuilder) {
			objects.Clear ();
			Application.isQuitting = false;
			buildLevel = levelBuilder;
			Load (0);
		}
		static void Load (int level) {
			objects.RemoveAll (o => !o.kept);
			Application.loadedLevel = level;
			Application.levelToLoad = -1;
			buildLevel (level);
		}
		// Input words: a KeyCode's name, released in this frame; type=TEXT; click=NAME, a GUI button's
		// text or an object's name; any other name=VALUE sets that axis.
		public static void Frame (string input) {
			Input.released.Clear ();
			Input.axes.Clear ();
			Input.inputString = "";
			clicked = null;
			foreach (string word in input.Split (' ', StringSplitOptions.RemoveEmptyEntries)) {
				string[] pair = word.Split ('=', 2);
				if (pair.Length == 1 && Enum.IsDefined (typeof (KeyCode), word)) Input.released.Add (Enum.Parse<KeyCode> (word));
				else if (pair[0] == "type") Input.inputString = pair[1];
				else if (pair[0] == "click") clicked = pair[1];
				else if (pair.Length == 2) Input.axes[pair[0]] = float.Parse (pair[1], CultureInfo.InvariantCulture);
			}
			List<Component> all = objects.SelectMany (o => o.components).ToList ();
			Send (all, "Start");
			GameObject target = GameObject.Find (clicked ?? "");
			if (target != null) Send (target.components, "OnMouseUp");
			List<Collider> colliders = all.OfType<Collider> ().ToList ();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if (!a.gameObject.activeSelf || !b.gameObject.activeSelf || (a.transform.position - b.transform.position).magnitude > a.radius + b.radius) {
						touching.Remove ((a, b));
					} else if (touching.Add ((a, b))) {
						Send (a.gameObject.components, "OnTriggerEnter", b);
						Send (b.gameObject.components, "OnTriggerEnter", a);
					}
				}
			}
			Send (all, "Update");
			GUI.drawn.Clear ();
			Send (all, "OnGUI");
			if (Application.levelToLoad >= 0) Load (Application.levelToLoad);
		}
		// Start goes to the scripts not yet started, every other message to started ones; only enabled
		// scripts on active objects get any.
		static void Send (IEnumerable<Component> components, string message, params object[] args) {
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToList ()) {
				if (!script.enabled || !script.gameObject.activeSelf || script.started == (message == "Start")) continue;
				script.started = true;
				MethodInfo method = script.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				method?.Invoke (script, args);
			}
		}
	}
}
