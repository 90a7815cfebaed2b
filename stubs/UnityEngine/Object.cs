// Stand-in for Unity's engine API (not Unity): objects, components and the scene they live in.
// The frame loop that drives them is in Engine.cs.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool m_destroyed;
		public string name { get; set; }

		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_destroyed; }

		public static void Destroy(Object o) { Destroy(o, 0f); }
		public static void Destroy(Object o, float t)
		{
			if (IsNull(o)) return;
			Engine.m_pendingDestroys.Add(new KeyValuePair<Object, float>(o, Time.time + t));
		}
		public static void DestroyImmediate(Object o)
		{
			if (IsNull(o)) return;
			Engine.DestroyNow(o);
		}
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? (o as Component)?.gameObject;
			if (go != null) go.m_keepOnLoad = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject go = new GameObject(src.name + "(Clone)");
			go.tag = src.tag;
			go.m_active = src.m_active;
			go.transform.position = position;
			go.transform.rotation = rotation;
			go.transform.localScale = src.transform.localScale;
			go.renderer.material.CopyFrom(src.renderer.material);
			foreach (Component c in src.m_components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				// Only public instance fields are copied, and their references are shared, so a
				// list or array field of the clone is the original's own; Unity also copies
				// serialized private fields and gives the clone its own arrays and lists.
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					f.SetValue(n, f.GetValue(c));
				go.Attach(n);
			}
			if (go.m_active)
				foreach (Component c in go.m_components.ToArray())
					Engine.Awake(c);
			return original is Component ? go.GetComponent(original.GetType().Name) : go;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_active = true;
		internal bool m_keepOnLoad;
		internal bool m_prefab;
		Renderer m_renderer;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }
		internal GameObject(string name, bool prefab)
		{
			this.name = name;
			m_prefab = prefab;
			transform = new Transform();
			Attach(transform);
			if (!prefab) Engine.m_objects.Add(this);
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			m_components.Add(c);
		}

		public bool active
		{
			get { return m_active; }
			// Setting this only flips the flag and no component is woken or notified, unlike
			// Unity, where activating runs Awake and OnEnable and deactivating runs OnDisable.
			set { m_active = value; }
		}

		public Renderer renderer
		{
			get
			{
				if (m_renderer == null) { m_renderer = new Renderer(); m_renderer.gameObject = this; }
				return m_renderer;
			}
		}
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			if (m_active) Engine.Awake(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in m_components)
				if (c is T t && !c.m_destroyed) return t;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in m_components)
				if (c.GetType().Name == type && !c.m_destroyed) return c;
			return null;
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.m_objects)
				if (go.m_active && !go.m_destroyed && go.name == name) return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in Engine.m_objects)
				if (go.m_active && !go.m_destroyed && go.tag == tag) list.Add(go);
			return list.ToArray();
		}
	}

	public class Component : Object
	{
		internal bool m_awoken;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public void SendMessage(string methodName)
		{
			foreach (Component c in gameObject.m_components.ToArray())
				Engine.Call(c, methodName);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_started;

		public void Invoke(string methodName, float time)
		{
			Engine.m_invokes.Add(new Engine.Invocation { m_target = this, m_method = methodName, m_due = Time.time + time, m_repeat = -1f });
		}
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.m_invokes.Add(new Engine.Invocation { m_target = this, m_method = methodName, m_due = Time.time + time, m_repeat = repeatRate });
		}
		public void CancelInvoke(string methodName)
		{
			Engine.m_invokes.RemoveAll(i => i.m_target == this && i.m_method == methodName);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Matrix4x4 localToWorldMatrix { get { return Matrix4x4.TRS(position, rotation, localScale); } }
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 20f;

		public static Camera main
		{
			get
			{
				// The camera's enabled flag is not checked, while Unity's Camera.main only returns
				// an enabled camera.
				foreach (GameObject go in Engine.m_objects)
					if (go.m_active && !go.m_destroyed && go.tag == "MainCamera" && go.GetComponent<Camera>() != null)
						return go.GetComponent<Camera>();
				return null;
			}
		}

		/// <summary>
		/// Acts as a straight-down orthographic camera, mapping screen x to world x and screen y to
		/// world z and ignoring rotation; Unity uses the camera's real projection and transform.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = 2f * orthographicSize / Screen.height;
			Vector3 cam = transform.position;
			return new Vector3(cam.x + (p.x - Screen.width / 2f) * unit, cam.y - p.z, cam.z + (p.y - Screen.height / 2f) * unit);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			float unit = 2f * orthographicSize / Screen.height;
			Vector3 cam = transform.position;
			return new Vector3((p.x - cam.x) / unit + Screen.width / 2f, (p.z - cam.z) / unit + Screen.height / 2f, cam.y - p.y);
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake = true;
		public float volume = 1f;
		/// <summary>
		/// Always false, and Play only counts calls, so no sound ever plays; in Unity, Play starts
		/// the clip and isPlaying is true until it ends.
		/// </summary>
		public bool isPlaying { get { return false; } }
		/// <summary>What the stand-in records: the number of Play and Stop calls.</summary>
		public int m_playCount, m_stopCount;
		public void Play() { m_playCount++; }
		public void Stop() { m_stopCount++; }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public int vertexCount { get { return vertices.Length; } }
		public void RecalculateNormals() { }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> m_colors = new Dictionary<string, Color>();
		readonly Dictionary<string, Texture> m_textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, Vector2> m_scales = new Dictionary<string, Vector2>();

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Color GetColor(string name) { Color c; return m_colors.TryGetValue(name, out c) ? c : Color.white; }
		public void SetColor(string name, Color c) { m_colors[name] = c; }
		public void SetTexture(string name, Texture t) { m_textures[name] = t; }
		public Texture GetTexture(string name) { Texture t; return m_textures.TryGetValue(name, out t) ? t : null; }
		public void SetTextureScale(string name, Vector2 s) { m_scales[name] = s; }

		internal void CopyFrom(Material m)
		{
			foreach (var kv in m.m_colors) m_colors[kv.Key] = kv.Value;
			foreach (var kv in m.m_textures) m_textures[kv.Key] = kv.Value;
			foreach (var kv in m.m_scales) m_scales[kv.Key] = kv.Value;
		}
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public void SetPixel(int x, int y, Color color) { }
		public void Apply() { }
	}

	public class AudioClip : Object { }
	public class Font : Object { }

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public class HideInInspector : Attribute { }
}
