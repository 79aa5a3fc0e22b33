// Stand-in for the Unity engine's objects, components and transforms, written from how the game's
// scripts use them; Unity itself cannot be had here. Engine.cs runs them frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name = "";

		public virtual string name { get { return _name; } set { _name = value; } }

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		// Unity's null: a destroyed object compares equal to null and tests false.
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b)
		{
			if (!Alive(a) || !Alive(b))
				return Alive(a) == Alive(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (Alive(obj)) Engine.ScheduleDestroy(obj, t); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			// A child marks its whole root tree to be kept. Unity honours this call only for root
			// objects and warns otherwise.
			go.transform.root.gameObject.keep = true;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject src = original as GameObject ?? ((Component)(Object)original).gameObject;
			GameObject copy = GameObject.CloneTree(src);
			if (original is GameObject)
				return (T)(Object)copy;
			return (T)(Object)copy.GetComponent(original.GetType());
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate(original);
			GameObject go = copy as GameObject ?? ((Component)copy).gameObject;
			go.transform.position = position;
			go.transform.rotation = rotation;
			return copy;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)(Object)FindObjectOfType(typeof(T));
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.SceneObjects())
				if (go.activeInHierarchy) {
					Component c = go.GetComponent(type);
					if (c) return c;
				}
			return null;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		internal bool inScene;
		bool _activeSelf = true;
		/// <summary>
		/// Any string is accepted here. Unity throws when a tag that is not defined in the project
		/// is set.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Transform t = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			t.go = this;
			this.components.Add(t);
			transform = t;
			foreach (Type type in components)
				if (type != typeof(RectTransform) && type != typeof(Transform))
					AddComponent(type);
			Engine.Register(this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return _activeSelf; } }
		public bool activeInHierarchy
		{
			get { return _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (value == _activeSelf)
				return;
			bool was = activeInHierarchy;
			_activeSelf = value;
			if (was && !activeInHierarchy)
				foreach (Component c in Engine.ComponentsBelow(this))
					c.OnDeactivate();
			else if (!was && activeInHierarchy && inScene)
				foreach (Component c in Engine.ComponentsBelow(this))
					c.OnActivate();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.go = this;
			components.Add(c);
			// Awake and OnEnable run at once only while the engine is inside a frame or a level
			// load; otherwise they wait for the next frame. Unity runs them inside AddComponent
			// whenever the object is active.
			if (inScene && Engine.Running && activeInHierarchy)
				c.OnActivate();
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed)
					return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T && !c.destroyed)
					found.Add((T)(object)c);
			return found.ToArray();
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		public void SendMessage(string methodName, object value)
		{
			if (!Engine.Send(this, methodName, value))
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.SceneObjects())
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Engine.SceneObjects())
				if (go.tag == tag && go.activeInHierarchy)
					found.Add(go);
			return found.ToArray();
		}

		// A copy of the object, its children and components; references inside the copied tree
		// point at the copies, as Unity's Instantiate does.
		internal static GameObject CloneTree(GameObject src)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneInto(src, src.transform.parent, map);
			foreach (Object o in map.Values)
				if (o is Component && !(o is Transform))
					foreach (FieldInfo f in Engine.Fields(o.GetType()))
						if (typeof(Object).IsAssignableFrom(f.FieldType)) {
							Object v = f.GetValue(o) as Object;
							if (!ReferenceEquals(v, null) && map.ContainsKey(v))
								f.SetValue(o, map[v]);
						}
			foreach (Component c in Engine.ComponentsBelow(copy))
				if (c.go.activeInHierarchy && Engine.Running) c.OnActivate();
			return copy;
		}

		static GameObject CloneInto(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name + "(Clone)", src.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			map[src] = go;
			map[src.transform] = go.transform;
			go.tag = src.tag;
			go._activeSelf = src._activeSelf;
			src.transform.CopyTo(go.transform);
			if (parent != null)
				go.transform.SetParentLocal(parent);
			foreach (Component c in src.components)
				if (!(c is Transform) && !c.destroyed) {
					Component cc = c.CloneFor(go);
					map[c] = cc;
				}
			foreach (Transform child in src.transform.children.ToArray())
				CloneInto(child.gameObject, go.transform, map);
			return go;
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public override string name { get { return go.name; } set { go.name = value; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public void SendMessage(string methodName, object value = null) { go.SendMessage(methodName, value); }

		internal Component CloneFor(GameObject owner)
		{
			// This is a shallow copy. Lists and arrays stay shared with the original unless
			// ResetClone replaces them, and private non-serialized fields are copied too. Unity's
			// Instantiate gives the copy its own serialized lists and leaves non-serialized fields
			// at their initial values.
			Component c = (Component)MemberwiseClone();
			c.go = owner;
			c.awoken = c.started = false;
			c.ResetClone();
			owner.components.Add(c);
			return c;
		}

		internal virtual void ResetClone() { }

		// The object became active in the scene: Awake (once) and OnEnable, as Unity does.
		internal virtual void OnActivate()
		{
			if (!awoken) {
				awoken = true;
				Engine.Invoke(this, "Awake", null, false);
			}
		}

		internal virtual void OnDeactivate() { }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set {
				if (value == _enabled)
					return;
				_enabled = value;
				if (awoken && go.activeInHierarchy)
					EnabledChanged(value);
			}
		}

		internal override void OnActivate()
		{
			base.OnActivate();
			if (_enabled && !destroyed)
				EnabledChanged(true);
		}

		internal override void OnDeactivate()
		{
			if (awoken && _enabled)
				EnabledChanged(false);
		}

		internal virtual void EnabledChanged(bool on)
		{
			Engine.Invoke(this, on ? "OnEnable" : "OnDisable", null, false);
		}

		// Called each frame while enabled and active, before the scripts' Update: the stand-ins'
		// own work (tweens, fades).
		internal virtual void EngineUpdate() { }
	}

	public class MonoBehaviour : Behaviour
	{
		internal List<Coroutine> routines = new List<Coroutine>();

		internal override void ResetClone() { routines = new List<Coroutine>(); }

		internal override void OnDeactivate()
		{
			base.OnDeactivate();
			routines.Clear();
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine(routine);
			routines.Add(c);
			c.Step();
			return c;
		}

		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			MethodInfo m = Engine.FindMethod(GetType(), methodName);
			object[] args = m.GetParameters().Length == 1 ? new[] { value } : new object[0];
			return StartCoroutine((IEnumerator)m.Invoke(this, args));
		}

		public void StopCoroutine(IEnumerator routine) { routines.RemoveAll(c => c.Runs(routine)); }
		public void StopCoroutine(Coroutine routine) { routines.Remove(routine); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		internal Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Transform parent { get { return _parent; } set { SetParent(value); } }

		public void SetParent(Transform p) { SetParent(p, true); }

		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 world = position;
			SetParentLocal(p);
			if (worldPositionStays)
				position = world;
		}

		internal void SetParentLocal(Transform p)
		{
			if (_parent != null)
				_parent.children.Remove(this);
			_parent = p;
			if (p != null)
				p.children.Add(this);
		}

		internal void CopyTo(Transform t)
		{
			t.localPosition = localPosition;
			t.localScale = localScale;
			t.localEulerAngles = localEulerAngles;
			if (this is RectTransform)
				((RectTransform)this).CopyRect((RectTransform)t);
		}

		public Transform root { get { return _parent == null ? this : _parent.root; } }
		public Transform GetChild(int index) { return children[index]; }

		public Vector3 lossyScale
		{
			get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
		}

		// World position = parent's world position + parent's world scale x local position; the
		// rotation of a parent does not move its children here.
		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + Vector3.Scale(_parent.lossyScale, localPosition); }
			set {
				if (_parent == null) {
					localPosition = value;
					return;
				}
				Vector3 s = _parent.lossyScale;
				Vector3 d = value - _parent.position;
				localPosition = new Vector3(s.x == 0 ? localPosition.x : d.x / s.x, s.y == 0 ? localPosition.y : d.y / s.y, s.z == 0 ? localPosition.z : d.z / s.z);
			}
		}

		public Vector3 eulerAngles
		{
			// World angles are the plain, unnormalized sum of the parents' angles. Unity composes
			// rotations and reports angles from 0 to 360.
			get { return _parent == null ? localEulerAngles : _parent.eulerAngles + localEulerAngles; }
			set { localEulerAngles = _parent == null ? value : value - _parent.eulerAngles; }
		}

		public Quaternion localRotation
		{
			get { return Quaternion.Euler(localEulerAngles.x, localEulerAngles.y, localEulerAngles.z); }
			set { localEulerAngles = value.eulerAngles; }
		}

		public Quaternion rotation
		{
			get { Vector3 e = eulerAngles; return Quaternion.Euler(e.x, e.y, e.z); }
			set { eulerAngles = value.eulerAngles; }
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 pivot = new Vector2(0.5f, 0.5f);
		public Vector2 sizeDelta = new Vector2(100, 100);

		internal void CopyRect(RectTransform t)
		{
			t.pivot = pivot;
			t.sizeDelta = sizeDelta;
		}
	}

	public sealed class Coroutine
	{
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		readonly IEnumerator first;
		int resumeFrame;
		float resumeTime;
		Coroutine waitingFor;
		internal bool done;

		internal Coroutine(IEnumerator routine)
		{
			first = routine;
			stack.Push(routine);
		}

		internal bool Runs(IEnumerator routine) { return ReferenceEquals(first, routine); }

		internal bool Ready
		{
			get {
				if (waitingFor != null && !waitingFor.done)
					return false;
				return Time.frameCount >= resumeFrame && Time.time >= resumeTime - 0.0001f;
			}
		}

		// Runs the routine to its next yield; returns false once it has finished.
		internal bool Step()
		{
			while (stack.Count > 0) {
				IEnumerator top = stack.Peek();
				if (!top.MoveNext()) {
					stack.Pop();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) {
					stack.Push((IEnumerator)y);
					continue;
				}
				waitingFor = y as Coroutine;
				resumeFrame = Time.frameCount + 1;
				// Any other yielded value, such as WaitForEndOfFrame or WaitUntil, waits just one
				// frame here. Unity resumes those at the frame's end or once the condition holds.
				resumeTime = y is WaitForSeconds ? Time.time + ((WaitForSeconds)y).seconds : 0f;
				return true;
			}
			done = true;
			return false;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored and nothing is added. Unity adds the required component when a
		/// script carrying this attribute is added.
		/// </summary>
		public RequireComponent(Type type) { }
	}
}
