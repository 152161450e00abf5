// Stand-in for the Unity engine: objects, game objects and components, with Unity's null rules and life cycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		static int _lastId;
		readonly int _id = ++_lastId;
		string _name;
		internal bool _destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		public int GetInstanceID() { return _id; }

		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public override bool Equals(object other) { return ReferenceEquals(this, other); }

		public override int GetHashCode() { return _id; }

		// A destroyed object reads as null, as in Unity.
		static bool IsNull(Object o) { return (object)o == null || o._destroyed; }

		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static void Destroy(Object obj, float t = 0f) { EngineHost.Destroy(obj, t); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			Transform root = go.transform;
			while (root.parent != null) root = root.parent;
			root.gameObject._keep = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be cloned here, and any other Object fails the cast, whereas
			// Unity also accepts a component, clones its whole object and returns the copied
			// component.
			return EngineHost.Clone((GameObject)original, position, rotation);
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}

		// Components on objects active in the hierarchy, enabled or not; the array's element type is the asked type.
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Component> found = EngineHost.Objects.Where(go => go.activeInHierarchy)
				.SelectMany(go => go._components).Where(type.IsInstanceOfType).ToList();
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
			return (Object[])result;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> _components = new List<Component>();
		internal bool _activeSelf = true;
		internal bool _keep;

		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			EngineHost.Objects.Add(this);
			AddRaw(typeof(Transform));
		}

		public Transform transform { get { return (Transform)_components[0]; } }

		public bool activeSelf { get { return _activeSelf; } }

		public bool activeInHierarchy
		{
			get { return _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (_activeSelf == value) return;
			bool parentActive = transform.parent == null || transform.parent.gameObject.activeInHierarchy;
			_activeSelf = value;
			if (parentActive) EngineHost.Activate(this, value);
		}

		public T GetComponent<T>() { return _components.OfType<T>().FirstOrDefault(); }

		public T[] GetComponents<T>() { return _components.OfType<T>().ToArray(); }

		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

		// The object and its children that are active in the hierarchy, depth first.
		public T[] GetComponentsInChildren<T>()
		{
			var found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> found)
		{
			if (!go.activeInHierarchy) return;
			found.AddRange(go._components.OfType<T>());
			foreach (Transform child in go.transform) Collect(child.gameObject, found);
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!_components.Any(r.type.IsInstanceOfType)) AddComponent(r.type);
			return AddRaw(type);
		}

		internal Component AddRaw(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c._gameObject = this;
			_components.Add(c);
			EngineHost.Added(c);
			return c;
		}

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		// Calls the method on every MonoBehaviour of the object, enabled or not; an inactive object hears nothing.
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (Component c in _components.ToArray())
				if (c is MonoBehaviour && EngineHost.Call(c, methodName, value)) received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			// Only the whole name of an object active in the hierarchy is matched here, whereas
			// Unity's Find also treats a name containing a slash as a path through the hierarchy.
			return EngineHost.Objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return EngineHost.Objects.Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject _gameObject;

		public GameObject gameObject { get { return _gameObject; } }

		public Transform transform { get { return _gameObject.transform; } }

		public string tag { get { return _gameObject.tag; } }

		public override string name { get { return _gameObject.name; } set { _gameObject.name = value; } }

		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() { return _gameObject.GetComponent<T>(); }

		public T[] GetComponents<T>() { return _gameObject.GetComponents<T>(); }

		public T GetComponentInChildren<T>() { return _gameObject.GetComponentInChildren<T>(); }

		public T[] GetComponentsInChildren<T>() { return _gameObject.GetComponentsInChildren<T>(); }

		public T GetComponentInParent<T>() { return _gameObject.GetComponentInParent<T>(); }

		public void SendMessage(string methodName, SendMessageOptions options) { _gameObject.SendMessage(methodName, null, options); }

		public void SendMessage(string methodName, object value, SendMessageOptions options) { _gameObject.SendMessage(methodName, value, options); }
	}

	public class Behaviour : Component
	{
		internal bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				EngineHost.Enabled(this, value);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool _awoken;
		internal bool _started;

		public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine); }

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)EngineHost.Method(GetType(), methodName).Invoke(this, null));
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int frame;
		internal float until;
		internal AsyncOperation operation;
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public sealed class ExecuteInEditMode : Attribute { }

	public sealed class HideInInspector : Attribute { }

	public sealed class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}
}
