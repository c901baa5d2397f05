// Stand-in for the Unity engine (namespaces UnityEngine and UnityEngine.UI): a plain engine that
// runs the game's scripts without Unity, with only the members that the scripts, the example and
// the tests call. A child's position and angles add to its parent's; parents neither rotate nor
// scale their children. The host drives it through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>The host's side: scene builders, frames and input. The scripts never call it.</summary>
	public static class Engine {
		static readonly Dictionary<string, System.Action> builders = new Dictionary<string, System.Action>();
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<(Object obj, float time)> doomed = new List<(Object, float)>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static Touch[] touches = new Touch[0];
		internal static string loading;
		internal static bool building;
		internal static int frame;

		public static bool Quitted { get; set; }
		public static IReadOnlyList<GameObject> Scene => scene;

		public static void Register (string name, System.Action build) => builders[name] = build;

		/// <summary>One frame: Start, Update, coroutines, timed destroys, then a pending scene load.</summary>
		public static void Frame (float seconds) {
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			StartAll();
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.Live) Call(b, "Update");
			foreach (Routine r in routines.ToArray())
				if (routines.Contains(r) && frame > r.frame && Time.time >= r.until) Step(r);
			foreach (var d in doomed.ToArray())
				if (Time.time >= d.time) { doomed.Remove(d); Object.DestroyImmediate(d.obj); }
			if (loading != null) Load();
			StartAll();
		}

		/// <summary>A mouse click on the object: OnMouseDown, then OnMouseUp.</summary>
		public static void Click (GameObject go) {
			go.Send("OnMouseDown", null);
			go.Send("OnMouseUp", null);
		}

		/// <summary>A finger rests on the object's screen point for a frame, then lifts in the next. As on a
		/// device, the touch also raises OnMouseDown and OnMouseUp on the object.</summary>
		public static void Touch (GameObject go, float seconds) {
			Vector3 p = go.transform.position;
			foreach (TouchPhase phase in new[] { TouchPhase.Stationary, TouchPhase.Ended }) {
				touches = new[] { new Touch { position = new Vector2(p.x * Screen.width, p.y * Screen.height), phase = phase } };
				go.Send(phase == TouchPhase.Ended ? "OnMouseUp" : "OnMouseDown", null);
				Frame(seconds);
			}
			touches = new Touch[0];
		}

		/// <summary>The key is held for one frame.</summary>
		public static void Key (KeyCode key, float seconds) {
			keys.Add(key);
			Frame(seconds);
			keys.Clear();
		}

		static List<MonoBehaviour> Behaviours () => scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

		static void StartAll () {
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && b.Live) { b.started = true; Call(b, "Start"); }
		}

		static void Load () {
			string name = loading;
			loading = null;
			foreach (GameObject g in scene.ToArray()) Object.DestroyImmediate(g);
			Application.loadedLevelName = name;
			building = true;
			if (builders.TryGetValue(name, out System.Action build)) build();
			building = false;
			foreach (GameObject g in scene.ToArray())
				if (g.transform.parent is null && g.activeSelf) g.Wake();
		}

		/// <summary>Awake the first time the component's object is active, then OnEnable if enabled.</summary>
		internal static void Activate (Component c) {
			if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
			if (!(c is Behaviour b) || b.enabled) Call(c, "OnEnable");
		}

		/// <summary>Calls a method by name, private ones included, as Unity's messages do.</summary>
		internal static bool Call (Component c, string method, object arg = null) {
			MethodInfo m = c.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			try {
				m.Invoke(c, ps.Length == 0 ? null : new[] { arg == null ? null : Convert.ChangeType(arg, ps[0].ParameterType) });
			} catch (TargetInvocationException e) {
				Console.WriteLine(e.InnerException);
			}
			return true;
		}

		internal static void Step (Routine r) {
			bool more = false;
			try { more = r.body.MoveNext(); } catch (Exception e) { Console.WriteLine(e); }
			if (!more) { routines.Remove(r); return; }
			r.frame = frame;
			r.until = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
		}
	}

	internal class Routine {
		public MonoBehaviour owner;
		public IEnumerator body;
		public int frame;
		public float until;
	}

	public class Object {
		internal bool destroyed;
		public string name;
		public HideFlags hideFlags;

		static Object Live (Object o) => o is null || o.destroyed ? null : o;
		public static bool operator == (Object a, Object b) => ReferenceEquals(Live(a), Live(b));
		public static bool operator != (Object a, Object b) => !(a == b);
		public static implicit operator bool (Object o) => Live(o) is not null;
		public override bool Equals (object o) => base.Equals(o);
		public override int GetHashCode () => base.GetHashCode();

		public static void Destroy (Object obj, float t = 0) => Engine.doomed.Add((obj, Time.time + t));

		public static void DestroyImmediate (Object obj) {
			if (obj is null || obj.destroyed) return;
			obj.destroyed = true;
			if (obj is GameObject g) {
				foreach (Component c in g.components) c.destroyed = true;
				foreach (Transform child in g.transform.children.ToArray()) DestroyImmediate(child.gameObject);
				g.transform.parent = null;
				Engine.scene.Remove(g);
				Engine.routines.RemoveAll(r => r.owner.destroyed);
			}
		}

		public static Object FindObjectOfType (Type type) =>
			Engine.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value) {
			if (activeSelf == value) return;
			activeSelf = value;
			if (Engine.building) return;
			// Deactivating stops coroutines here but calls no OnDisable, unlike Unity, which calls
			// it on each enabled component.
			if (!value) Engine.routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
			else if (activeInHierarchy) Wake();
		}

		internal void Wake () {
			foreach (Component c in components.ToArray()) Engine.Activate(c);
			foreach (Transform child in transform.children.ToArray())
				if (child.gameObject.activeSelf) child.gameObject.Wake();
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (!Engine.building && transform is not null && activeInHierarchy) Engine.Activate(c);
			return c;
		}

		public T GetComponent<T> () where T : Component => components.OfType<T>().FirstOrDefault();
		public Component GetComponent (Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		internal bool Send (string method, object value) {
			bool found = false;
			foreach (Component c in components.ToArray()) found |= Engine.Call(c, method, value);
			return found;
		}

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			if (!Send(methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public void SendMessage (string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

		public static GameObject Find (string name) => Engine.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		/// <summary>
		/// A tag that is not defined gives an empty array in this stub; Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) => Engine.scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		public static GameObject FindGameObjectWithTag (string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject FindWithTag (string tag) => FindGameObjectWithTag(tag);
	}

	public class Component : Object {
		internal bool awoken;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public GUIText guiText => GetComponent<GUIText>();
		public AudioSource audio => GetComponent<AudioSource>();

		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T>();
		public Component GetComponent (Type type) => gameObject.GetComponent(type);

		public void SendMessageUpwards (string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			bool found = false;
			for (Transform t = transform; t is not null; t = t.parent) found |= t.gameObject.Send(methodName, value);
			if (!found && options == SendMessageOptions.RequireReceiver) Debug.Log("SendMessageUpwards " + methodName + " has no receiver!");
		}

		public void SendMessageUpwards (string methodName, SendMessageOptions options) => SendMessageUpwards(methodName, null, options);
	}

	public class Behaviour : Component {
		bool isEnabled = true;

		public bool enabled {
			get => isEnabled;
			// Switching off calls no OnDisable in this stub, unlike Unity, which calls it when the
			// object is active.
			set {
				if (isEnabled == value) return;
				isEnabled = value;
				if (value && awoken && gameObject.activeInHierarchy) Engine.Call(this, "OnEnable");
			}
		}

		internal bool Live => !destroyed && isEnabled && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		/// <summary>Runs the routine to its first yield now; the engine resumes it in later frames.</summary>
		public void StartCoroutine (IEnumerator routine) {
			// This stub starts the routine even on an inactive object; Unity refuses and logs an
			// error.
			Routine r = new Routine { owner = this, body = routine };
			Engine.routines.Add(r);
			Engine.Step(r);
		}
	}

	public class Transform : Component, IEnumerable {
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position {
			get => parent is null ? localPosition : parent.position + localPosition;
			set => localPosition = parent is null ? value : value - parent.position;
		}

		public Vector3 eulerAngles {
			get => parent is null ? localEulerAngles : parent.eulerAngles + localEulerAngles;
			set => localEulerAngles = parent is null ? value : value - parent.eulerAngles;
		}

		/// <summary>From the yaw about y and the pitch about x, in degrees.</summary>
		public Vector3 forward {
			get {
				double yaw = eulerAngles.y * Math.PI / 180, pitch = eulerAngles.x * Math.PI / 180;
				return new Vector3((float)(Math.Sin(yaw) * Math.Cos(pitch)), (float)-Math.Sin(pitch), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
			}
		}

		public Vector3 right {
			get {
				// Ignores roll about z, unlike Unity, where a rolled transform's right leaves the
				// horizontal plane.
				double yaw = eulerAngles.y * Math.PI / 180;
				return new Vector3((float)Math.Cos(yaw), 0, (float)-Math.Sin(yaw));
			}
		}

		/// <summary>
		/// Matches direct children by name only; Unity also accepts a path such as a/b.
		/// </summary>
		public Transform FindChild (string name) => children.FirstOrDefault(c => c.gameObject.name == name);
		public IEnumerator GetEnumerator () => children.ToList().GetEnumerator();
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		/// <summary>
		/// A zero vector gives NaN components here; Unity returns a zero vector for very short
		/// vectors.
		/// </summary>
		public Vector3 normalized => this * (1 / magnitude);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator - (Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static implicit operator Vector3 (Vector2 v) => new Vector3(v.x, v.y, 0);
		public static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public static class Mathf {
		public static int CeilToInt (float f) => (int)Math.Ceiling(f);
		public static float Floor (float f) => (float)Math.Floor(f);
		public static int Clamp (int value, int min, int max) => Math.Min(Math.Max(value, min), max);
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 1280 by 720 here; Unity reports the actual screen size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine(message);
	}

	/// <summary>Ints by key, kept for the run.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt (string key) => ints.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt (string key, int value) => ints[key] = value;
		/// <summary>
		/// Writes nothing; in Unity it writes the prefs to disk.
		/// </summary>
		public static void Save () { }
		public static void DeleteAll () => ints.Clear();
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }
		/// <summary>The scene is replaced at the end of the frame.</summary>
		public static void LoadLevel (string name) => Engine.loading = name;
		public static void Quit () => Engine.Quitted = true;
	}

	public static class Input {
		public static bool GetKey (KeyCode key) => Engine.keys.Contains(key);
		public static Touch[] touches => Engine.touches;
		public static int touchCount => Engine.touches.Length;
		public static Touch GetTouch (int index) => Engine.touches[index];
	}

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>
	/// Only two of Unity's phases; Began, Moved and Canceled are absent.
	/// </summary>
	public enum TouchPhase { Stationary, Ended }
	public enum KeyCode { None, Escape }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum HideFlags { None, DontSave }

	public static class Physics {
		/// <summary>The nearest active SphereCollider that the ray meets.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit) {
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			Vector3 dir = direction.normalized;
			foreach (GameObject g in Engine.scene.Where(g => g.activeInHierarchy)) {
				SphereCollider sphere = g.GetComponent<SphereCollider>();
				if (sphere is null) continue;
				Vector3 toCentre = g.transform.position - origin;
				float along = Vector3.Dot(toCentre, dir);
				float miss = Vector3.Dot(toCentre, toCentre) - along * along;
				if (along < 0 || miss > sphere.radius * sphere.radius) continue;
				float distance = along - (float)Math.Sqrt(sphere.radius * sphere.radius - miss);
				if (distance < nearest) { nearest = distance; hit.collider = sphere; }
			}
			return hit.collider is not null;
		}
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public class Collider : Component { }

	public class SphereCollider : Collider {
		public float radius = 0.5f;
	}

	/// <summary>Covers the screen rectangle centred at its position with its scale, both as fractions of the screen.</summary>
	public class GUITexture : Behaviour {
		public Texture texture;

		public bool HitTest (Vector3 screenPosition) {
			Vector3 p = transform.position, s = transform.localScale;
			return Math.Abs(screenPosition.x / Screen.width - p.x) <= s.x / 2 && Math.Abs(screenPosition.y / Screen.height - p.y) <= s.y / 2;
		}
	}

	public class GUIText : Behaviour {
		public string text = "";
	}

	public class AudioSource : Behaviour {
		/// <summary>
		/// Only prints a line; Unity plays the clip through the source.
		/// </summary>
		public void PlayOneShot (AudioClip clip) => Console.WriteLine("[audio] " + gameObject.name + " plays " + clip.name);
	}

	public class Mesh : Object {
		public Vector3[] vertices;
		/// <summary>
		/// Setting triangles checks nothing in this stub, whereas Unity rejects indices past the
		/// vertex count.
		/// </summary>
		public int[] triangles;
		public Vector2[] uv;
		public Vector2[] uv2;
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class Material : Object { }

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class TooltipAttribute : Attribute {
		public TooltipAttribute (string tooltip) { }
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		public Sprite sprite;
	}

	public class RawImage : Behaviour { }
}
