// Stand-in for the Unity engine's player loop: simulated time in fixed 1/50 s frames, the
// messages Unity sends to scripts, coroutines, end-of-frame destroys and level loads. Unity itself
// cannot be had here; the example program drives this class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		public static TextWriter Out = Console.Out;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static string pendingLevel;
		internal static bool Running;

		public static bool QuitRequested { get; internal set; }

		// A fresh start: no objects, time 0, no input, empty PlayerPrefs, and the other stand-ins
		// back as new.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				go.destroyed = true;
			objects.Clear();
			scenes.Clear();
			pendingDestroys.Clear();
			pendingLevel = null;
			QuitRequested = false;
			Time.frameCount = 0;
			Input.Clear();
			CnControls.CnInputManager.Clear();
			PlayerPrefs.DeleteAll();
			Physics2D.Clear();
			Random.rng = new System.Random(1);
			Application.loadedLevelName = "";
			Application.loadedLevel = -1;
			ConsoliAds.Reset();
		}

		public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

		// Builds a level at once and gives its objects Awake, OnEnable and Start before any input, as
		// the player does with scene 0 at launch.
		public static void LoadNow(string name)
		{
			int index = SceneIndex(name);
			if (index < 0)
				return;
			foreach (GameObject go in objects.ToArray())
				if (!go.transform.root.gameObject.keep)
					DestroyNow(go);
			Physics2D.Clear();
			Application.loadedLevelName = name;
			Application.loadedLevel = index;
			scenes[index].Value();
			Log("Loaded level " + name);
			StartNew();
			Running = false;
		}

		// Awake and OnEnable, then Start, for the components that have not had them yet.
		static void StartNew()
		{
			Running = true;
			foreach (Component c in ActiveComponents())
				if (!c.awoken) c.OnActivate();
			foreach (Component c in ActiveComponents())
				if (!c.started && (!(c is Behaviour) || ((Behaviour)c).enabled) && c.awoken) {
					c.started = true;
					Invoke(c, "Start", null, false);
				}
		}

		internal static void RequestLoad(string name)
		{
			if (SceneIndex(name) >= 0)
				pendingLevel = name;
		}

		// The scene's build index; an unknown name logs an error and gives -1.
		static int SceneIndex(string name)
		{
			int index = scenes.FindIndex(s => s.Key == name);
			if (index < 0)
				Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not in the build list");
			return index;
		}

		internal static void RequestLoad(int index)
		{
			if (index < 0 || index >= scenes.Count)
				Debug.LogError("Scene with build index " + index + " couldn't be loaded: it is not in the build list");
			else
				pendingLevel = scenes[index].Key;
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames && !QuitRequested; i++)
				Step();
		}

		// One frame: Awake/OnEnable/Start for new components, FixedUpdate and physics, Update,
		// coroutines, then destroys and a pending level load.
		public static void Step()
		{
			Time.frameCount++;
			StartNew();
			foreach (Component c in ActiveComponents())
				if (c.started && c is MonoBehaviour && ((MonoBehaviour)c).enabled)
					Invoke(c, "FixedUpdate", null, false);
			Physics2D.Step();
			foreach (Component c in ActiveComponents())
				if (c is Behaviour && ((Behaviour)c).enabled && c.go.activeInHierarchy && !c.destroyed) {
					((Behaviour)c).EngineUpdate();
					if (c.started && c is MonoBehaviour)
						Invoke(c, "Update", null, false);
				}
			foreach (Component c in ActiveComponents())
				if (c is MonoBehaviour)
					ResumeCoroutines((MonoBehaviour)c);
			Running = false;
			foreach (KeyValuePair<Object, float> d in pendingDestroys.ToArray())
				if (Time.time >= d.Value - 0.0001f) {
					pendingDestroys.Remove(d);
					DestroyNow(d.Key);
				}
			Input.EndFrame();
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				LoadNow(level);
			}
		}

		static void ResumeCoroutines(MonoBehaviour b)
		{
			foreach (Coroutine c in b.routines.ToArray())
				if (b.routines.Contains(c) && c.Ready && b.go.activeInHierarchy && !b.destroyed) {
					bool more;
					try {
						more = c.Step();
					} catch (Exception e) {
						LogException(e);
						more = false;
					}
					if (!more)
						b.routines.Remove(c);
				}
		}

		internal static void Register(GameObject go)
		{
			go.inScene = true;
			objects.Add(go);
		}

		// Takes an object out of the scene so it serves only as a prefab for Instantiate.
		public static void MakePrefab(GameObject go)
		{
			foreach (Component c in ComponentsBelow(go)) {
				c.go.inScene = false;
				objects.Remove(c.go);
			}
		}

		public static IEnumerable<GameObject> SceneObjects() { return objects.ToArray(); }

		static IEnumerable<Component> ActiveComponents()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy && !go.destroyed)
					foreach (Component c in go.components.ToArray())
						if (!c.destroyed)
							yield return c;
		}

		internal static List<Component> ComponentsBelow(GameObject go)
		{
			List<Component> list = new List<Component>(go.components);
			foreach (Transform child in go.transform.children.ToArray())
				list.AddRange(ComponentsBelow(child.gameObject));
			return list;
		}

		// Any object in the scene by name, active or not (for the example's commands).
		public static GameObject FindAny(string name)
		{
			return objects.FirstOrDefault(go => go.name == name && !go.destroyed);
		}

		internal static void ScheduleDestroy(Object obj, float t)
		{
			pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			GameObject go = obj as GameObject;
			if (go == null) {
				Component c = (Component)obj;
				Teardown(c);
				c.go.components.Remove(c);
				return;
			}
			foreach (Component c in ComponentsBelow(go)) {
				Teardown(c);
				c.go.destroyed = true;
				objects.Remove(c.go);
			}
			go.transform.SetParentLocal(null);
		}

		// OnDisable, then OnDestroy for a component that had Awake, as the engine does.
		static void Teardown(Component c)
		{
			c.OnDeactivate();
			if (c.awoken) Invoke(c, "OnDestroy", null, false);
			c.destroyed = true;
		}

		// Sends a message to every component of an object; false when none has that method.
		public static bool Send(GameObject go, string method, object arg)
		{
			bool received = false;
			foreach (Component c in go.components.ToArray())
				received |= Invoke(c, method, arg, arg != null);
			return received;
		}

		// Sends a message to one component: its method of that name, public or private, with the
		// argument when it takes one. An IEnumerator result starts as a coroutine.
		internal static bool Invoke(Component c, string method, object arg, bool hasArg)
		{
			MethodInfo m = FindMethod(c.GetType(), method);
			if (m == null)
				return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = new object[ps.Length];
			if (ps.Length == 1)
				args[0] = Convert(arg, ps[0].ParameterType);
			try {
				object result = m.Invoke(c, args);
				if (result is System.Collections.IEnumerator && c is MonoBehaviour)
					((MonoBehaviour)c).StartCoroutine((System.Collections.IEnumerator)result);
			} catch (TargetInvocationException e) {
				LogException(e.InnerException);
			}
			return true;
		}

		static object Convert(object arg, Type type)
		{
			if (arg == null || type.IsInstanceOfType(arg))
				return arg;
			if (arg is string && type == typeof(GameObject))
				return FindAny((string)arg);
			return System.Convert.ChangeType(arg, type, System.Globalization.CultureInfo.InvariantCulture);
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (methods.TryGetValue(key, out m))
				return m;
			for (Type t = type; m == null && t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			methods[key] = m;
			return m;
		}

		internal static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					yield return f;
		}

		internal static void LogException(Exception e)
		{
			Log(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		internal static void Log(string line) { Out.WriteLine(line); }
	}
}
