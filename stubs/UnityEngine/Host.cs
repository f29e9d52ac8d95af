// Stand-in for the game engine's player loop (UnityEngine): object registry, waking, the frame on
// simulated time, coroutines, Instantiate / Destroy, scene loads. EngineHost is the host's handle
// on it (not part of the engine's API): example/ and tests/ drive frames and devices through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		public static event Action OnLateFrame;

		// Destroy everything and start again: no scenes, prefabs, input, time, coroutines or prefs cache.
		public static void Reset()
		{
			Engine.Reset();
			Input.Reset();
			PlayerPrefs.Reset();
			Time.Reset();
			Application.loadedLevelName = "";
		}
		public static void RegisterScene(string name, Action build) { Engine.RegisterScene(name, build); }
		public static void MakePrefab(GameObject go) { Engine.MakePrefab(go); }
		public static void Step() { Engine.Step(); }
		public static void Run(float seconds)
		{
			int n = (int)Math.Round(seconds / 0.02f);
			for (int i = 0; i < n; i++)
				Step();
		}
		public static void SetKey(KeyCode key, bool down) { Input.SetKey(key, down); }
		public static void SetAxis(string name, float value) { Input.SetAxis(name, value); }
		public static void SetJoystickNames(string[] names) { Input.joystickNames = names == null ? new string[0] : (string[])names.Clone(); }
		public static void SetInputString(string s) { Input.nextInputString = s ?? ""; }
		internal static void RaiseLateFrame() { if (OnLateFrame != null) OnLateFrame(); }
	}

	internal static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static List<MonoBehaviour> pendingWake = new List<MonoBehaviour>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<Object> pendingDestroy = new List<Object>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static string pendingLoad;
		static List<AsyncOperation> pendingOps = new List<AsyncOperation>();
		static Dictionary<KeyValuePair<Type, string>, MethodInfo[]> methodCache = new Dictionary<KeyValuePair<Type, string>, MethodInfo[]>();
		static Dictionary<string, Exception> loggedErrors = new Dictionary<string, Exception>();
		static bool inStep;
		static int buildDepth, scriptDepth;
		static double fixedAccum;

		// Scripts run now (in a frame or from a script); the host's own calls wait for the next frame.
		static bool WakeNow { get { return buildDepth == 0 && (inStep || scriptDepth > 0); } }

		internal static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.tr == null || go.tr.parent == null)
					DestroyNow(go, true);
			objects.Clear();
			behaviours.Clear();
			pendingWake.Clear();
			coroutines.Clear();
			pendingDestroy.Clear();
			scenes.Clear();
			pendingLoad = null;
			pendingOps.Clear();
			loggedErrors.Clear();
			inStep = false;
			buildDepth = scriptDepth = 0;
			fixedAccum = 0;
		}

		internal static void Register(GameObject go) { objects.Add(go); }

		static bool Live(GameObject go) { return go != null && !go.destroyed && !go.isAsset; }

		// ---- components and waking ----

		internal static Component AddComponent(GameObject go, Type type)
		{
			if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
			{
				Debug.LogError("AddComponent: not a component type: " + type);
				return null;
			}
			if (type == typeof(Transform) && go.tr != null)
				return null;
			Component c = (Component)Activator.CreateInstance(type, true);
			go.Attach(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				behaviours.Add(mb);
				if (!go.isAsset)
				{
					pendingWake.Add(mb);
					if (WakeNow)
						FlushPending();
				}
			}
			return c;
		}

		// Wake every pending component whose object is active: Awake of all, then Main(), then OnEnable.
		internal static void FlushPending()
		{
			List<MonoBehaviour> list = pendingWake.FindAll(m => Live(m.go) && !m.destroyed && m.go.activeInHierarchy);
			if (list.Count == 0)
				return;
			pendingWake.RemoveAll(m => list.Contains(m) || m.destroyed);
			Wake(list);
		}

		static void Wake(List<MonoBehaviour> list)
		{
			foreach (MonoBehaviour m in list)
				m.awoken = true;
			foreach (MonoBehaviour m in list)
				if (!m.destroyed && m.go.activeInHierarchy)
					Message(m, "Awake");
			foreach (MonoBehaviour m in list)
				if (!m.destroyed && m.go.activeInHierarchy)
					Message(m, "Main");
			foreach (MonoBehaviour m in list)
				if (!m.destroyed && m.go.activeInHierarchy)
					Message(m, "OnEnable");
		}

		internal static void MakePrefab(GameObject go)
		{
			foreach (GameObject g in Tree(go))
			{
				g.isAsset = true;
				pendingWake.RemoveAll(m => m.go == g);
			}
		}

		internal static void KeepOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target is Component ? ((Component)target).go : null);
			if (go != null)
				go.tr.root.gameObject.kept = true;
		}

		static List<GameObject> Tree(GameObject go)
		{
			List<GameObject> list = new List<GameObject>();
			list.Add(go);
			for (int i = 0; i < list.Count; i++)
				foreach (Transform c in list[i].tr.children)
					list.Add(c.gameObject);
			return list;
		}

		internal static void SetActive(GameObject go, bool value)
		{
			if (go.activeSelfFlag == value)
				return;
			List<GameObject> tree = Tree(go);
			List<bool> before = tree.ConvertAll(g => g.activeInHierarchy);
			go.activeSelfFlag = value;
			if (go.isAsset || go.destroyed)
				return;
			for (int i = 0; i < tree.Count; i++)
			{
				GameObject g = tree[i];
				if (before[i] == g.activeInHierarchy)
					continue;
				foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour m = c as MonoBehaviour;
					if (m == null || !m.awoken)
						continue;
					if (value)
						Message(m, "OnEnable");
					else
					{
						Message(m, "OnDisable");
						StopCoroutines(m, r => true);
					}
				}
			}
			if (value && WakeNow)
				FlushPending();
		}

		// ---- calling script methods by name ----

		static MethodInfo[] Methods(Type type, string name)
		{
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
			MethodInfo[] found;
			if (methodCache.TryGetValue(key, out found))
				return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length <= 1 && !mi.IsGenericMethodDefinition
						&& !list.Exists(x => x.GetBaseDefinition() == mi.GetBaseDefinition()))
						list.Add(mi);
			found = list.ToArray();
			methodCache[key] = found;
			return found;
		}

		internal static bool Has(MonoBehaviour m, string name) { return Methods(m.GetType(), name).Length > 0; }

		// Calls the method (public or not) and returns what it returned; errors are logged as the engine does.
		internal static object Call(MonoBehaviour m, string name, object arg)
		{
			MethodInfo[] ms = Methods(m.GetType(), name);
			if (ms.Length == 0)
				return null;
			// the most derived one; with an argument, one that takes it before one that takes none
			MethodInfo zero = null, one = null;
			foreach (MethodInfo mi in ms)
			{
				ParameterInfo[] ps = mi.GetParameters();
				if (ps.Length == 0)
					zero = zero ?? mi;
				else if (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg))
					one = one ?? mi;
			}
			MethodInfo pick = arg != null ? one ?? zero : zero ?? one;
			if (pick == null)
				return null;
			scriptDepth++;
			try
			{
				return pick.Invoke(m, pick.GetParameters().Length == 0 ? null : new object[] { arg });
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException);
				return null;
			}
			finally
			{
				scriptDepth--;
			}
		}

		// A lifecycle or message call: an IEnumerator result runs as a coroutine.
		static bool Message(MonoBehaviour m, string name, object arg = null)
		{
			if (!Has(m, name))
				return false;
			object r = Call(m, name, arg);
			if (r is IEnumerator && !m.destroyed && m.go.activeInHierarchy)
				StartCoroutine(m, (IEnumerator)r);
			return true;
		}

		internal static bool Send(GameObject go, string name, object value)
		{
			if (!Live(go) || !go.activeInHierarchy)
				return false;
			bool any = false;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour m = c as MonoBehaviour;
				if (m != null && !m.destroyed)
					any |= Message(m, name, value);
			}
			return any;
		}

		/// <summary>
		/// The engine logs every occurrence of an exception; this stub writes each distinct type,
		/// message and stack trace only once until Reset.
		/// </summary>
		internal static void LogException(Exception e)
		{
			// The same error repeated every frame is written once.
			string key = e.GetType() + e.Message + e.StackTrace;
			if (loggedErrors.ContainsKey(key))
				return;
			loggedErrors[key] = e;
			Debug.LogException(e);
		}

		// ---- the frame ----

		internal static void Step()
		{
			if (inStep)
				throw new InvalidOperationException("EngineHost.Step called inside a frame");
			inStep = true;
			try
			{
				FlushPending();
				Input.BeginFrame();
				Time.frameCount++;
				// one frame is one fixed step of simulated time, scaled by timeScale
				double fixedStep = Math.Round(Time.fixedDeltaTime, 7), dt = Math.Round(fixedStep * Time.timeScale, 7);
				Time.Advance(dt);
				RunStarts();
				fixedAccum += dt;
				while (fixedStep > 0 && fixedAccum >= fixedStep - 1e-6)
				{
					fixedAccum -= fixedStep;
					Time.deltaTime = Time.fixedDeltaTime;
					CallAll("FixedUpdate");
					PhysicsStep(Time.fixedDeltaTime);
					Time.deltaTime = (float)dt;
				}
				RunStarts();
				CallAll("Update");
				RunCoroutines();
				CallAll("LateUpdate");
				EngineHost.RaiseLateFrame();
				EndOfFrame();
			}
			finally
			{
				inStep = false;
			}
		}

		static void RunStarts()
		{
			bool again = true;
			while (again)
			{
				again = false;
				foreach (MonoBehaviour m in behaviours.ToArray())
					if (m.awoken && !m.started && !m.destroyed && Live(m.go) && m.go.activeInHierarchy)
					{
						m.started = true;
						again = true;
						Message(m, "Start");
					}
			}
		}

		static void CallAll(string name)
		{
			foreach (MonoBehaviour m in behaviours.ToArray())
				if (m.started && !m.destroyed && Live(m.go) && m.go.activeInHierarchy && Has(m, name))
					Call(m, name, null);
		}

		static void PhysicsStep(float dt)
		{
			foreach (GameObject go in objects.ToArray())
				if (Live(go) && go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Rigidbody)
							((Rigidbody)c).Integrate(dt);
		}

		static void EndOfFrame()
		{
			while (pendingDestroy.Count > 0)
			{
				Object o = pendingDestroy[0];
				pendingDestroy.RemoveAt(0);
				DestroyNow(o);
			}
			if (pendingLoad != null)
			{
				string name = pendingLoad;
				pendingLoad = null;
				DoLoad(name);
			}
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour m, IEnumerator routine)
		{
			if (routine == null)
				return null;
			if (m.destroyed || !m.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + m.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine();
			c.owner = m;
			c.routine = routine;
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			bool more;
			scriptDepth++;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				LogException(e);
				more = false;
			}
			finally
			{
				scriptDepth--;
			}
			if (c.done)
				return;
			if (!more)
			{
				Finish(c);
				return;
			}
			object y = c.routine.Current;
			c.wait = y;
			c.waitFrame = Time.frameCount;
			if (y is WaitForSeconds)
				c.waitUntil = Time.timeD + ((WaitForSeconds)y).seconds;
			else if (y is IEnumerator)
				c.wait = StartCoroutine(c.owner, (IEnumerator)y);
			Coroutine child = c.wait as Coroutine;
			if (child != null)
			{
				if (child.done)
					c.wait = null;
				else
					child.waiters.Add(c);
			}
		}

		static void Finish(Coroutine c)
		{
			c.done = true;
			coroutines.Remove(c);
			foreach (Coroutine w in c.waiters)
				if (!w.done && w.wait == c && !w.owner.destroyed && w.owner.go.activeInHierarchy)
					Advance(w);
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done)
					continue;
				if (c.owner.destroyed || !c.owner.go.activeInHierarchy)
				{
					c.done = true;
					coroutines.Remove(c);
					continue;
				}
				// Apart from WaitForSeconds, AsyncOperation and another coroutine, every yielded
				// value is handled like null and resumes on the next frame after Update, whereas
				// the engine resumes WaitForFixedUpdate after the physics step and
				// WaitForEndOfFrame at the end of the frame.
				object w = c.wait;
				bool ready;
				if (w is Coroutine)
					ready = false;
				else if (Time.frameCount <= c.waitFrame)
					ready = false;
				else if (w is WaitForSeconds)
					ready = Time.timeD >= c.waitUntil - 1e-6;
				else if (w is AsyncOperation)
					ready = ((AsyncOperation)w).isDone;
				else
					ready = true;
				if (ready)
					Advance(c);
			}
		}

		internal static void StopCoroutines(MonoBehaviour m, Predicate<Coroutine> which)
		{
			foreach (Coroutine c in coroutines.ToArray())
				if (c.owner == (object)m && which(c))
				{
					c.done = true;
					coroutines.Remove(c);
				}
		}

		// ---- destroying ----

		internal static void Destroy(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed)
				return;
			if (obj is Transform)
			{
				Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
				return;
			}
			if (inStep)
			{
				if (!pendingDestroy.Contains(obj))
					pendingDestroy.Add(obj);
			}
			else
				DestroyNow(obj);
		}

		internal static void DestroyNow(Object obj) { DestroyNow(obj, false); }

		static void DestroyNow(Object obj, bool quiet)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed)
				return;
			GameObject go = obj as GameObject;
			Component comp = obj as Component;
			if (go != null)
			{
				List<GameObject> tree = Tree(go);
				foreach (GameObject g in tree)
					if (g.activeInHierarchy)
						foreach (Component c in g.components.ToArray())
							if (c is MonoBehaviour && ((MonoBehaviour)c).awoken && !quiet)
								Message((MonoBehaviour)c, "OnDisable");
				foreach (GameObject g in tree)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour && ((MonoBehaviour)c).awoken && !quiet)
							Message((MonoBehaviour)c, "OnDestroy");
				if (go.tr.parent != null)
					go.tr.parent.children.Remove(go.tr);
				foreach (GameObject g in tree)
				{
					foreach (Component c in g.components)
						Forget(c);
					g.destroyed = true;
					objects.Remove(g);
				}
			}
			else if (comp != null)
			{
				MonoBehaviour m = comp as MonoBehaviour;
				if (m != null && m.awoken && !quiet)
				{
					if (m.go.activeInHierarchy)
						Message(m, "OnDisable");
					Message(m, "OnDestroy");
				}
				comp.go.components.Remove(comp);
				Forget(comp);
			}
			else
				obj.destroyed = true;
		}

		static void Forget(Component c)
		{
			c.destroyed = true;
			MonoBehaviour m = c as MonoBehaviour;
			if (m != null)
			{
				behaviours.Remove(m);
				pendingWake.Remove(m);
				StopCoroutines(m, r => true);
			}
		}

		// ---- finding ----

		internal static Object[] FindObjects(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in objects)
			{
				if (!Live(go) || !go.activeInHierarchy)
					continue;
				if (type.IsInstanceOfType(go))
					found.Add(go);
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c))
						found.Add(c);
			}
			return found.ToArray();
		}

		/// <summary>
		/// The engine throws when the tag is not defined; this stub knows no tag list, so an
		/// unknown tag simply gives an empty array.
		/// </summary>
		internal static GameObject[] FindWithTag(string tag)
		{
			return objects.FindAll(go => Live(go) && go.activeInHierarchy && go.tag == tag).ToArray();
		}

		internal static GameObject FindGameObject(string name)
		{
			if (name == null)
				return null;
			bool rootOnly = name.StartsWith("/");
			string[] parts = name.TrimStart('/').Split(new char[] { '/' }, 2);
			foreach (GameObject go in objects)
			{
				if (!Live(go) || !go.activeInHierarchy || go.name != parts[0] || (rootOnly && go.tr.parent != null))
					continue;
				if (parts.Length == 1)
					return go;
				Transform t = go.tr.Find(parts[1]);
				if (t != null && t.gameObject.activeInHierarchy)
					return t.gameObject;
			}
			return null;
		}

		// ---- Instantiate ----

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			if (ReferenceEquals(original, null) || original.destroyed)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original is Component ? ((Component)original).go : null);
			if (src == null)
				return original.CloneAsset();
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<Component[]> pairs = new List<Component[]>();
			GameObject root = CloneTree(src, null, map, pairs);
			root.name = src.name + "(Clone)";
			foreach (Component[] p in pairs)
				CopyFields(p[0], p[1], map);
			root.tr.localPosition = position ?? src.tr.position;
			root.tr.localRotation = rotation ?? src.tr.rotation;
			root.tr.localScale = src.tr.localScale;
			List<MonoBehaviour> wake = new List<MonoBehaviour>();
			foreach (Component[] p in pairs)
				if (p[1] is MonoBehaviour)
					wake.Add((MonoBehaviour)p[1]);
			if (buildDepth > 0)
				pendingWake.AddRange(wake);
			else
			{
				// not-yet-active ones wake when activated
				pendingWake.AddRange(wake.FindAll(m => !m.go.activeInHierarchy));
				Wake(wake.FindAll(m => m.go.activeInHierarchy));
			}
			return (Object)map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map, List<Component[]> pairs)
		{
			GameObject go = new GameObject(src.name, false);
			go.tag = src.tag;
			go.layer = src.layer;
			go.activeSelfFlag = src.activeSelfFlag;
			map[src] = go;
			foreach (Component c in src.components)
			{
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(n);
				if (c is Transform)
				{
					go.tr = (Transform)n;
					go.tr.localPosition = src.tr.localPosition;
					go.tr.localRotation = src.tr.localRotation;
					go.tr.localScale = src.tr.localScale;
					go.tr.parentT = parent;
					if (parent != null)
						parent.children.Add(go.tr);
				}
				else
					pairs.Add(new Component[] { c, n });
				if (n is MonoBehaviour)
					behaviours.Add((MonoBehaviour)n);
				map[c] = n;
			}
			foreach (Transform child in src.tr.children)
				CloneTree(child.gameObject, go.tr, map, pairs);
			return go;
		}

		// Fields the engine would serialize (public or [SerializeField]; all of the engine's own components),
		// with references into the original hierarchy pointed at the clones.
		static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
		{
			for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Object).Assembly && t.Namespace == "UnityEngine";
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized && !engine)
						continue;
					if (!engine && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false))
						continue;
					f.SetValue(dst, Remap(f.GetValue(src), map));
				}
			}
		}

		/// <summary>
		/// Only Object references, arrays and List&lt;T&gt; are rebuilt; any other field value,
		/// such as a serializable class instance or a public Dictionary, ends up shared by the
		/// original and the clone. The engine's serialization gives the clone its own copy of
		/// serializable classes and leaves non-serializable fields at what the constructor set.
		/// </summary>
		static object Remap(object v, Dictionary<object, object> map)
		{
			if (v == null)
				return null;
			object mapped;
			if (v is Object)
				return map.TryGetValue(v, out mapped) ? mapped : v;
			Array a = v as Array;
			if (a != null)
			{
				Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
					n.SetValue(Remap(a.GetValue(i), map), i);
				return n;
			}
			Type vt = v.GetType();
			if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList n = (IList)Activator.CreateInstance(vt);
				foreach (object e in (IList)v)
					n.Add(Remap(e, map));
				return n;
			}
			return v;
		}

		// ---- scenes ----

		internal static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		internal static AsyncOperation LoadLevel(string name)
		{
			AsyncOperation op = new AsyncOperation();
			if (name == null || !scenes.ContainsKey(name))
			{
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return op;
			}
			pendingOps.Add(op);
			if (inStep)
				pendingLoad = name;
			else
				DoLoad(name);
			return op;
		}

		static void DoLoad(string name)
		{
			foreach (GameObject go in objects.ToArray())
				if (Live(go) && go.tr.parent == null && !go.kept)
					DestroyNow(go);
			pendingDestroy.RemoveAll(o => o.destroyed);
			Application.loadedLevelName = name;
			Time.LevelLoaded();
			buildDepth++;
			try
			{
				scenes[name]();
			}
			finally
			{
				buildDepth--;
			}
			FlushPending();
			// then every object hears which level was loaded, as the engine tells them
			int level = new List<string>(scenes.Keys).IndexOf(name);
			foreach (GameObject go in objects.ToArray())
				Send(go, "OnLevelWasLoaded", level);
			foreach (AsyncOperation op in pendingOps)
				op.doneFlag = true;
			pendingOps.Clear();
		}
	}

	public static class Time
	{
		internal static double timeD, levelStart;
		public static float time { get { return (float)timeD; } }
		public static float timeSinceLevelLoad { get { return (float)(timeD - levelStart); } }
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime { get; set; }
		public static float timeScale { get; set; }
		public static int frameCount { get; internal set; }
		public static float maximumDeltaTime { get; set; }

		static Time() { Reset(); }
		internal static void Reset()
		{
			timeD = levelStart = 0;
			deltaTime = 0;
			fixedDeltaTime = 0.02f;
			timeScale = 1;
			frameCount = 0;
			maximumDeltaTime = 0.333f;
		}
		internal static void Advance(double dt)
		{
			deltaTime = (float)dt;
			timeD += dt;
		}
		internal static void LevelLoaded() { levelStart = timeD; }
	}
}
