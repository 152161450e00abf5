// Stand-in for the Unity engine: the one world of objects and the host side that runs it.
// The host registers a builder per scene index, loads scenes, steps frames, presses keys and resets to an empty world.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static readonly List<GameObject> Objects = new List<GameObject>();
		static readonly List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> _coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> _destroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<int, Action> _scenes = new Dictionary<int, Action>();
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> _methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
		static bool _building, _loadedOnce;
		static int _frame, _pendingLoad = -1;
		static AsyncOperation _pendingOperation;
		static float _fixedTime;

		public static bool QuitRequested { get; internal set; }

		public static string PrefsPath { get { return PlayerPrefs.path; } set { PlayerPrefs.path = value; } }

		public static void AddScene(int index, Action builder) { _scenes[index] = builder; }

		// The key is held and goes down in the next frame only.
		public static void PressKey(KeyCode key)
		{
			Input.held.Add(key);
			Input.down.Add(key);
		}

		public static void Reset()
		{
			foreach (GameObject go in Objects.ToArray()) DestroyNow(go);
			_coroutines.Clear();
			_destroys.Clear();
			_scenes.Clear();
			_loadedOnce = false;
			_pendingLoad = -1;
			_fixedTime = 0;
			QuitRequested = false;
			Time.timeScale = 1;
			Time.time = Time.deltaTime = 0;
			Input.held.Clear();
			Input.down.Clear();
		}

		// Drops every root not kept by DontDestroyOnLoad, builds the scene, then wakes its objects in the order they were made.
		public static void LoadScene(int index)
		{
			foreach (GameObject go in Objects.ToArray())
				if (go.transform.parent == null && !go._keep) DestroyNow(go);
			_building = true;
			try { _scenes[index](); }
			finally { _building = false; }
			foreach (GameObject go in Objects.ToArray())
				if (!go._destroyed && go.activeInHierarchy) Wake(go);
			if (_loadedOnce)
				foreach (MonoBehaviour m in _behaviours.ToArray())
					if (Running(m)) Call(m, "OnLevelWasLoaded", index);
			_loadedOnce = true;
		}

		internal static AsyncOperation RequestLoad(int index)
		{
			_pendingLoad = index;
			return _pendingOperation = new AsyncOperation();
		}

		// One frame of the given unscaled seconds.
		public static void Step(float seconds)
		{
			_frame++;
			float delta = seconds * Time.timeScale;
			Time.time += delta;
			Time.deltaTime = delta;
			for (bool more = true; more; )
			{
				more = false;
				foreach (MonoBehaviour m in _behaviours.ToArray())
					if (m._awoken && !m._started && Running(m))
					{
						m._started = more = true;
						Call(m, "Start");
					}
			}
			for (_fixedTime += delta; _fixedTime >= Time.fixedDeltaTime - 1e-6f; _fixedTime -= Time.fixedDeltaTime)
			{
				Time.deltaTime = Time.fixedDeltaTime;
				Broadcast("FixedUpdate");
			}
			Time.deltaTime = delta;
			Broadcast("Update");
			foreach (Coroutine co in _coroutines.ToArray())
			{
				if (!_coroutines.Contains(co)) continue;
				if (co.owner == null || !co.owner.gameObject.activeInHierarchy) _coroutines.Remove(co);
				else if (co.frame != _frame && Time.time >= co.until && (co.operation == null || co.operation.isDone)) Advance(co);
			}
			Broadcast("LateUpdate");
			DestroyDue();
			if (_pendingLoad >= 0)
			{
				int index = _pendingLoad;
				_pendingLoad = -1;
				LoadScene(index);
				_pendingOperation.isDone = true;
				DestroyDue();
			}
			Input.held.Clear();
			Input.down.Clear();
		}

		static bool Running(MonoBehaviour m) { return !m._destroyed && m._enabled && m.gameObject.activeInHierarchy; }

		static void Broadcast(string method)
		{
			foreach (MonoBehaviour m in _behaviours.ToArray())
				if (m._started && Running(m)) Call(m, method);
		}

		internal static MethodInfo Method(Type type, string name)
		{
			var key = Tuple.Create(type, name);
			MethodInfo found;
			if (_methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(mi => mi.Name == name);
			return _methods[key] = found;
		}

		// Calls the named method, whatever its visibility, with the value if it takes one; a fault is logged and the frame goes on.
		internal static bool Call(Object target, string name, object value = null)
		{
			MethodInfo mi = Method(target.GetType(), name);
			if (mi == null) return false;
			try { mi.Invoke(target, mi.GetParameters().Length == 1 ? new[] { value } : null); }
			catch (Exception e) { Debug.LogException(e is TargetInvocationException ? e.InnerException : e); }
			return true;
		}

		internal static void Added(Component c)
		{
			var m = c as MonoBehaviour;
			if (m == null) return;
			_behaviours.Add(m);
			if (!_building && c.gameObject.activeInHierarchy) Wake(m);
		}

		static void Wake(GameObject go)
		{
			foreach (MonoBehaviour m in go._components.OfType<MonoBehaviour>().ToArray())
				if (!m._awoken && !m._destroyed) Wake(m);
		}

		static void Wake(MonoBehaviour m)
		{
			m._awoken = true;
			Call(m, "Awake");
			if (m._enabled && !m._destroyed) Call(m, "OnEnable");
		}

		// The object went active or inactive: its behaviours, and those of its children, wake or get OnEnable / OnDisable.
		internal static void Activate(GameObject root, bool on)
		{
			if (_building) return;
			var tree = new List<GameObject>();
			Gather(root, tree);
			foreach (GameObject go in tree)
				foreach (MonoBehaviour m in go._components.OfType<MonoBehaviour>().ToArray())
				{
					if (m._destroyed) continue;
					if (on && !m._awoken) Wake(m);
					else if (m._awoken && m._enabled) Call(m, on ? "OnEnable" : "OnDisable");
				}
		}

		static void Gather(GameObject go, List<GameObject> tree)
		{
			tree.Add(go);
			foreach (Transform child in go.transform)
				if (child.gameObject._activeSelf) Gather(child.gameObject, tree);
		}

		internal static void Enabled(Behaviour b, bool on)
		{
			var m = b as MonoBehaviour;
			if (m != null && m._awoken && !_building && m.gameObject.activeInHierarchy) Call(m, on ? "OnEnable" : "OnDisable");
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner, routine = routine };
			_coroutines.Add(co);
			Advance(co);
			return co;
		}

		// Runs the routine to its next yield: null waits a frame, WaitForSeconds scaled seconds, an AsyncOperation its end.
		static void Advance(Coroutine co)
		{
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (!more)
			{
				_coroutines.Remove(co);
				return;
			}
			object current = co.routine.Current;
			var wait = current as WaitForSeconds;
			co.frame = _frame;
			// Only a null yield, a WaitForSeconds or an AsyncOperation is honoured here. Any other
			// yielded value waits just one frame, including a Coroutine returned by
			// StartCoroutine, whereas Unity waits for a yielded coroutine to finish.
			co.until = wait == null ? 0 : Time.time + wait.seconds;
			co.operation = current as AsyncOperation;
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj != null) _destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		static void DestroyDue()
		{
			foreach (KeyValuePair<Object, float> due in _destroys.ToArray())
				if (Time.time >= due.Value)
				{
					_destroys.Remove(due);
					DestroyNow(due.Key);
				}
		}

		// OnDisable goes to the behaviours that were running, as in Unity.
		static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			var go = obj as GameObject;
			if (go == null)
			{
				Gone((Component)obj);
				((Component)obj).gameObject._components.Remove((Component)obj);
				return;
			}
			foreach (Transform child in go.transform) DestroyNow(child.gameObject);
			foreach (Component c in go._components) Gone(c);
			if (go.transform.parent != null) go.transform.parent._children.Remove(go.transform);
			Objects.Remove(go);
			go._destroyed = true;
		}

		static void Gone(Component c)
		{
			var m = c as MonoBehaviour;
			// Destroyed behaviours get OnDisable here but never OnDestroy, whereas Unity also
			// calls OnDestroy on behaviours that were awoken.
			if (m != null && m._awoken && Running(m)) Call(m, "OnDisable");
			c._destroyed = true;
			_behaviours.Remove(m);
		}

		// A copy of the whole hierarchy; references inside it point at their counterparts in the copy.
		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
		{
			bool building = _building;
			_building = true;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(original, null, map);
			copy.name = original.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				var from = pair.Key as Component;
				if (from == null || from is Transform) continue;
				for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(pair.Value, Remap(f.GetValue(from), map));
				if (from is Behaviour) ((Behaviour)pair.Value)._enabled = ((Behaviour)from)._enabled;
			}
			_building = building;
			if (!building && copy.activeInHierarchy) Activate(copy, true);
			return copy;
		}

		static GameObject CopyTree(GameObject go, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(go.name) { tag = go.tag, layer = go.layer, _activeSelf = go._activeSelf };
			map[go] = copy;
			map[go.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = go.transform.localPosition;
			copy.transform.localRotation = go.transform.localRotation;
			copy.transform.localScale = go.transform.localScale;
			foreach (Component c in go._components.Skip(1)) map[c] = copy.AddRaw(c.GetType());
			foreach (Transform child in go.transform) CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		// Lists and arrays get their own copy.
		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object mapped;
			if (value is Object) return map.TryGetValue((Object)value, out mapped) ? mapped : value;
			var array = value as Array;
			if (array != null)
			{
				var copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
				return copy;
			}
			var list = value as IList;
			if (list == null || !value.GetType().IsGenericType) return value;
			var newList = (IList)Activator.CreateInstance(value.GetType());
			foreach (object item in list) newList.Add(Remap(item, map));
			return newList;
		}
	}
}
