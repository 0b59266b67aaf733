// Stand-in for the Unity engine (UnityEngine): plain types with the members that the game's scripts call.
// Engine.cs holds the host's part: the scene, the frame loop and the messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine {
	public class Object {
		public string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }
		/// <summary>
		/// Only a GameObject can be copied here; any other Object fails the cast, where Unity also
		/// copies components.
		/// </summary>
		public static Object Instantiate (Object original) { return Engine.Copy((GameObject)original); }
		public static void Destroy (Object o) { Engine.destroy.Add(o); }
		internal Object Clone () { return (Object)MemberwiseClone(); }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public bool activeSelf { get { return active; } }
		/// <summary>
		/// No OnEnable or OnDisable is sent here, unlike Unity.
		/// </summary>
		public void SetActive (bool value) { active = value; }
		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }
		public T GetComponent<T> () where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T> () { return components.OfType<T>().ToArray(); }

		public Component AddComponent (Type type) {
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type t in required.types)
					if (t != null && !components.Any(c => t.IsInstanceOfType(c))) AddComponent(t);
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			Engine.Serialize(component);
			components.Add(component);
			return component;
		}

		public T[] GetComponentsInChildren<T> () {
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T> (List<T> found) {
			if (!active) return;
			found.AddRange(components.OfType<T>());
			foreach (Transform child in transform.children) child.gameObject.Collect(found);
		}

		public void SendMessage (string method, object arg = null) {
			foreach (Component c in components.ToArray()) Engine.Call(c, method, arg);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awoken, started;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T> () { return gameObject.GetComponentsInChildren<T>(); }
		public void SendMessage (string method, object arg = null) { gameObject.SendMessage(method, arg); }

		public void SendMessageUpwards (string method, object arg) {
			for (Transform t = transform; t; t = t.parent) t.gameObject.SendMessage(method, arg);
		}
	}

	public class Behaviour : Component {
		bool on = true;

		public bool enabled {
			get { return on; }
			set {
				if (on == value) return;
				on = value;
				if (awoken && gameObject.active) Engine.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		public Coroutine StartCoroutine (IEnumerator routine) { return new Coroutine(this, routine); }
		public Coroutine StartCoroutine_Auto (IEnumerator routine) { return StartCoroutine(routine); }
		public void Invoke (string method, float delay) { InvokeRepeating(method, delay, -1); }
		public bool IsInvoking (string method) { return Engine.timers.Exists(t => t.owner == this && t.method == method); }
		public static void print (object message) { Debug.Log(message); }

		public void InvokeRepeating (string method, float delay, float rate) {
			Engine.timers.Add(new Engine.Timer { owner = this, method = method, time = Time.time + delay, rate = rate });
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 eulerAngles;
		internal List<Transform> children = new List<Transform>();
		internal Transform up;

		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children[index]; }
		/// <summary>
		/// Angles are added as they are and never kept in 0 to 360, as Unity's eulerAngles are.
		/// </summary>
		public void Rotate (Vector3 eulers) { eulerAngles += eulers; }

		public Transform parent {
			get { return up; }
			set {
				if (up) up.children.Remove(this);
				up = value;
				if (up) up.children.Add(this);
			}
		}

		// Turned about the vertical axis only.
		public Vector3 forward {
			get { return new Vector3(MathF.Sin(eulerAngles.y * MathF.PI / 180), 0, MathF.Cos(eulerAngles.y * MathF.PI / 180)); }
			set { eulerAngles.y = MathF.Atan2(value.x, value.z) * 180 / MathF.PI; }
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return MathF.Sqrt(sqrMagnitude); } }
		public Vector3 normalized { get { return magnitude > 0 ? this * (1 / magnitude) : zero; } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public static Vector3 operator * (float f, Vector3 a) { return a * f; }
		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public override string ToString () { return $"({x:F2}, {y:F2}, {z:F2})"; }

		public static Vector3 MoveTowards (Vector3 from, Vector3 to, float step) {
			return Distance(from, to) <= step ? to : from + (to - from).normalized * step;
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public override string ToString () { return $"({x:F2}, {y:F2})"; }
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color yellow { get { return new Color(1, 1, 0, 1); } }
	}

	public static class Mathf {
		public static int Clamp (int value, int min, int max) { return value < min ? min : value > max ? max : value; }
		public static float Clamp (float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Clamp01 (float value) { return Clamp(value, 0, 1); }
		public static int Min (int a, int b) { return Math.Min(a, b); }
		public static float Min (float a, float b) { return Math.Min(a, b); }
		public static int Max (int a, int b) { return Math.Max(a, b); }
		public static float Abs (float value) { return Math.Abs(value); }
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static float value { get { return (float)random.NextDouble(); } }
		public static int Range (int min, int max) { return random.Next(min, max); }
		/// <summary>
		/// This can never give max, unlike Unity, whose float Range includes it.
		/// </summary>
		public static float Range (float min, float max) { return min + value * (max - min); }
	}

	public static class Time {
		public static float time;
		public static float deltaTime = 0.02f;
	}

	public enum KeyCode { None, Escape, UpArrow, DownArrow, F1, F2, Mouse0, Mouse1, Mouse2 }

	// Keys and mouse buttons held, those released this frame, and the axes: set by the host.
	public static class Input {
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static HashSet<KeyCode> up = new HashSet<KeyCode>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKey (KeyCode key) { return held.Contains(key); }
		public static bool GetKeyUp (KeyCode key) { return up.Contains(key); }
		public static bool GetMouseButton (int button) { return held.Contains(KeyCode.Mouse0 + button); }
		public static float GetAxis (string axis) { return axes.GetValueOrDefault(axis); }
	}

	// Labels drawn are recorded in labels for the host; no button is ever pressed.
	public static class GUI {
		public static Color color = new Color(1, 1, 1, 1);
		public static List<string> labels = new List<string>();

		public static void Label (Rect position, string text, GUIStyle style = null) { labels.Add(text); }
		/// <summary>
		/// The text never changes here; in Unity it returns what the user typed.
		/// </summary>
		public static string TextField (Rect position, string text, GUIStyle style) { return text; }
		public static bool Button (Rect position, string text, GUIStyle style) { return false; }
		public static void Box (Rect position, string text) { }
	}

	public class GUIStyle {
		/// <summary>
		/// A fixed 8 pixels a character and 20 high, where Unity measures the style's font.
		/// </summary>
		public Vector2 CalcSize (GUIContent content) { return new Vector2(content.text.Length * 8, 20); }
	}

	public class GUIContent {
		public string text;

		public GUIContent (string text) { this.text = text; }
	}

	public static class GUIUtility {
		public static void ScaleAroundPivot (Vector2 scale, Vector2 pivot) { }
	}

	public static class Screen {
		public static bool showCursor = true;
		public static int width = 1280, height = 800;
	}

	public static class Application {
		public static void LoadLevel (int index) { Engine.level = index; }
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Held in memory only and lost when the process ends, unlike Unity, which keeps them
		/// between runs.
		/// </summary>
		static Dictionary<string, string> prefs = new Dictionary<string, string>();

		public static void SetString (string key, string value) { prefs[key] = value; }
		public static string GetString (string key) { return prefs.GetValueOrDefault(key, ""); }
		public static bool HasKey (string key) { return prefs.ContainsKey(key); }
		public static void DeleteKey (string key) { prefs.Remove(key); }
	}

	// Writes each line to the console with the game time.
	public static class Debug {
		public static void Log (object message) { Console.WriteLine(Time.time.ToString("F2") + " " + message); }
		public static void LogError (object message) { Log("ERROR " + message); }
	}

	public static class Gizmos {
		public static Color color;

		public static void DrawWireSphere (Vector3 center, float radius) { }
	}

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider {
		public Vector3 size = Vector3.one;
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class Light : Behaviour { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;

		public void PlayOneShot (AudioClip clip) { }
	}

	// Records the clip last faded to.
	public class Animation : Behaviour {
		public string clip;

		public void CrossFade (string animation) { clip = animation; }
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class WWWForm {
		internal Dictionary<string, string> fields = new Dictionary<string, string>();

		public void AddField (string name, string value) { fields[name] = value; }
	}

	// A real HTTP POST of the form.
	public class WWW {
		static HttpClient client = new HttpClient();
		Task<string> request;

		public WWW (string url, WWWForm form) { request = Post(url, form); }
		public bool isDone { get { return request.IsCompleted; } }
		public string error { get { return request.IsFaulted ? request.Exception.InnerException.Message : null; } }
		public string text { get { return request.Result; } }

		static async Task<string> Post (string url, WWWForm form) {
			HttpResponseMessage response = await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
			response.EnsureSuccessStatusCode();
			return await response.Content.ReadAsStringAsync();
		}
	}

	public class RequireComponent : Attribute {
		internal Type[] types;

		public RequireComponent (Type a, Type b = null, Type c = null) { types = new Type[] { a, b, c }; }
	}
}
