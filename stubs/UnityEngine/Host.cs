// Stand-in of the Unity 4 engine's frame loop (not the engine). Host is the host-side class, not
// Unity API: the host registers scenes by name, feeds input and a click, runs frames and reads
// what the last OnGUI drew.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public class Drawing
		{
			public string kind, text;
			public Rect rect;
			public override string ToString() { return kind.PadRight(8) + rect + " " + text.Replace("\n", " | "); }
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float until;
			public int frame;
		}

		public static List<GameObject> Objects = new List<GameObject>();
		public static List<Drawing> Drawn = new List<Drawing>();
		/// <summary>A click at this GUI point (from the top-left) is offered to the next frame's buttons.</summary>
		public static Vector2? Click;
		internal static List<Object> destroyQueue = new List<Object>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static List<Routine> routines = new List<Routine>();
		static List<Drawing> drawing = new List<Drawing>();
		static string pendingLevel;
		static bool inFrame, building;

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		/// <summary>Destroys the current objects, builds the scene, then calls every Awake before any Start.</summary>
		public static void LoadLevel(string name)
		{
			if (!scenes.ContainsKey(name))
			{
				Console.WriteLine("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			if (inFrame)
			{
				pendingLevel = name;
				return;
			}
			foreach (GameObject go in Objects.ToArray()) Remove(go);
			routines.Clear();
			destroyQueue.Clear();
			Drawn.Clear();
			building = true;
			try { scenes[name](); }
			finally { building = false; }
			foreach (GameObject go in Objects.ToArray())
				if (go.activeInHierarchy) Activated(go);
		}

		internal static void Awake(MonoBehaviour b)
		{
			if (building || b.awoken) return;
			b.awoken = true;
			Send(b, "Awake");
		}

		internal static void Activated(GameObject go)
		{
			if (building || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour) Awake((MonoBehaviour)c);
			foreach (Transform child in go.transform.children.ToArray())
				Activated(child.gameObject);
		}

		static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in Objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			return list;
		}

		static void Phase(string message, params object[] args)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && Live(b)) Send(b, message, args);
		}

		/// <summary>One frame: Start, FixedUpdate, physics, Update, coroutines, OnGUI, end-of-frame coroutines and destroys.</summary>
		public static void Frame()
		{
			inFrame = true;
			// Each frame advances a fixed 0.02 seconds times timeScale, unlike Unity, where
			// deltaTime is the measured frame time.
			Time.deltaTime = Time.smoothDeltaTime = 0.02f * Time.timeScale;
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && Live(b))
				{
					b.started = true;
					Send(b, "Start");
				}
			Phase("FixedUpdate");
			Physics.Step(Time.deltaTime);
			Phase("Update");
			RunRoutines(false);
			drawing = new List<Drawing>();
			// OnGUI is called once per frame here, unlike Unity, which calls it for each GUI
			// event, at least for layout and repaint.
			Phase("OnGUI");
			Drawn = drawing;
			RunRoutines(true);
			Time.time += Time.deltaTime;
			Time.frameCount++;
			foreach (Object o in destroyQueue.ToArray()) Remove(o);
			destroyQueue.Clear();
			Click = null;
			inFrame = false;
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadLevel(level);
			}
		}

		static void Remove(Object o)
		{
			if (o.destroyed) return;
			o.destroyed = true;
			if (o is Component)
			{
				((Component)o).gameObject.components.Remove((Component)o);
				return;
			}
			GameObject go = (GameObject)o;
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			Objects.Remove(go);
		}

		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		static void Send(MonoBehaviour b, string message, params object[] args)
		{
			string key = b.GetType().FullName + "." + message;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (candidate.Name == message && candidate.GetParameters().Length == args.Length) m = candidate;
				methods[key] = m;
			}
			if (m == null) return;
			try { m.Invoke(b, args.Length == 0 ? null : args); }
			catch (TargetInvocationException e) { LogException(e.InnerException); }
		}

		static void LogException(Exception e)
		{
			string at = e.StackTrace == null ? string.Empty : e.StackTrace.Split('\n')[0].Trim();
			Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n  " + at);
		}

		internal static void SendCollision(GameObject go, Collision collision)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && ((MonoBehaviour)c).started && Live((MonoBehaviour)c)) Send((MonoBehaviour)c, "OnCollisionEnter", collision);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			if (Step(r)) routines.Add(r);
		}

		static bool Step(Routine r)
		{
			try
			{
				if (!r.body.MoveNext()) return false;
			}
			catch (Exception e)
			{
				LogException(e);
				return false;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.until = wait == null ? 0 : Time.time + wait.seconds;
			r.frame = Time.frameCount;
			return true;
		}

		static void RunRoutines(bool endOfFrame)
		{
			foreach (Routine r in routines.ToArray())
			{
				if (r.owner.destroyed)
				{
					routines.Remove(r);
					continue;
				}
				if ((r.body.Current is WaitForEndOfFrame) != endOfFrame || Time.time < r.until || (!endOfFrame && r.frame == Time.frameCount)) continue;
				if (!Step(r)) routines.Remove(r);
			}
		}

		internal static bool Button(Rect rect, string caption)
		{
			Record("button", rect, caption);
			if (Click == null || !rect.Contains(Click.Value)) return false;
			Click = null;
			return true;
		}

		internal static void Record(string kind, Rect rect, string text)
		{
			drawing.Add(new Drawing { kind = kind, rect = rect, text = text ?? string.Empty });
		}
	}

	public static class Time
	{
		public static float deltaTime = 0.02f, smoothDeltaTime = 0.02f, time, timeScale = 1;
		public static int frameCount;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1100 by 720 screen, unlike Unity, where these give the real window size.
		/// </summary>
		public static int width = 1100, height = 720;
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Host.LoadLevel(name); }
		/// <summary>
		/// Prints the address where Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
		public static string persistentDataPath
		{
			get
			{
				// A PlayerData folder under the working directory, created on each read, unlike
				// Unity's per-platform application folder.
				string path = System.IO.Path.GetFullPath("PlayerData");
				System.IO.Directory.CreateDirectory(path);
				return path;
			}
		}
	}

	public static class QualitySettings
	{
		public static string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
	}

	/// <summary>The engine's web request: the stats server is not ours, so it prints the address and sends nothing.</summary>
	public class WWW
	{
		public WWW(string url) { Console.WriteLine("WWW request (not sent): " + url); }
		public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame
	{
	}

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	/// <summary>Records what is drawn for the host; a button returns true for the frame's click inside it.</summary>
	public static class GUI
	{
		public static GUISkin skin;
		public static int depth;
		public static bool Button(Rect position, string text) { return Host.Button(position, text); }
		public static bool Button(Rect position, Texture image) { return Host.Button(position, image ? image.name : string.Empty); }
		public static void Label(Rect position, string text) { Host.Record("label", position, text); }
		public static void DrawTexture(Rect position, Texture image) { Host.Record("texture", position, image ? image.name : string.Empty); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image); }
		/// <summary>
		/// Returns the given value unchanged, so no input moves a slider, unlike Unity, which
		/// returns the dragged value.
		/// </summary>
		public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue) { return value; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public float deltaTime;
		public TouchPhase phase;
	}

	/// <summary>Set by the host each frame; positions count from the bottom-left of the screen.</summary>
	public static class Input
	{
		/// <summary>
		/// A settable field for the host, where Unity's Input.touches is read-only.
		/// </summary>
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static bool[] mouseButtons = new bool[3], mouseButtonsDown = new bool[3];
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButton(int button) { return mouseButtons[button]; }
		public static bool GetMouseButtonDown(int button) { return mouseButtonsDown[button]; }
		/// <summary>
		/// An unknown axis reads 0 here; Unity throws an ArgumentException for an axis that is not
		/// set up.
		/// </summary>
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0; }
	}

	/// <summary>Int, float and string values saved to a file under persistentDataPath, read at first use.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static string File { get { return System.IO.Path.Combine(Application.persistentDataPath, "prefs.txt"); } }

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (System.IO.File.Exists(File))
					foreach (string line in System.IO.File.ReadAllLines(File))
					{
						string[] p = line.Split('\t');
						values[p[1]] = p[0] == "i" ? int.Parse(p[2]) : p[0] == "f" ? (object)float.Parse(p[2], System.Globalization.CultureInfo.InvariantCulture) : p[2];
					}
				return values;
			}
		}

		static void Set(string key, object value)
		{
			Values[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in values)
				lines.Add((kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + kv.Key + "\t" + Convert.ToString(kv.Value, System.Globalization.CultureInfo.InvariantCulture));
			// The whole file is rewritten on every Set, where Unity writes to disk on Save or on
			// quit.
			System.IO.File.WriteAllLines(File, lines);
		}

		static T Get<T>(string key, T defaultValue) { object v; return Values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue; }

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, string.Empty); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }

		public static void DeleteAll()
		{
			values = new Dictionary<string, object>();
			System.IO.File.Delete(File);
		}
	}

	/// <summary>Integrates rigidbodies once a frame, raycasts against sphere colliders, and sends OnCollisionEnter when a rigidbody's collider starts to overlap another.</summary>
	public static class Physics
	{
		static HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();

		static List<SphereCollider> Colliders()
		{
			List<SphereCollider> list = new List<SphereCollider>();
			foreach (GameObject go in Host.Objects)
			{
				SphereCollider c = go.activeInHierarchy ? go.GetComponent<SphereCollider>() : null;
				if (c != null) list.Add(c);
			}
			return list;
		}

		internal static void Step(float dt)
		{
			List<SphereCollider> colliders = Colliders();
			foreach (GameObject go in Host.Objects.ToArray())
			{
				Rigidbody rb = go.activeInHierarchy ? go.rigidbody : null;
				if (rb == null) continue;
				rb.velocity = (rb.velocity + rb.force * (dt / rb.mass)) * Math.Max(0, 1 - rb.drag * dt);
				rb.angularVelocity = (rb.angularVelocity + rb.torque * dt / rb.mass) * Math.Max(0, 1 - rb.angularDrag * dt);
				rb.force = Vector3.zero;
				rb.torque = 0;
				go.transform.position = go.transform.position + rb.velocity * dt;
				// Spin is one value about the world up axis here, unlike Unity's Vector3
				// angularVelocity.
				go.transform.rotation = Quaternion.AngleAxis(rb.angularVelocity * dt * Mathf.Rad2Deg, Vector3.up) * go.transform.rotation;
				SphereCollider own = go.GetComponent<SphereCollider>();
				if (own == null) continue;
				foreach (SphereCollider other in colliders)
				{
					if (other == own) continue;
					bool overlap = Vector3.Distance(own.transform.position, other.transform.position) < own.worldRadius + other.worldRadius;
					// Only the moving rigidbody's object gets OnCollisionEnter and the spheres are
					// not pushed apart; Unity sends it to both objects and resolves the contact.
					if (overlap && touching.Add((own, other))) Host.SendCollision(go, new Collision { gameObject = other.gameObject });
					if (!overlap) touching.Remove((own, other));
				}
			}
		}

		/// <summary>The nearest collider hit within the distance, skipping one that holds the ray's origin.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			Vector3 d = direction.normalized;
			float best = maxDistance;
			foreach (SphereCollider c in Colliders())
			{
				Vector3 oc = origin - c.transform.position;
				float r = c.worldRadius, b = Vector3.Dot(oc, d), cc = oc.sqrMagnitude - r * r;
				if (cc <= 0 || b * b - cc < 0) continue;
				float t = -b - (float)Math.Sqrt(b * b - cc);
				if (t < 0 || t > best) continue;
				best = t;
				hitInfo = new RaycastHit { point = origin + d * t, distance = t, collider = c };
			}
			return hitInfo.collider != null;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance); }
	}
}
