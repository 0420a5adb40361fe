// Stand-in for the Unity engine's player loop. Host is the one class Unity does not have: it is
// the part that the engine's own player plays, for a program or test that hosts the scripts
// without the engine (frame steps, keys and mouse buttons, level names, prefab assets).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		internal static string pendingLevel;
		internal static bool inFrame;
		internal static int frame;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>The build's level names, in order: a level's index is Application.loadedLevel.</summary>
		public static string[] Levels = new string[0];

		/// <summary>Set by Application.Quit.</summary>
		public static bool HasQuit { get; internal set; }

		/// <summary>Keeps a GameObject and its children out of the scene as a prefab asset.</summary>
		public static void MakePrefab(GameObject go)
		{
			objects.Remove(go);
			go.prefab = true;
			foreach (Transform child in go.transform.children) MakePrefab(child.gameObject);
		}

		public static void Press(KeyCode key)
		{
			Input.held.Add(key);
			Input.downAt[key] = frame;
		}

		public static void Release(KeyCode key)
		{
			Input.held.Remove(key);
			Input.upAt[key] = frame;
		}

		/// <summary>Plays one frame of the given length in seconds.</summary>
		public static void Step(float seconds = 0.02f)
		{
			inFrame = true;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (GameObject go in objects.ToArray()) Wake(go);
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (mb.started || !Live(mb)) continue;
				mb.started = true;
				Call(mb, "Start");
			}
			// Here FixedUpdate runs exactly once per Step, whatever the step's length, after Start
			// and before Update. Unity instead runs it on its fixed timestep, zero or more times
			// per frame.
			if (Time.timeScale != 0f) CallAll("FixedUpdate");
			CallAll("Update");
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (!mb.gameObject.activeInHierarchy) mb.routines.Clear();
				foreach (Coroutine c in mb.routines.ToArray())
					if (c.Due && !mb.destroyed) c.Advance();
				mb.routines.RemoveAll(c => c.done);
			}
			CallAll("LateUpdate");
			foreach (KeyValuePair<Object, float> d in doomed.ToArray())
			{
				if (d.Value > Time.time) continue;
				doomed.Remove(d);
				if (d.Key != null) DestroyNow(d.Key);
			}
			if (pendingLevel != null)
			{
				foreach (GameObject go in objects.ToArray())
					if (go.transform.parent == null && !go.keep) DestroyNow(go);
				Application.loadedLevelName = pendingLevel;
				Application.loadedLevel = Array.IndexOf(Levels, pendingLevel);
				pendingLevel = null;
			}
			inFrame = false;
			frame++;
		}

		/// <summary>Starts anew: no objects, time 0, no keys held, empty PlayerPrefs, no levels.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) DestroyNow(go);
			doomed.Clear();
			pendingLevel = null;
			Time.time = 0f;
			Time.deltaTime = 0f;
			Time.timeScale = 1f;
			Input.held.Clear();
			Input.downAt.Clear();
			Input.upAt.Clear();
			PlayerPrefs.Clear();
			AudioSource.playedAtPoint.Clear();
			Levels = new string[0];
			Application.loadedLevel = 0;
			Application.loadedLevelName = "";
			HasQuit = false;
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour mb) yield return mb;
		}

		static bool Live(MonoBehaviour mb)
		{
			return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;
		}

		static void CallAll(string method)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.started && Live(mb)) Call(mb, method);
		}

		internal static void Wake(GameObject go)
		{
			if (go.prefab || go.destroyed || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
			{
				if (c.awoken || c.destroyed) continue;
				c.awoken = true;
				if (c is MonoBehaviour mb) Call(mb, "Awake");
			}
			foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
		}

		static MethodInfo Find(Type type, string name, bool withArg)
		{
			string key = type.FullName + "." + name + withArg;
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && (found == null || m.GetParameters().Length == (withArg ? 1 : 0)))
						found = m;
			return methods[key] = found;
		}

		static bool Call(MonoBehaviour mb, string name, bool withArg = false, object arg = null)
		{
			MethodInfo m = Find(mb.GetType(), name, withArg);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length == 1 && !withArg)
			{
				Debug.LogError("Failed to call function " + name + " of class " + mb.GetType().Name + ": it requires 1 parameter.");
				return true;
			}
			try
			{
				object[] args = ps.Length == 0 ? null : new[] { arg == null || ps[0].ParameterType.IsInstanceOfType(arg) ? arg : Convert.ChangeType(arg, ps[0].ParameterType) };
				object result = m.Invoke(mb, args);
				if (result is IEnumerator routine) mb.StartCoroutine(routine);
			}
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
			return true;
		}

		internal static void Send(GameObject go, string name, bool withArg, object arg)
		{
			bool received = false;
			if (go.activeInHierarchy)
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour mb && !mb.destroyed && Call(mb, name, withArg, arg)) received = true;
			if (!received) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				foreach (Component c in go.components) c.destroyed = true;
				objects.Remove(go);
			}
			else if (obj is Component c && !(obj is Transform))
			{
				c.gameObject.components.Remove(c);
			}
			else if (obj is Transform) return;
			obj.destroyed = true;
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, map);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position ?? source.transform.position;
			copy.transform.localRotation = rotation ?? source.transform.rotation;
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			Wake(copy);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.active = source.active;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				cc.go = copy;
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.transform.children)
			{
				GameObject childCopy = CloneTree(child.gameObject, map);
				Transform t = childCopy.transform;
				Vector3 p = t.localPosition;
				Quaternion r = t.localRotation;
				t.parent = copy.transform;
				t.localPosition = p;
				t.localRotation = r;
			}
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
			// This copies every instance field that is not readonly, including private and
			// non-serializable ones such as a Dictionary or a private counter, with arrays copied
			// and their references remapped. Unity's Instantiate carries over only serialized
			// fields and leaves the rest at their initial values.
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly) f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is Array a)
			{
				Array copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return value;
		}
	}
}
