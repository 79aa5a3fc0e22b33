// Stand-in for the Unity engine's services (time, input, application, logging, PlayerPrefs,
// Resources, camera) and its plain components (renderers, animator, audio, particles), written
// from how the game's scripts use them; Unity itself cannot be had here.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static int frameCount { get; internal set; }
		public static float time { get { return frameCount * Engine.FrameTime; } }
		public static float deltaTime { get { return Engine.FrameTime; } }
		/// <summary>
		/// Here fixedDeltaTime equals deltaTime, whereas in Unity the fixed step is a setting
		/// separate from the frame time.
		/// </summary>
		public static float fixedDeltaTime { get { return Engine.FrameTime; } }
	}

	// Fed by the example: the pointer, its button and keys count for the frame they happen in.
	public static class Input
	{
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static bool buttonDown, buttonUp, button;

		public static Vector3 mousePosition { get; set; }

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		/// <summary>
		/// Only button 0 is tracked, so other buttons always read false, unlike Unity.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && buttonDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && buttonUp; }

		public static float GetAxis(string axisName)
		{
			float v;
			return axes.TryGetValue(axisName, out v) ? v : 0f;
		}

		public static void PressKey(KeyCode key) { keysDown.Add(key); }

		public static void SetMouseButton(bool pressed)
		{
			buttonDown = pressed && !button;
			buttonUp = !pressed && button;
			button = pressed;
		}

		internal static void EndFrame()
		{
			keysDown.Clear();
			buttonDown = buttonUp = false;
		}

		internal static void Clear()
		{
			EndFrame();
			axes.Clear();
			button = false;
			mousePosition = Vector3.zero;
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		public static void LoadLevel(int index) { Engine.RequestLoad(index); }
		public static void OpenURL(string url) { Engine.Log("OpenURL " + url); }

		public static void Quit()
		{
			Engine.Log("Application.Quit");
			Engine.QuitRequested = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Log("Error: " + message); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory and are lost when the process ends, whereas Unity saves them
		/// to disk.
		/// </summary>
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static void SetInt(string key, int value) { values[key] = value; }
		public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static string GetString(string key) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void DeleteAll() { values.Clear(); }
	}

	public class Sprite : Object { }

	// Loads from the Resources folder beside the build: a file found there by path (any ending)
	// gives a Sprite named after it.
	public static class Resources
	{
		static readonly Dictionary<string, Sprite> loaded = new Dictionary<string, Sprite>();

		public static Object Load(string path, Type systemTypeInstance)
		{
			// Only Sprite types load here and any other type gives null, whereas Unity loads any
			// asset type.
			return typeof(Sprite).IsAssignableFrom(systemTypeInstance) ? LoadSprite(path) : null;
		}

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		static Sprite LoadSprite(string path)
		{
			if (string.IsNullOrEmpty(path))
				return null;
			Sprite s;
			if (loaded.TryGetValue(path, out s))
				return s;
			string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir) || Directory.GetFiles(dir, Path.GetFileName(full) + ".*").Length == 0)
				return null;
			s = new Sprite { name = Path.GetFileName(full) };
			loaded[path] = s;
			return s;
		}
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	// Orthographic: screen pixels, viewport 0..1 and world units map onto each other linearly.
	public class Camera : Behaviour
	{
		public float orthographicSize = 360f;
		public bool orthographic = true;

		public static Camera main
		{
			get {
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera")) {
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		float halfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		/// <summary>
		/// The mapping is always orthographic because the orthographic flag is never read, unlike
		/// Unity, which projects in perspective when that flag is false.
		/// </summary>
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / (2 * halfWidth) + 0.5f, (p.y - c.y) / (2 * orthographicSize) + 0.5f, p.z - c.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (v.x - 0.5f) * 2 * halfWidth, c.y + (v.y - 0.5f) * 2 * orthographicSize, c.z + v.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z));
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}
	}

	public class Material
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Behaviour
	{
		Material _material;
		public int sortingOrder;
		public string sortingLayerName = "Default";
		public Material material { get { return _material ?? (_material = new Material()); } set { _material = value; } }
		internal override void ResetClone() { _material = null; }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			// isPlaying stays true until Stop is called, whereas Unity clears it when the clip
			// ends.
			isPlaying = true;
			Engine.Log("Play " + name);
		}

		public void Stop()
		{
			isPlaying = false;
			Engine.Log("Stop " + name);
		}
	}

	public class ParticleSystem : Component { }
}
