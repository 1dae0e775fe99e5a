// Stand-in for the Unity engine (UnityEngine, Unity 4 API). Not Unity, not a renderer and no physics
// engine: it holds only the members the game's scripts call, each doing the plain real thing, and an
// Engine class by which a host (example/, tests/) registers the scenes, sets the input and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		// as Unity: equal when closer than 1e-5
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode() { return 0; }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }
		public static Vector3 MoveTowards(Vector3 a, Vector3 b, float step)
		{
			float left = Distance(a, b);
			return left <= step ? b : a + (b - a) * (step / left);
		}
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
		// the rotation that turns +z to forward: yaw about y, then pitch about x (the scripts' up is Vector3.up)
		public static Quaternion LookRotation(Vector3 forward, Vector3 up)
		{
			if (forward.magnitude == 0)
				return identity;
			// The up argument is never read, so the result never rolls; Unity's LookRotation takes
			// up into account.
			double yaw = Math.Atan2(forward.x, forward.z) / 2, pitch = -Math.Asin(forward.y / forward.magnitude) / 2;
			return new Quaternion((float)(Math.Cos(yaw) * Math.Sin(pitch)), (float)(Math.Sin(yaw) * Math.Cos(pitch)),
				(float)(-Math.Sin(yaw) * Math.Sin(pitch)), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
		}
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			float s = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -t : t;
			Quaternion q = new Quaternion(a.x * (1 - t) + b.x * s, a.y * (1 - t) + b.y * s, a.z * (1 - t) + b.z * s, a.w * (1 - t) + b.w * s);
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00}, {3:0.00})", x, y, z, w); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color white { get { return new Color { r = 1, g = 1, b = 1, a = 1 }; } }
	}

	public static class Mathf
	{
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
	}

	public class GameObject
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		bool active = true;
		public string name;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
			transform = AddComponent<Transform>();
		}
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { active = value; }
		/// <summary>
		/// Unity calls Awake inside AddComponent when the object is active; here Awake and Start
		/// wait for the next Engine.Frame.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component { return (T)components.Find(c => c is T); }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		// an active object of the current scene, else null
		public static GameObject Find(string name) { return scene.Find(g => g.name == name && g.activeInHierarchy); }
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public Collider collider { get { return gameObject.collider; } }
	}

	// a child follows its parent's position; rotation does not pass to children
	public class Transform : Component
	{
		Transform parentTransform;
		List<Transform> children = new List<Transform>();
		Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 keep = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = keep;
			}
		}
		public IEnumerator GetEnumerator() { return children.GetEnumerator(); }
		/// <summary>
		/// Moves along world axes, while Unity's Translate(x, y, z) moves along the object's own
		/// axes by default.
		/// </summary>
		public void Translate(float x, float y, float z) { position += new Vector3(x, y, z); }
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;
		public static void print(object message) { Console.WriteLine(message); }
		public void StartCoroutine(IEnumerator routine) { Engine.Resume(routine); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Texture2D { public string name; }
	public class Sprite { public string name; }
	public class Font { }
	public class Shader
	{
		public string name;
		/// <summary>
		/// Any name gives a shader here, unlike Unity, which returns null for a shader it cannot
		/// find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}
	public class Material
	{
		public Shader shader;
		public Texture2D mainTexture;
	}
	public class Renderer : Component { public Material material = new Material(); }
	public class SpriteRenderer : Component { public Sprite sprite; }

	// the art is missing: every texture is a blank placeholder of that name
	public static class Resources
	{
		public static Texture2D Load(string name) { return new Texture2D { name = name }; }
	}

	public class GUITexture : Component
	{
		public Texture2D texture;
		public Rect pixelInset;
		// the object's position is a point of the viewport (0..1), the inset is in pixels from it
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
		public bool HitTest(Vector3 screenPoint) { return GetScreenRect().Contains(screenPoint); }
	}

	public class GUIText : Component { }
	public class GUIStyleState { public Color textColor; }
	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	// GUI rects count y from the top of the screen
	public static class GUI
	{
		public static bool Button(Rect rect, string text)
		{
			Engine.drawn.Add("button " + text + " " + rect);
			// True on the frame the mouse goes down over the rect; Unity's GUI.Button reports a
			// click on release.
			return Input.GetMouseButtonDown(0) && rect.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
		public static void Label(Rect rect, string text) { Engine.drawn.Add("label " + text + " " + rect); }
	}

	public class AudioSource : Component
	{
		public bool isPlaying;
		/// <summary>
		/// isPlaying stays true until Stop, while in Unity it turns false once the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
	public static class AudioListener { public static float volume = 1; }

	public enum WrapMode { Default, Once, Loop }
	public class AnimationState { public float speed = 1; }
	public class Animation : Component
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public bool isPlaying;
		public WrapMode wrapMode;
		/// <summary>
		/// Any name gets a state, created on first use; Unity returns null for a clip the Animation
		/// lacks.
		/// </summary>
		public AnimationState this[string name] { get { return states.TryGetValue(name, out AnimationState s) ? s : states[name] = new AnimationState(); } }
		public void Play() { isPlaying = true; }
	}

	// a box of the given size around its object's position
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Overlaps(Collider o)
		{
			// An axis-aligned box that ignores rotation; in Unity only BoxCollider has a size, and
			// its box turns with the object.
			Vector3 d = transform.position - o.transform.position, s = (size + o.size) * 0.5f;
			return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
		}
		// the distance along the ray to the box, or -1
		internal float Cross(Ray ray)
		{
			Vector3 low = transform.position - size * 0.5f, high = transform.position + size * 0.5f;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, v = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] a = { low.x, low.y, low.z }, b = { high.x, high.y, high.z };
			float near = 0, far = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				if (v[i] == 0 && (o[i] < a[i] || o[i] > b[i]))
					return -1;
				if (v[i] == 0)
					continue;
				float t1 = (a[i] - o[i]) / v[i], t2 = (b[i] - o[i]) / v[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : -1;
		}
	}
	public class Collision { public GameObject gameObject; }

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}
	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public class Camera : Component
	{
		// the first active camera of the scene
		public static Camera main { get { return GameObject.scene.Find(g => g.activeInHierarchy && g.GetComponent<Camera>() != null)?.GetComponent<Camera>(); } }
		// the plain mapping: the screen is the plane z = -1000 of the world, one unit a pixel, and a ray
		// goes from the pixel there along +z (so screen buttons' colliders stand at x, y = their pixels)
		public Ray ScreenPointToRay(Vector3 p) { return new Ray(new Vector3(p.x, p.y, -1000), new Vector3(0, 0, 1)); }
	}

	public static class Physics
	{
		// the nearest enabled collider of an active object that the ray crosses within distance
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit { distance = distance };
			foreach (GameObject g in GameObject.scene)
			{
				float d = g.collider != null && g.collider.enabled && g.activeInHierarchy ? g.collider.Cross(ray) : -1;
				if (d >= 0 && d <= hit.distance)
					hit = new RaycastHit { collider = g.collider, distance = d };
			}
			return hit.collider != null;
		}
	}

	public enum KeyCode { UpArrow, DownArrow }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	// set by the host before each frame
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static Touch[] touches = new Touch[0];
		public static bool multiTouchEnabled;
		internal static bool mouseDown;
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		/// <summary>
		/// The button number is ignored, so every button reports the one held state, unlike Unity.
		/// </summary>
		public static bool GetMouseButton(int button) { return mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return mouseDown; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public static class Time
	{
		public static float deltaTime, time;
		public static float timeScale = 1;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory only, unlike Unity, which writes preferences to disk.
		/// </summary>
		internal static Dictionary<string, string> saved = new Dictionary<string, string>();
		public static string GetString(string key) { return saved.TryGetValue(key, out string v) ? v : ""; }
		public static void SetString(string key, string value) { saved[key] = value; }
		public static int GetInt(string key) { return int.TryParse(GetString(key), out int v) ? v : 0; }
		public static void SetInt(string key, int value) { saved[key] = value.ToString(); }
		public static void DeleteAll() { saved.Clear(); }
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static int loadedLevel;
		public static void LoadLevel(string name) { Engine.pending = name; }
		public static void LoadLevel(int index) { Engine.pending = Engine.names[index]; }
	}

	// the host's part: scenes in build order, frames, and what GUI drew in the last frame
	public static class Engine
	{
		public const float step = 0.05f;
		public static List<string> drawn = new List<string>();
		internal static List<string> names = new List<string>();
		internal static string pending;
		static List<Action> builds = new List<Action>();
		static List<(IEnumerator routine, float until)> routines = new List<(IEnumerator, float)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static GameObject pressed;
		static bool wasHeld;

		public static List<GameObject> Objects { get { return GameObject.scene; } }
		public static void AddScene(string name, Action build) { names.Add(name); builds.Add(build); }

		// drops the scene's objects and builds the named scene
		public static void Load(string name)
		{
			GameObject.scene = new List<GameObject>();
			routines.Clear();
			touching.Clear();
			pressed = null;
			pending = null;
			Application.loadedLevelName = name;
			Application.loadedLevel = names.IndexOf(name);
			builds[Application.loadedLevel]();
		}

		public static void Frame()
		{
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.mouseDown = Input.mouseHeld && !wasHeld;
			bool mouseUp = wasHeld && !Input.mouseHeld;
			wasHeld = Input.mouseHeld;
			drawn.Clear();
			// the behaviours of this frame: one added during it starts in the next
			List<MonoBehaviour> all = Behaviours();
			foreach (MonoBehaviour b in all)
				if (!b.awoken && b.gameObject.activeInHierarchy)
				{
					b.awoken = true;
					Call(b, "Awake");
				}
			foreach (MonoBehaviour b in all)
				if (!b.started && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Call(b, "Start");
				}
			// FixedUpdate runs once per frame at the frame's deltaTime; Unity runs it on a fixed
			// timestep, possibly several times or not at all in a frame.
			CallAll(all, "FixedUpdate");
			Contacts();
			RaycastHit hit;
			if (Input.mouseDown && Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, float.MaxValue))
				Send(pressed = hit.collider.gameObject, "OnMouseDown");
			if (mouseUp && pressed != null)
				Send(pressed, "OnMouseUp");
			CallAll(all, "Update");
			// Coroutines run on after their object is deactivated and end only on Load; Unity
			// stops an object's coroutines when it is deactivated.
			foreach (var r in routines.ToArray())
				if (Time.time >= r.until && routines.Remove(r))
					Resume(r.routine);
			CallAll(all, "OnGUI");
			if (pending != null)
				Load(pending);
		}

		// runs a coroutine to its next yield; a WaitForSeconds resumes it once Time.time has passed it
		internal static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		// OnTriggerEnter when two colliders start to overlap and one is a trigger, OnCollisionExit
		// when two solid ones stop overlapping; both objects are told
		static void Contacts()
		{
			List<Collider> all = new List<Collider>();
			foreach (GameObject g in GameObject.scene)
				if (g.collider != null && g.collider.enabled && g.activeInHierarchy)
					all.Add(g.collider);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if (all[i].Overlaps(all[j]))
						now.Add((all[i], all[j]));
			foreach (var (a, b) in now)
				if (!touching.Contains((a, b)) && (a.isTrigger || b.isTrigger))
				{
					Send(a.gameObject, "OnTriggerEnter", b);
					Send(b.gameObject, "OnTriggerEnter", a);
				}
			foreach (var (a, b) in touching)
				if (!now.Contains((a, b)) && !a.isTrigger && !b.isTrigger)
				{
					Send(a.gameObject, "OnCollisionExit", new Collision { gameObject = b.gameObject });
					Send(b.gameObject, "OnCollisionExit", new Collision { gameObject = a.gameObject });
				}
			touching = now;
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in GameObject.scene.ToArray())
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour)
						list.Add((MonoBehaviour)c);
			return list;
		}

		static void CallAll(List<MonoBehaviour> all, string method)
		{
			foreach (MonoBehaviour b in all)
				if (b.started && b.gameObject.activeInHierarchy)
					Call(b, method);
		}

		static void Send(GameObject g, string method, params object[] args)
		{
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour && g.activeInHierarchy)
					Call((MonoBehaviour)c, method, args);
		}

		// as Unity, a script's exception is logged and the frame goes on
		static void Call(MonoBehaviour b, string method, params object[] args)
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				m?.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
		}
	}
}
