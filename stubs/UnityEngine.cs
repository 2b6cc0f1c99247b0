// Stand-in for the game engine (UnityEngine and UnityEngine.UI), which is not rebuilt: only the
// members the scripts call, a scene of objects, and the frame loop that the host (example/) runs.
// What a player would see or hear change is printed, one line each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public void Set (float x, float y, float z) { this = new Vector3(x, y, z); }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m == 0 ? this : this * (1 / m); } }
		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals (object o) { return o is Vector3 && this == (Vector3)o; }
		/// <summary>
		/// The hash leaves out y, unlike Unity's Vector3, which mixes in all three components.
		/// </summary>
		public override int GetHashCode () { return x.GetHashCode() ^ z.GetHashCode(); }
		public override string ToString () { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	// Holds only the facing, which is all the scripts read of a rotation.
	public struct Quaternion {
		Vector3 look;
		public static Quaternion LookRotation (Vector3 forward) { return new Quaternion { look = forward.normalized }; }
		public Vector3 forward { get { return look == new Vector3() ? new Vector3(0, 0, 1) : look; } }
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color clear { get { return new Color(); } }
		public static Color Lerp (Color a, Color b, float t) {
			t = Math.Clamp(t, 0, 1);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public struct Ray { public Vector3 origin, direction; }
	public struct RaycastHit { public Collider collider; public Vector3 point; }

	public static class Time {
		/// <summary>
		/// A fixed, writable 0.02 s per step; in Unity deltaTime is read-only and measured each
		/// frame.
		/// </summary>
		public static float deltaTime = 0.02f;
		public static float timeScale = 1;
	}

	public static class LayerMask {
		/// <summary>
		/// Only two names exist here, with Shootable at 1; in Unity layer 1 is a built-in layer and
		/// user layers start at 8.
		/// </summary>
		static readonly string[] names = { "Default", "Shootable" };
		public static int NameToLayer (string name) { return Array.IndexOf(names, name); }
		public static int GetMask (params string[] layers) { return layers.Sum(l => 1 << NameToLayer(l)); }
	}

	public static class Application {
		public static int loadedLevel { get { return Engine.loadedLevel; } }
		public static void LoadLevel (int index) { LoadLevel(Engine.levels[index]); }
		public static void LoadLevel (string name) { Console.WriteLine("Load level: " + name); Engine.pending = name; }
		/// <summary>
		/// These only print: nothing opens and the program keeps running, whereas in Unity OpenURL
		/// opens the address and Quit closes the player.
		/// </summary>
		public static void OpenURL (string url) { Console.WriteLine("Open URL: " + url); }
		public static void Quit () { Console.WriteLine("Quit"); }
	}

	public class Object {
		public string name;
		/// <summary>
		/// Copies only a GameObject, without its children, and each component is a shallow member
		/// copy; Unity also clones a component's whole object and its hierarchy.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject from = original as GameObject;
			GameObject copy = new GameObject(from.name + "(Clone)") { tag = from.tag, layer = from.layer };
			foreach (Component c in from.components.Skip(1)) {
				Component k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				copy.components.Add(k);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake(copy.components);
			return copy as T;
		}
		/// <summary>
		/// Removes a GameObject at once and a component not at all; Unity delays destruction to the
		/// end of the frame and can destroy a single component.
		/// </summary>
		public static void Destroy (Object o) { Engine.scene.Remove(o as GameObject); }
		public static void DontDestroyOnLoad (Object o) { ((o as Component)?.gameObject ?? (GameObject)o).kept = true; }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		internal bool kept;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.scene.Add(this);
		}
		public T AddComponent<T> () where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
		public T GetComponent<T> () where T : class { return components.OfType<T>().FirstOrDefault(); }
		public T GetComponentInChildren<T> () where T : class {
			return GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}
		public static GameObject Find (string name) { return Engine.scene.Find(o => o.name == name); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Engine.scene.Where(o => o.tag == tag).ToArray(); }
		// A click: calls the method on the object's behaviours, and fails when none has it.
		public void SendMessage (string method, object value) {
			// Throws when no behaviour has the method, whereas Unity only logs an error.
			if (!Engine.Call(this, method, value)) {
				throw new MissingMethodException(name + " has no " + method);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T> () where T : class { return gameObject.GetComponentInChildren<T>(); }
	}

	public class Transform : Component {
		Vector3 local;
		Transform up;
		internal readonly List<Transform> children = new List<Transform>();
		public Quaternion rotation;
		public Vector3 forward { get { return rotation.forward; } }
		public Vector3 position {
			// A parent here only offsets the position; Unity's Transform also applies the parent's
			// rotation and scale.
			get { return up == null ? local : up.position + local; }
			set { local = up == null ? value : value - up.position; }
		}
		public Transform parent {
			get { return up; }
			set { Vector3 p = position; up?.children.Remove(this); up = value; value?.children.Add(this); position = p; }
		}
	}

	public class Behaviour : Component {
		bool on = true;
		public bool enabled { get { return on; } set { if (on != value) { on = value; Changed(); } } }
		protected virtual void Changed () { }
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		public static void print (object message) { Console.WriteLine(message); }
	}

	public class Collider : Behaviour { public bool isTrigger; }
	public class SphereCollider : Collider { public float radius = 0.5f; }

	public class Rigidbody : Component {
		public void MovePosition (Vector3 position) { transform.position = position; }
		public void MoveRotation (Quaternion rotation) { transform.rotation = rotation; }
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetTrigger (string name) { Console.WriteLine(gameObject.name + " animates " + name); }
		public void SetBool (string name, bool value) { bools[name] = value; }
		public bool GetBool (string name) { return bools.GetValueOrDefault(name); }
	}

	public class AudioClip : Object { }
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying;
		/// <summary>
		/// Stays true once played, unlike Unity's isPlaying, which turns false when the clip ends.
		/// </summary>
		public void Play () { isPlaying = true; }
	}
	public class ParticleSystem : Component {
		public void Play () { }
		public void Stop () { }
	}
	public class LineRenderer : Behaviour { public void SetPosition (int index, Vector3 position) { } }
	public class Light : Behaviour { }
	public class Canvas : Behaviour {
		protected override void Changed () { Console.WriteLine(gameObject.name + (enabled ? " shown" : " hidden")); }
	}

	public static class Physics {
		// The nearest enabled sphere collider on a masked layer that the ray meets within maxDistance.
		public static bool Raycast (Ray ray, out RaycastHit hit, float maxDistance, int layerMask) {
			hit = new RaycastHit();
			Vector3 d = ray.direction.normalized;
			foreach (SphereCollider c in Engine.Colliders().Where(c => (layerMask & 1 << c.gameObject.layer) != 0)) {
				Vector3 to = c.transform.position - ray.origin;
				float along = Vector3.Dot(to, d);
				float off = to.magnitude * to.magnitude - along * along;
				float t = along - (float)Math.Sqrt(Math.Max(0, c.radius * c.radius - off));
				if (off <= c.radius * c.radius && t >= 0 && t <= maxDistance) {
					maxDistance = t;
					hit.collider = c;
					hit.point = ray.origin + d * t;
				}
			}
			return hit.collider != null;
		}
	}

	// The host's side of the engine: the scene, the levels it can build, and the frame loop.
	public static class Engine {
		public static readonly List<GameObject> scene = new List<GameObject>();
		public static string[] levels = new string[0];
		public static Action<string> build;
		public static int loadedLevel;
		internal static string pending;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static void Reset () {
			scene.Clear();
			touching.Clear();
			pending = null;
			UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.axes.Clear();
		}

		// Drops all but the kept objects and has the host build the level, if it is one.
		public static void Load (string level) {
			int index = Array.IndexOf(levels, level);
			if (index < 0) {
				Console.WriteLine("No scene " + level + ": nothing loads");
				return;
			}
			scene.RemoveAll(o => !o.kept);
			touching.Clear();
			loadedLevel = index;
			build(level);
		}

		public static void Run (float seconds) {
			for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++) {
				Step();
			}
		}

		public static void Step () {
			List<MonoBehaviour> all = scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			Wake(all);
			// Start runs even on disabled behaviours here, whereas Unity waits until a script is
			// enabled.
			foreach (MonoBehaviour b in all.Where(b => !b.started)) {
				b.started = true;
				Call(b, "Start", null);
			}
			foreach (string method in new[] { "FixedUpdate", "Update" }) {
				foreach (MonoBehaviour b in all.Where(b => b.enabled && scene.Contains(b.gameObject))) {
					Call(b, method, null);
				}
			}
			// Trigger messages come after Update here; Unity sends them during the physics step,
			// before Update.
			Triggers();
			if (pending != null) {
				string level = pending;
				pending = null;
				Load(level);
			}
		}

		// As the engine does, a copy wakes as it is made; the host's scene wakes on its first step.
		internal static void Wake (IEnumerable<Component> components) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList()) {
				b.awoken = true;
				Call(b, "Awake", null);
			}
		}

		internal static List<SphereCollider> Colliders () {
			return scene.SelectMany(o => o.components.OfType<SphereCollider>()).Where(c => c.enabled).ToList();
		}

		static void Triggers () {
			List<SphereCollider> all = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (SphereCollider a in all) {
				foreach (SphereCollider b in all.Where(b => b != a && (a.isTrigger || b.isTrigger))) {
					if ((a.transform.position - b.transform.position).magnitude < a.radius + b.radius) {
						now.Add((a, b));
					}
				}
			}
			foreach ((Collider a, Collider b) in now.Except(touching).ToList()) {
				Call(a.gameObject, "OnTriggerEnter", b);
			}
			foreach ((Collider a, Collider b) in touching.Except(now).ToList()) {
				Call(a.gameObject, "OnTriggerExit", b);
			}
			touching = now;
		}

		internal static bool Call (GameObject o, string method, object arg) {
			bool found = false;
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>()) {
				found |= Call(b, method, arg);
			}
			return found;
		}

		static bool Call (MonoBehaviour b, string method, object arg) {
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) {
				return false;
			}
			try {
				m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				throw e.InnerException;
			}
			return true;
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		string shown;
		public string text {
			get { return shown; }
			set { if (shown != value) { shown = value; Console.WriteLine(gameObject.name + ": " + value); } }
		}
	}

	public class Image : Behaviour { public Color color; }

	public class Slider : Behaviour {
		float shown;
		public float value {
			get { return shown; }
			set { if (shown != value) { shown = value; Console.WriteLine(gameObject.name + ": " + value); } }
		}
	}
}
