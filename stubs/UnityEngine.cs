// Stand-in for the Unity engine: only the members the game's scripts and the example host call.
// It runs the scripts for real (life cycle, invokes, triggers, scenes) but draws and plays nothing.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		public override string ToString() {
			return name + " (" + GetType().FullName + ")";
		}

		/// <summary>
		/// Only a GameObject can be copied here, by a cast, while Unity copies any Object.
		/// </summary>
		public static Object Instantiate(Object original) {
			var map = new Dictionary<object, object>();
			GameObject copy = ((GameObject)original).copy(null, map);
			copy.name += "(Clone)";
			foreach (Component c in map.Values.OfType<Component>().Where(c => !(c is Transform))) {
				for (System.Type t = c.GetType(); t != typeof(Component); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object v = f.GetValue(c);
						if (v is Material m) {
							f.SetValue(c, new Material { mainTexture = m.mainTexture });
						} else if (v is GameObject[] a) {
							f.SetValue(c, a.Select(o => o != null && map.TryGetValue(o, out object n) ? (GameObject)n : o).ToArray());
						} else if (v != null && map.TryGetValue(v, out object n)) {
							f.SetValue(c, n);
						}
					}
				}
			}
			if (Engine.running && copy.activeInHierarchy) {
				Engine.Activate(copy, true);
			}
			return copy;
		}

		/// <summary>
		/// A GameObject is removed at once, and a component or any other object is ignored. Unity
		/// waits until the end of the frame and can also remove a single component.
		/// </summary>
		public static void Destroy(Object obj) {
			if (obj is GameObject g) {
				g.SetActive(false);
				Engine.remove(g);
			}
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}

		public void SetActive(bool value) {
			if (activeSelf == value) {
				return;
			}
			bool was = activeInHierarchy;
			activeSelf = value;
			if (Engine.running && was != activeInHierarchy && Engine.objects.Contains(this)) {
				Engine.Activate(this, value);
			}
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>() {
			T c = GetComponent<T>();
			foreach (Transform child in transform.children.Where(t => t.gameObject.activeSelf)) {
				if (c != null) {
					break;
				}
				c = child.gameObject.GetComponentInChildren<T>();
			}
			return c;
		}

		/// <summary>
		/// A tag that no object has gives null here, while Unity throws for a tag that is not
		/// defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) {
			return Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}

		internal GameObject copy(Transform parent, Dictionary<object, object> map) {
			var g = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			map[this] = g;
			map[transform] = g.transform;
			g.transform.parent = parent;
			g.transform.localPosition = transform.localPosition;
			g.transform.localScale = transform.localScale;
			g.transform.eulerAngles = transform.eulerAngles;
			foreach (Component c in components) {
				Component n = c.clone();
				n.gameObject = g;
				g.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in transform.children) {
				child.gameObject.copy(g.transform, map);
			}
			return g;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public AudioSource audio {
			get { return GetComponent<AudioSource>(); }
		}

		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}

		public Rigidbody rigidbody {
			get { return GetComponent<Rigidbody>(); }
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		internal virtual Component clone() {
			return (Component)MemberwiseClone();
		}
	}

	/// <summary>
	/// Positions are kept relative to the parent; parents move their children but do not turn or
	/// scale them.
	/// </summary>
	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Quaternion rotation {
			get { return new Quaternion { euler = eulerAngles }; }
			set { eulerAngles = value.euler; }
		}

		public Vector3 up {
			get {
				float x = eulerAngles.x * Mathf.PI / 180, y = eulerAngles.y * Mathf.PI / 180, z = eulerAngles.z * Mathf.PI / 180;
				float ux = -Mathf.Sin(z), uy = Mathf.Cos(z) * Mathf.Cos(x), uz = Mathf.Cos(z) * Mathf.Sin(x);
				return new Vector3(ux * Mathf.Cos(y) + uz * Mathf.Sin(y), uy, uz * Mathf.Cos(y) - ux * Mathf.Sin(y));
			}
		}

		/// <summary>
		/// Each Euler angle simply gets its amount added here. Unity instead composes the rotation
		/// in the object's own space.
		/// </summary>
		public void Rotate(float x, float y, float z) {
			eulerAngles = new Vector3((eulerAngles.x + x) % 360, (eulerAngles.y + y) % 360, (eulerAngles.z + z) % 360);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awake, started;

		internal override Component clone() {
			var c = (MonoBehaviour)base.clone();
			c.awake = c.started = false;
			return c;
		}

		public void Invoke(string methodName, float time) {
			Engine.calls.Add(new Engine.Call { behaviour = this, method = methodName, due = Time.time + time });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.calls.Add(new Engine.Call { behaviour = this, method = methodName, due = Time.time + time, repeat = repeatRate });
		}

		public void CancelInvoke() {
			Engine.calls.RemoveAll(c => c.behaviour == this);
		}

		public void CancelInvoke(string methodName) {
			Engine.calls.RemoveAll(c => c.behaviour == this && c.method == methodName);
		}
	}

	public class Collider : Behaviour {
		public Vector3 center;

		Vector3 middle() {
			Vector3 s = transform.localScale;
			return transform.position + new Vector3(center.x * s.x, center.y * s.y, center.z * s.z);
		}

		internal virtual Vector3 half() {
			Vector3 s = transform.localScale;
			return new Vector3(System.Math.Abs(s.x), System.Math.Abs(s.y), System.Math.Abs(s.z)) * 0.5f;
		}

		internal virtual float reach() {
			return 0;
		}

		internal bool overlaps(Collider other) {
			Vector3 d = middle() - other.middle(), a = half(), b = other.half();
			float gx = System.Math.Max(0, System.Math.Abs(d.x) - a.x - b.x);
			float gy = System.Math.Max(0, System.Math.Abs(d.y) - a.y - b.y);
			float gz = System.Math.Max(0, System.Math.Abs(d.z) - a.z - b.z);
			float r = reach() + other.reach();
			return gx * gx + gy * gy + gz * gz <= r * r;
		}

		internal bool live {
			get { return enabled && gameObject.activeInHierarchy; }
		}
	}

	public class BoxCollider : Collider {
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;

		internal override Vector3 half() {
			return new Vector3(0, 0, 0);
		}

		/// <summary>
		/// Only the x scale sizes the sphere, while Unity uses the largest of the three.
		/// </summary>
		internal override float reach() {
			return radius * System.Math.Abs(transform.localScale.x);
		}
	}

	/// <summary>
	/// There is no gravity or mass here: velocity changes only through AddForce and moves the
	/// object each frame. Unity applies gravity by default.
	/// </summary>
	public class Rigidbody : Component {
		public Vector3 velocity;

		public void AddForce(Vector3 force) {
			velocity += force * Time.deltaTime;
		}
	}

	public class Material {
		public Texture mainTexture;
	}

	public class Renderer : Behaviour {
		Material shown;

		public Material material {
			get { return shown ?? (shown = new Material()); }
		}
	}

	public class MeshRenderer : Renderer {
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class AudioClip : Object {
	}

	public class Animator : Behaviour {
		/// <summary>
		/// Animator and AudioSource only print what they would do. Volume is ignored.
		/// </summary>
		public void SetTrigger(string name) {
			System.Console.WriteLine(gameObject.name + ": animation " + name);
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;

		public void PlayOneShot(AudioClip clip, float volumeScale) {
			System.Console.WriteLine(gameObject.name + ": sound " + clip.name);
		}

		public void Play() {
			System.Console.WriteLine(gameObject.name + ": plays " + clip.name);
		}
	}

	/// <summary>
	/// The host's side of the engine: the loaded objects, and the frame loop that calls the scripts.
	/// </summary>
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static bool running;
		internal static readonly List<Call> calls = new List<Call>();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();

		internal class Call {
			public MonoBehaviour behaviour;
			public string method;
			public float due, repeat;
		}

		public static void Clear() {
			objects.Clear();
			calls.Clear();
			touching.Clear();
			running = false;
		}

		public static void Begin() {
			running = true;
			foreach (GameObject g in objects.Where(g => g.transform.parent == null && g.activeSelf).ToList()) {
				Activate(g, true);
			}
		}

		internal static void remove(GameObject g) {
			objects.Remove(g);
			foreach (Transform child in g.transform.children) {
				remove(child.gameObject);
			}
		}

		internal static void Activate(GameObject g, bool on) {
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) {
				if (on && !b.awake) {
					b.awake = true;
					send(b, "Awake");
				}
				if (b.enabled) {
					send(b, on ? "OnEnable" : "OnDisable");
				}
			}
			foreach (Transform child in g.transform.children.Where(t => t.gameObject.activeSelf).ToList()) {
				Activate(child.gameObject, on);
			}
		}

		static void send(MonoBehaviour b, string name, Collider other = null) {
			var key = (b.GetType(), name);
			if (!methods.TryGetValue(key, out MethodInfo m)) {
				m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, other == null ? System.Type.EmptyTypes : new[] { typeof(Collider) }, null);
				methods[key] = m;
			}
			try {
				m?.Invoke(b, other == null ? null : new object[] { other });
			} catch (TargetInvocationException e) {
				System.Console.Error.WriteLine(b.gameObject.name + "." + name + ": " + e.InnerException);
			}
		}

		static void each(string name) {
			foreach (MonoBehaviour b in objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList()) {
				if (b.enabled && b.gameObject.activeInHierarchy && objects.Contains(b.gameObject)) {
					if (!b.started) {
						b.started = true;
						send(b, "Start");
					}
					send(b, name);
				}
			}
		}

		static void message(Collider to, Collider other, string name) {
			if (to.live && other.live) {
				foreach (MonoBehaviour b in to.gameObject.components.OfType<MonoBehaviour>().ToList()) {
					send(b, name, other);
				}
			}
		}

		/// <summary>
		/// Every pair of live colliders on different objects raises trigger messages. Unity also
		/// needs a trigger collider and a Rigidbody.
		/// </summary>
		static void triggers() {
			List<Collider> live = objects.SelectMany(g => g.components.OfType<Collider>()).Where(c => c.live).ToList();
			foreach ((Collider a, Collider b) in touching.ToList()) {
				if (!a.live || !b.live || !a.overlaps(b)) {
					touching.Remove((a, b));
					message(a, b, "OnTriggerExit");
					message(b, a, "OnTriggerExit");
				}
			}
			for (int i = 0; i < live.Count; i++) {
				for (int j = i + 1; j < live.Count; j++) {
					Collider a = live[i], b = live[j];
					if (a.gameObject != b.gameObject && a.live && b.live && a.overlaps(b)) {
						string name = touching.Add((a, b)) ? "OnTriggerEnter" : "OnTriggerStay";
						message(a, b, name);
						message(b, a, name);
					}
				}
			}
		}

		public static void Frame() {
			Time.time += Time.deltaTime;
			// FixedUpdate runs exactly once per frame, while Unity runs it zero or more times per
			// frame on its own fixed step.
			each("FixedUpdate");
			foreach (Rigidbody r in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()).ToList()) {
				r.transform.position += r.velocity * Time.deltaTime;
			}
			triggers();
			each("Update");
			foreach (Call c in calls.Where(c => c.due <= Time.time + 0.0001f).ToList()) {
				if (c.repeat > 0) {
					c.due += c.repeat;
				} else {
					calls.Remove(c);
				}
				if (c.behaviour.gameObject.activeInHierarchy) {
					send(c.behaviour, c.method);
				}
			}
			each("LateUpdate");
			GUI.boxes.Clear();
			each("OnGUI");
			Input.down.Clear();
			if (Application.level >= 0) {
				int level = Application.level;
				Application.level = -1;
				Application.loader(level);
			}
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float time;

		/// <summary>
		/// Frames always last a sixtieth of a second times timeScale, while Unity measures the real
		/// frame time.
		/// </summary>
		public static float deltaTime {
			get { return timeScale / 60f; }
		}
	}

	public enum KeyCode { LeftArrow, RightArrow, Escape, Mouse0 }

	public static class Input {
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

		public static void Press(KeyCode key) {
			if (held.Add(key)) {
				down.Add(key);
			}
		}

		public static void Release(KeyCode key) {
			held.Remove(key);
		}

		public static bool GetKey(KeyCode key) {
			return held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key) {
			return down.Contains(key);
		}

		public static bool GetMouseButton(int button) {
			return button == 0 && held.Contains(KeyCode.Mouse0);
		}
	}

	public static class Mathf {
		public const float PI = (float)System.Math.PI;
		public const float Rad2Deg = 180 / PI;

		public static int RoundToInt(float f) {
			return (int)System.Math.Round(f);
		}

		public static float Clamp(float value, float min, float max) {
			return value < min ? min : value > max ? max : value;
		}

		public static float Atan2(float y, float x) {
			return (float)System.Math.Atan2(y, x);
		}

		public static float Sin(float f) {
			return (float)System.Math.Sin(f);
		}

		public static float Cos(float f) {
			return (float)System.Math.Cos(f);
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		/// <summary>
		/// The maximum is never returned, while Unity's float Range can return it.
		/// </summary>
		public static float Range(float min, float max) {
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString() {
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Vector4 {
		public float x, y, z, w;

		public Vector4(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static implicit operator Color(Vector4 v) {
			return new Color(v.x, v.y, v.z, v.w);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Quaternion {
		internal Vector3 euler;
		public static readonly Quaternion identity = new Quaternion();
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class GUI {
		/// <summary>
		/// The boxes drawn in the last frame, each with the part its groups leave visible.
		/// </summary>
		public static readonly List<(Rect visible, Texture image)> boxes = new List<(Rect, Texture)>();
		static readonly Stack<(float x, float y, Rect clip)> groups = new Stack<(float, float, Rect)>();

		static Rect clip(Rect r) {
			if (groups.Count == 0) {
				return r;
			}
			(float gx, float gy, Rect c) = groups.Peek();
			float x = System.Math.Max(c.x, gx + r.x), y = System.Math.Max(c.y, gy + r.y);
			float right = System.Math.Min(c.x + c.width, gx + r.x + r.width), bottom = System.Math.Min(c.y + c.height, gy + r.y + r.height);
			return new Rect(x, y, System.Math.Max(0, right - x), System.Math.Max(0, bottom - y));
		}

		public static void BeginGroup(Rect position) {
			float x = position.x, y = position.y;
			if (groups.Count > 0) {
				x += groups.Peek().x;
				y += groups.Peek().y;
			}
			groups.Push((x, y, clip(position)));
		}

		public static void Box(Rect position, Texture image) {
			boxes.Add((clip(position), image));
		}

		public static void EndGroup() {
			groups.Pop();
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, string> prefs;
		static string loaded;

		static Dictionary<string, string> all() {
			string path = System.Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";
			if (path != loaded) {
				loaded = path;
				prefs = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
			}
			return prefs;
		}

		public static int GetInt(string key) {
			return all().TryGetValue(key, out string v) ? int.Parse(v) : 0;
		}

		public static void SetInt(string key, int value) {
			all()[key] = value.ToString();
		}

		public static string GetString(string key) {
			return all().TryGetValue(key, out string v) ? v : "";
		}

		public static void SetString(string key, string value) {
			all()[key] = value;
		}

		public static bool HasKey(string key) {
			return all().ContainsKey(key);
		}

		/// <summary>
		/// Only Save writes the file, while Unity also saves the values when the application quits.
		/// </summary>
		public static void Save() {
			File.WriteAllLines(loaded, all().Select(p => p.Key + "\t" + p.Value));
		}
	}

	public static class Application {
		public static System.Action<int> loader;
		public static bool quitting;
		internal static int level = -1;

		public static void LoadLevel(int index) {
			level = index;
		}

		public static void OpenURL(string url) {
			System.Console.WriteLine("open " + url);
		}

		/// <summary>
		/// Nothing stops at once. The flag ends the host's frame and input loops.
		/// </summary>
		public static void Quit() {
			System.Console.WriteLine("the program quits");
			quitting = true;
		}
	}

	public static class WWW {
		public static string EscapeURL(string s) {
			return System.Web.HttpUtility.UrlEncode(s);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			System.Console.WriteLine(message);
		}
	}

	public static class Social {
		public static SocialPlatforms.ISocialPlatform Active;

		public static SocialPlatforms.ILocalUser localUser {
			get { return Active.localUser; }
		}

		public static void ReportScore(long score, string board, System.Action<bool> callback) {
			Active.ReportScore(score, board, callback);
		}
	}
}

namespace UnityEngine.SocialPlatforms {
	public interface ISocialPlatform {
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, System.Action<bool> callback);
	}

	public interface ILocalUser {
		void Authenticate(System.Action<bool> callback);
	}
}

namespace UnityEngine.UI {
	public class Text : MonoBehaviour {
		public string text;
	}

	public class Image : MonoBehaviour {
		public Color color = new Color(1, 1, 1, 1);
	}
}
