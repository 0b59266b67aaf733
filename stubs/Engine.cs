// Stand-in for the Unity engine's host: the scene, the level table, the frame loop and the messages.
// The example and the tests drive it: they fill levels, call Application.LoadLevel, then Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static Action[] levels;
		public static List<GameObject> scene = new List<GameObject>();
		internal static int frame;
		internal static int level = -1;
		internal static List<Object> destroy = new List<Object>();
		internal static List<Timer> timers = new List<Timer>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		static HashSet<(BoxCollider, Collider)> touching = new HashSet<(BoxCollider, Collider)>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal class Timer {
			public MonoBehaviour owner;
			public string method;
			public float time, rate;
		}

		public static void Frame () {
			frame++;
			Time.time += Time.deltaTime;
			GameObject[] objects = scene.FindAll(o => o.active).ToArray();
			// Components new to the scene: Awake (all), then OnEnable, then Start before their first Update.
			List<Component> fresh = new List<Component>();
			foreach (GameObject o in objects) fresh.AddRange(o.components.FindAll(c => !c.awoken));
			foreach (Component c in fresh) c.awoken = true;
			foreach (Component c in fresh) Call(c, "Awake");
			// Here every new component's Awake runs before any OnEnable, unlike Unity, which calls
			// each script's OnEnable right after its own Awake.
			foreach (Component c in fresh) if (On(c)) Call(c, "OnEnable");
			foreach (GameObject o in objects) foreach (Component c in o.components.ToArray()) {
				if (c.awoken && !c.started && On(c)) {
					c.started = true;
					Call(c, "Start");
				}
			}
			Each(objects, "Update");
			foreach (Coroutine c in coroutines.ToArray()) if (c.owner.gameObject.active && c.Ready()) c.Step();
			foreach (Timer t in timers.ToArray()) {
				if (!t.owner.gameObject.active || Time.time < t.time) continue;
				if (t.rate < 0) timers.Remove(t);
				else t.time += t.rate;
				Call(t.owner, t.method);
			}
			Each(objects, "LateUpdate");
			// Runs once per frame after LateUpdate in this stub, unlike Unity, which runs
			// FixedUpdate on its own fixed step before Update.
			Each(objects, "FixedUpdate");
			Triggers(objects);
			GUI.labels.Clear();
			Each(objects, "OnGUI");
			foreach (Object o in destroy) Remove(o);
			destroy.Clear();
			coroutines.RemoveAll(c => c.done || !c.owner);
			timers.RemoveAll(t => !t.owner);
			Input.up.Clear();
			if (level < 0) return;
			foreach (GameObject o in scene.ToArray()) Remove(o);
			timers.Clear();
			coroutines.Clear();
			touching.Clear();
			int next = level;
			level = -1;
			levels[next]();
		}

		static bool On (Component c) { return !(c is Behaviour) || ((Behaviour)c).enabled; }

		static void Each (GameObject[] objects, string method) {
			foreach (GameObject o in objects) {
				if (!o.active) continue;
				foreach (Component c in o.components.ToArray()) if (c.started && On(c)) Call(c, method);
			}
		}

		// Calls the method of that name, if the component has one; one that returns IEnumerator runs as a coroutine.
		internal static void Call (Component c, string method, object arg = null) {
			try {
				MethodInfo m;
				if (!methods.TryGetValue((c.GetType(), method), out m)) {
					m = methods[(c.GetType(), method)] = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				}
				if (m == null) return;
				object result = m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { arg });
				if (result is IEnumerator) ((MonoBehaviour)c).StartCoroutine((IEnumerator)result);
			} catch (Exception e) {
				Debug.LogError(e.InnerException ?? e);
			}
		}

		// An enabled trigger box that holds another enabled collider's position: Enter once, Stay each frame,
		// Exit when it leaves, sent to both objects.
		static void Triggers (GameObject[] objects) {
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject o in objects) if (o.active) colliders.AddRange(o.GetComponents<Collider>());
			colliders.RemoveAll(c => !c.enabled);
			HashSet<(BoxCollider, Collider)> now = new HashSet<(BoxCollider, Collider)>();
			foreach (Collider c in colliders) {
				BoxCollider box = c as BoxCollider;
				if (box == null || !box.isTrigger) continue;
				foreach (Collider other in colliders) {
					Vector3 d = other.transform.position - box.transform.position;
					// Only the other collider's position is tested against the box, unlike Unity,
					// which tests overlapping volumes and needs a Rigidbody.
					if (other.gameObject != box.gameObject && Math.Abs(d.x) <= box.size.x / 2 && Math.Abs(d.y) <= box.size.y / 2 && Math.Abs(d.z) <= box.size.z / 2) now.Add((box, other));
				}
			}
			foreach ((BoxCollider, Collider) pair in now) Touch(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach ((BoxCollider, Collider) pair in touching) if (!now.Contains(pair)) Touch(pair, "OnTriggerExit");
			touching = now;
		}

		static void Touch ((BoxCollider, Collider) pair, string method) {
			pair.Item1.gameObject.SendMessage(method, pair.Item2);
			pair.Item2.gameObject.SendMessage(method, pair.Item1);
		}

		static void Remove (Object o) {
			o.destroyed = true;
			GameObject g = o as GameObject;
			if (g == null) {
				((Component)o).gameObject.components.Remove((Component)o);
				return;
			}
			scene.Remove(g);
			g.transform.parent = null;
			foreach (Component c in g.components) c.destroyed = true;
			foreach (Transform child in g.transform.children.ToArray()) Remove(child.gameObject);
		}

		// Copies the object, its children and components; references inside the copied hierarchy point at the copies.
		internal static GameObject Copy (GameObject original) {
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			Clone(original, copies);
			foreach (Object copy in copies.Values) {
				for (Type t = copy.GetType(); t != typeof(Object); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields(Fields)) f.SetValue(copy, Repoint(f.GetValue(copy), copies));
				}
			}
			GameObject root = (GameObject)copies[original];
			root.name += "(Clone)";
			root.transform.up = null;
			return root;
		}

		static void Clone (GameObject original, Dictionary<Object, Object> copies) {
			copies[original] = original.Clone();
			scene.Add((GameObject)copies[original]);
			foreach (Component c in original.components) {
				Component copy = (Component)c.Clone();
				copy.awoken = copy.started = false;
				copies[c] = copy;
			}
			foreach (Transform child in original.transform.children) Clone(child.gameObject, copies);
		}

		static object Repoint (object value, Dictionary<Object, Object> copies) {
			Object o = value as Object;
			if (o != null) return copies.GetValueOrDefault(o, o);
			if (!(value is IList)) return value;
			IList list = value is System.Array ? (IList)((System.Array)value).Clone() : (IList)Activator.CreateInstance(value.GetType(), value);
			for (int i = 0; i < list.Count; i++) if (list[i] is Object) list[i] = copies.GetValueOrDefault((Object)list[i], (Object)list[i]);
			return list;
		}

		// As a scene holds them: public strings, arrays and styles are never null.
		internal static void Serialize (Component c) {
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				if (f.GetValue(c) != null) continue;
				if (f.FieldType == typeof(string)) f.SetValue(c, "");
				else if (f.FieldType.IsArray) f.SetValue(c, System.Array.CreateInstance(f.FieldType.GetElementType(), 0));
				else if (f.FieldType == typeof(GUIStyle)) f.SetValue(c, new GUIStyle());
			}
		}
	}

	// Runs its routine up to each yield: null waits a frame; WaitForSeconds, a Coroutine and a WWW until done.
	public class Coroutine {
		internal MonoBehaviour owner;
		internal bool done;
		IEnumerator routine;
		float until;
		int frame;

		internal Coroutine (MonoBehaviour owner, IEnumerator routine) {
			this.owner = owner;
			this.routine = routine;
			Step();
			if (!done) Engine.coroutines.Add(this);
		}

		internal bool Ready () {
			Coroutine inner = routine.Current as Coroutine;
			WWW www = routine.Current as WWW;
			return frame < Engine.frame && Time.time >= until && (inner == null || inner.done) && (www == null || www.isDone);
		}

		internal void Step () {
			frame = Engine.frame;
			try {
				done = !routine.MoveNext();
			} catch (Exception e) {
				done = true;
				Debug.LogError(e);
			}
			WaitForSeconds wait = done ? null : routine.Current as WaitForSeconds;
			if (wait != null) until = Time.time + wait.seconds;
		}
	}
}
