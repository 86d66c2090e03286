// Stand-in for the Unity engine, not the engine: only the members the game's scripts call, and FrameDriver,
// which runs frames in the Unity player's place. Nothing is drawn, played or simulated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }
		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform;
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			FrameDriver.objects.Add(this);
		}
		/// <summary>
		/// Only the flag changes; Unity also sends OnEnable or OnDisable, which this stub never
		/// does.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			// Awake is sent at once even when the object is inactive, unlike Unity, which waits
			// until the object becomes active.
			FrameDriver.Send(c, "Awake");
			return c;
		}
		/// <summary>
		/// A name is matched whole here, unlike Unity, which reads slashes in it as a path.
		/// </summary>
		public static GameObject Find(string name) { return FrameDriver.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return FrameDriver.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy); }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition, forward = new Vector3(0, 0, 1);
		public Transform parent {
			get { return parentTransform; }
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}
		// World position: a child moves with its parent.
		public Vector3 position {
			// Only the parent's position is added; Unity also applies the parent's rotation and
			// scale.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
		/// <summary>
		/// Only forward is set; Unity rotates the whole transform.
		/// </summary>
		public void LookAt(Transform target) { forward = (target.position - position).normalized; }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		public void Invoke(string methodName, float time) { FrameDriver.Schedule(this, methodName, time, -1); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { FrameDriver.Schedule(this, methodName, time, repeatRate); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;
		public Texture texture;
		public Color color = new Color(1, 1, 1, 1);
		public Rect GetScreenRect() {
			var p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
		public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
	}

	public class GUIText : Behaviour {
		public string text = "";
		public int fontSize;
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;
		/// <summary>
		/// No sound plays and isPlaying never turns false, unlike Unity, where it ends with the
		/// clip.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	public class Texture : Object { }

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3 normalized { get { float m = (float)Math.Sqrt(x * x + y * y + z * z); return m > 0 ? new Vector3(x / m, y / m, z / m) : this; } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public override string ToString() { return FormattableString.Invariant($"({x:0.###}, {y:0.###}, {z:0.###})"); }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
		public override string ToString() { return FormattableString.Invariant($"(x {x:0.#}, y {y:0.#}, {width:0.#} x {height:0.#})"); }
	}

	public static class Screen {
		/// <summary>
		/// Plain fields that the tests overwrite; in Unity these are read-only.
		/// </summary>
		public static int width = 1280, height = 720;
	}

	public static class Input {
		internal static bool down;
		public static Vector3 mousePosition;
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
	}

	public static class Time {
		/// <summary>
		/// Fields here that only FrameDriver.Frame advances; in Unity, time is read-only and moves
		/// on its own.
		/// </summary>
		public static float timeScale = 1, time;
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	// Kept in memory by type, as Unity keeps them: GetInt of a key saved as a string gives 0.
	public static class PlayerPrefs {
		public static readonly SortedDictionary<string, object> saved = new SortedDictionary<string, object>();
		public static void SetString(string key, string value) { saved[key] = value; }
		public static void SetInt(string key, int value) { saved[key] = value; }
		public static string GetString(string key) { return saved.TryGetValue(key, out var v) && v is string s ? s : ""; }
		public static int GetInt(string key) { return saved.TryGetValue(key, out var v) && v is int i ? i : 0; }
		public static bool HasKey(string key) { return saved.ContainsKey(key); }
		public static void DeleteAll() { saved.Clear(); }
	}

	public static class Application {
		public static string loadedLevelName = "";
		internal static string pending;
		public static void LoadLevel(string name) { pending = name; }
		/// <summary>
		/// Only logs the address, where Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	// Runs frames as the Unity player does: the clock, Start, one tap, Update, due Invokes, then a pending
	// LoadLevel, which drops every object but the kept ones and has the host's builder make the new scene.
	public static class FrameDriver {
		class Invocation { public MonoBehaviour target; public string method; public float due, rate; }
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<GameObject> kept = new List<GameObject>();
		public static Action<string> builder;
		static readonly List<Invocation> invokes = new List<Invocation>();
		static Vector3? tap;

		public static void Tap(Vector3 at) { tap = at; }

		internal static void Schedule(MonoBehaviour target, string method, float delay, float rate) {
			invokes.Add(new Invocation { target = target, method = method, due = Time.time + delay, rate = rate });
		}

		internal static void Send(Component c, string message) {
			try {
				c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, null);
			} catch (TargetInvocationException e) {
				// As in Unity, an exception in a script is logged and the frame goes on.
				Debug.Log("Exception in " + c.GetType().Name + "." + message + ": " + e.InnerException);
			}
		}

		public static void Frame(float deltaTime) {
			Time.time += deltaTime * Time.timeScale;
			foreach (var b in Behaviours().Where(b => !b.started && b.enabled)) {
				b.started = true;
				Send(b, "Start");
			}
			Input.down = tap != null;
			if (tap != null) Input.mousePosition = tap.Value;
			tap = null;
			foreach (var b in Behaviours().Where(b => b.started && b.enabled)) Send(b, "Update");
			Input.down = false;
			foreach (var i in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList()) {
				if (i.rate < 0) invokes.Remove(i); else i.due += i.rate;
				if (!i.target.destroyed) Send(i.target, i.method);
			}
			invokes.RemoveAll(i => i.target.destroyed);
			if (Application.pending != null) Load();
		}

		static List<MonoBehaviour> Behaviours() {
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Load() {
			Application.loadedLevelName = Application.pending;
			Application.pending = null;
			foreach (var o in objects.Where(o => !kept.Contains(o)).ToList()) {
				objects.Remove(o);
				o.destroyed = true;
				// Destroyed components get no OnDestroy here, unlike Unity on a scene change.
				o.components.ForEach(c => c.destroyed = true);
			}
			builder(Application.loadedLevelName);
		}
	}
}
