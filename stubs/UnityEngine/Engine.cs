// Stand-in for Unity's engine API (not Unity): the player loop that Unity runs. The host (example/)
// sets the scene table, loads the first scene and calls Frame once a frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation
		{
			public MonoBehaviour m_target;
			public string m_method;
			public float m_due;
			public float m_repeat;
		}

		internal static List<GameObject> m_objects = new List<GameObject>();
		internal static List<Invocation> m_invokes = new List<Invocation>();
		internal static List<KeyValuePair<Object, float>> m_pendingDestroys = new List<KeyValuePair<Object, float>>();
		internal static string m_pendingLevel;
		internal static bool m_building;
		static readonly Dictionary<Component, int> m_guiDepth = new Dictionary<Component, int>();

		/// <summary>Builds the objects of a scene by its name (the host's scene table).</summary>
		public static Action<string> SceneBuilder;
		/// <summary>Seconds of unscaled time that one frame lasts.</summary>
		public static float FrameStep = 1f / 30f;
		/// <summary>The objects of the scene, in creation order.</summary>
		public static IEnumerable<GameObject> Objects { get { return m_objects.ToArray(); } }
		/// <summary>What the OnGUI pass of the last frame drew.</summary>
		public static List<GUI.Drawn> Drawn = new List<GUI.Drawn>();

		/// <summary>Forgets every object, input, clock and saved value, for a new run in the same process.</summary>
		public static void Reset(string prefsPath, int seed)
		{
			m_objects.Clear();
			m_invokes.Clear();
			m_pendingDestroys.Clear();
			m_pendingLevel = null;
			m_guiDepth.Clear();
			Drawn = new List<GUI.Drawn>();
			Time.Reset();
			Input.Reset();
			Application.Reset();
			Resources.Reset();
			PlayerPrefs.Reset(prefsPath);
			Random.m_random = new System.Random(seed);
			GUI.Reset();
		}

		/// <summary>A prefab: an object that the host keeps as an asset, with no Awake and not found by Find.</summary>
		public static GameObject NewPrefab(string name)
		{
			return new GameObject(name, true);
		}

		/// <summary>Loads a scene at once: destroys what is not kept, builds the new objects, calls Awake.</summary>
		public static void LoadScene(string name)
		{
			foreach (GameObject go in m_objects.ToArray())
				if (!go.m_keepOnLoad) DestroyNow(go);
			m_pendingDestroys.Clear();
			Application.loadedLevelName = name;
			int first = m_objects.Count;
			m_building = true;
			try { SceneBuilder?.Invoke(name); }
			finally { m_building = false; }
			foreach (GameObject go in m_objects.Skip(first).ToArray())
				if (go.m_active && !go.m_destroyed)
					foreach (Component c in go.m_components.ToArray())
						Awake(c);
		}

		/// <summary>Runs one frame: clock, Update, OnGUI, invokes and destroys, then a pending scene load.</summary>
		public static void Frame()
		{
			Time.Advance(FrameStep);
			Input.BeginFrame();

			foreach (MonoBehaviour mb in LiveBehaviours())
			{
				if (!IsLive(mb)) continue;
				StartIfNeeded(mb);
				if (IsLive(mb)) Call(mb, "Update");
			}

			Drawn = new List<GUI.Drawn>();
			GUI.BeginPass();
			// OnGUI runs once a frame here, ordered by the GUI.depth each behaviour left in the
			// previous frame; Unity calls it several times a frame, once per GUI event.
			foreach (MonoBehaviour mb in LiveBehaviours().OrderBy(m => m_guiDepth.TryGetValue(m, out int d) ? d : 0))
			{
				if (!IsLive(mb) || Method(mb.GetType(), "OnGUI") == null) continue;
				StartIfNeeded(mb);
				if (!IsLive(mb)) continue;
				GUI.matrix = Matrix4x4.identity;
				GUI.color = Color.white;
				GUI.depth = 0;
				Call(mb, "OnGUI");
				m_guiDepth[mb] = GUI.depth;
			}

			foreach (Invocation inv in m_invokes.ToArray())
			{
				if (!m_invokes.Contains(inv) || inv.m_due > Time.time) continue;
				if (inv.m_target.m_destroyed) { m_invokes.Remove(inv); continue; }
				if (inv.m_repeat > 0f) inv.m_due += inv.m_repeat; else m_invokes.Remove(inv);
				Call(inv.m_target, inv.m_method);
			}
			foreach (var kv in m_pendingDestroys.ToArray())
			{
				if (kv.Value > Time.time) continue;
				m_pendingDestroys.Remove(kv);
				DestroyNow(kv.Key);
			}

			Input.EndFrame();
			if (m_pendingLevel != null)
			{
				string level = m_pendingLevel;
				m_pendingLevel = null;
				LoadScene(level);
			}
		}

		static List<MonoBehaviour> LiveBehaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in m_objects.ToArray())
				foreach (Component c in go.m_components)
					if (c is MonoBehaviour mb && IsLive(mb)) list.Add(mb);
			return list;
		}

		static bool IsLive(MonoBehaviour mb)
		{
			return mb.enabled && !mb.m_destroyed && mb.gameObject.m_active && !mb.gameObject.m_destroyed;
		}

		static void StartIfNeeded(MonoBehaviour mb)
		{
			if (mb.m_started) return;
			mb.m_started = true;
			Call(mb, "Start");
		}

		internal static void DestroyNow(Object o)
		{
			if (o.m_destroyed) return;
			if (o is GameObject go)
			{
				go.m_destroyed = true;
				foreach (Component c in go.m_components) c.m_destroyed = true;
				m_objects.Remove(go);
			}
			else if (o is Component c)
			{
				c.m_destroyed = true;
				c.gameObject.m_components.Remove(c);
			}
			else o.m_destroyed = true;
		}

		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> m_methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

		static MethodInfo Method(Type t, string name)
		{
			var key = new KeyValuePair<Type, string>(t, name);
			if (!m_methods.TryGetValue(key, out MethodInfo m))
			{
				for (Type x = t; x != null && m == null; x = x.BaseType)
					m = x.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				m_methods[key] = m;
			}
			return m;
		}

		internal static void Awake(Component c)
		{
			if (c.m_awoken || m_building || c.gameObject.m_prefab) return;
			c.m_awoken = true;
			Call(c, "Awake");
		}

		/// <summary>Calls a message method, private or public, as Unity does; an exception is logged and the game goes on.</summary>
		internal static void Call(Component c, string name)
		{
			MethodInfo m = Method(c.GetType(), name);
			if (m == null) return;
			try
			{
				m.Invoke(c, null);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine("Exception in " + c.GetType().Name + "." + name + ": " + e.InnerException);
			}
		}
	}

	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float timeScale = 1f;

		internal static void Reset() { time = 0f; deltaTime = 0f; realtimeSinceStartup = 0f; timeScale = 1f; }
		/// <summary>
		/// The clock moves by a fixed FrameStep each frame, whatever the wall clock does, and
		/// realtimeSinceStartup does too; in Unity both follow real time.
		/// </summary>
		internal static void Advance(float step)
		{
			realtimeSinceStartup += step;
			deltaTime = step * timeScale;
			time += deltaTime;
		}
	}

	public enum TouchPhase { Began }

	public struct Touch
	{
		public TouchPhase phase;
	}

	public static class Input
	{
		static bool m_held, m_prevHeld;
		static readonly HashSet<string> m_keys = new HashSet<string>();
		static readonly HashSet<string> m_frameKeys = new HashSet<string>();

		/// <summary>Set by the host: the mouse position in pixels, origin bottom-left.</summary>
		public static Vector3 mousePosition;
		/// <summary>
		/// There are never any touches here, and platform below is always LinuxPlayer, unlike Unity
		/// on a touch device.
		/// </summary>
		public static int touchCount { get { return 0; } }
		public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }

		/// <summary>Set by the host: whether the left button is held in the next frame.</summary>
		public static void SetMouseButton(bool held) { m_held = held; }
		/// <summary>Set by the host: a key pressed in the next frame.</summary>
		public static void PressKey(string key) { m_keys.Add(key); }

		/// <summary>
		/// Only button 0 is simulated; other buttons always read false, whereas Unity reports them.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && m_held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && m_held && !m_prevHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !m_held && m_prevHeld; }
		public static bool GetKeyDown(string name) { return m_frameKeys.Contains(name); }
		public static bool anyKeyDown { get { return m_frameKeys.Count > 0 || GetMouseButtonDown(0); } }

		internal static void Reset() { m_held = false; m_prevHeld = false; m_keys.Clear(); m_frameKeys.Clear(); mousePosition = Vector3.zero; }
		internal static void BeginFrame()
		{
			m_frameKeys.Clear();
			m_frameKeys.UnionWith(m_keys);
			m_keys.Clear();
		}
		internal static void EndFrame() { m_prevHeld = m_held; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 x 480, where Unity reports the real resolution; with these values a GUI
		/// matrix built for 800x480 scales by 1.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public enum RuntimePlatform { IPhonePlayer, Android, LinuxPlayer }

	public static class Application
	{
		public static bool isPlaying { get { return true; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static string loadedLevelName { get; internal set; }
		/// <summary>Set once the game has called Quit; the host ends.</summary>
		public static bool QuitRequested { get; private set; }

		public static void LoadLevel(string name) { Engine.m_pendingLevel = name; }
		/// <summary>
		/// Does the same as LoadLevel and returns nothing, whereas Unity's LoadLevelAsync returns
		/// an AsyncOperation.
		/// </summary>
		public static void LoadLevelAsync(string name) { Engine.m_pendingLevel = name; }
		public static void Quit() { QuitRequested = true; }
		internal static void Reset() { loadedLevelName = null; QuitRequested = false; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public static class PlayerPrefs
	{
		static string m_path = "PlayerPrefs.txt";
		static Dictionary<string, string> m_values;

		/// <summary>Points the store at another file; it is read at the next use.</summary>
		internal static void Reset(string path)
		{
			m_path = path ?? "PlayerPrefs.txt";
			m_values = null;
		}

		static Dictionary<string, string> Values()
		{
			if (m_values == null)
			{
				m_values = new Dictionary<string, string>();
				if (System.IO.File.Exists(m_path))
					foreach (string line in System.IO.File.ReadAllLines(m_path))
					{
						int i = line.IndexOf('=');
						if (i > 0) m_values[line.Substring(0, i)] = line.Substring(i + 1);
					}
			}
			return m_values;
		}

		static void Set(string key, string value)
		{
			Values()[key] = value;
			// Every Set rewrites the whole file at once; Unity writes PlayerPrefs to disk on Save
			// or when the application quits.
			System.IO.File.WriteAllLines(m_path, m_values.Select(kv => kv.Key + "=" + kv.Value));
		}

		public static bool HasKey(string key) { return Values().ContainsKey(key); }
		public static int GetInt(string key) { string v; return Values().TryGetValue(key, out v) && int.TryParse(v, out int i) ? i : 0; }
		public static string GetString(string key) { string v; return Values().TryGetValue(key, out v) ? v : ""; }
		public static int GetInt(string key, int defaultValue) { return HasKey(key) ? GetInt(key) : defaultValue; }
		public static string GetString(string key, string defaultValue) { return HasKey(key) ? GetString(key) : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static void SetString(string key, string value) { Set(key, value); }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> m_registered = new Dictionary<string, Object>();
		static readonly Dictionary<string, Object> m_placeholders = new Dictionary<string, Object>();

		/// <summary>Registers the asset that Load gives for a path (the host's prefabs).</summary>
		public static void Register(string path, Object asset) { m_registered[path] = asset; }
		internal static void Reset() { m_registered.Clear(); m_placeholders.Clear(); }

		public static Object Load(string path)
		{
			Type t = path.Contains("Sounds/") ? typeof(AudioClip)
				: path.Contains("Fonts/") ? typeof(Font)
				: path.Contains("Materials/") ? typeof(Material)
				: typeof(Texture2D);
			return Load(path, t);
		}

		public static Object Load(string path, Type type)
		{
			Object o;
			if (m_registered.TryGetValue(path, out o)) return o;
			string key = type.Name + ":" + path;
			if (!m_placeholders.TryGetValue(key, out o))
			{
				// An unregistered path gives a blank placeholder (a 100 x 50 texture for
				// Texture2D), where Unity returns null for a missing resource.
				o = type == typeof(Texture2D) ? new Texture2D(100, 50) : (Object)Activator.CreateInstance(type);
				o.name = path;
				m_placeholders[key] = o;
			}
			return o;
		}
	}

	public struct LayerMask
	{
		int m_mask;
		public static implicit operator LayerMask(int mask) { return new LayerMask { m_mask = mask }; }
		/// <summary>
		/// Always -1, which Unity gives only for a layer name that is not defined.
		/// </summary>
		public static int NameToLayer(string name) { return -1; }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}

	public enum iPhoneGeneration { Unknown, iPad1Gen }

	public static class iPhoneSettings
	{
		public static bool screenCanDarken;
		public static iPhoneGeneration generation { get { return iPhoneGeneration.Unknown; } }
	}

	public static class iPhoneKeyboard
	{
		public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeRight, autorotateToLandscapeLeft;
	}

	public static class iPhoneUtils
	{
		public static void Vibrate() { }
	}
}
