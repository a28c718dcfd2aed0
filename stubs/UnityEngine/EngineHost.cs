// Stand-in for the Unity player loop: the host's API (scenes, prefabs, frames, input) and the object life cycle behind it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Func<GameObject>> resources = new Dictionary<string, Func<GameObject>>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<(Type, string, Type), (MethodInfo, bool)> receivers = new Dictionary<(Type, string, Type), (MethodInfo, bool)>();
		static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static string pendingScene;
		static bool building;
		static int assetDepth;
		static float fixedTime;

		public static readonly List<Exception> Errors = new List<Exception>();
		public static TextWriter Log = TextWriter.Null;
		public static string PrefsPath = "PlayerPrefs.txt";
		public static bool QuitRequested { get; internal set; }
		public static string CurrentScene { get; private set; }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		// A prefab, built on the first Resources.Load(path) (path case-insensitive); its objects are assets: never awoken or ticked.
		public static void RegisterResource(string path, Func<GameObject> build)
		{
			resources[path] = build;
			loaded.Remove(path);
		}

		// Destroys the scene (DontDestroyOnLoad roots stay), builds the named one, then Awake/OnEnable in creation order.
		public static void LoadScene(string name)
		{
			if (!scenes.TryGetValue(name, out Action build)) throw new ArgumentException("No scene registered as " + name);
			foreach (GameObject g in objects.ToArray()) if ((object)g.transform.par == null && !g.keep && !g.destroyed) Kill(g);
			objects.RemoveAll(g => g.destroyed);
			CurrentScene = name;
			building = true;
			try { build(); }
			finally { building = false; }
			foreach (GameObject g in objects.ToArray()) Transition(g);
		}

		public static void Frame(float dt)
		{
			Time.Advance(dt);
			bool startedAny;
			do
			{
				startedAny = false;
				foreach (MonoBehaviour m in Behaviours())
				{
					if (!m.awoken || m.started || !m.on || !m.go.live || m.destroyed) continue;
					m.started = startedAny = true;
					Send(m, "Start", null);
				}
			} while (startedAny);
			if (Time.fixedStep > 0)
			{
				fixedTime += Time.deltaTime;
				while (fixedTime >= Time.fixedStep)
				{
					fixedTime -= Time.fixedStep;
					Time.inFixedStep = true;
					CallAll("FixedUpdate");
					PhysicsWorld.Step(Time.fixedStep);
					Time.inFixedStep = false;
				}
			}
			CallAll("Update");
			RunCoroutines();
			CallAll("LateUpdate");
			// Components such as Animation are ticked after LateUpdate here, while Unity evaluates
			// animations between Update and LateUpdate.
			foreach (GameObject g in objects)
				if (g.live) foreach (Component c in g.components) if (c is Behaviour b && b.on) c.Tick();
			// Tweens advance after LateUpdate here, while DOTween updates default tweens during
			// Unity's Update.
			DG.Tweening.DOTween.Tick(Time.deltaTime, dt);
			while (pendingDestroy.Count > 0)
			{
				Object[] batch = pendingDestroy.ToArray();
				pendingDestroy.Clear();
				foreach (Object o in batch) DestroyNow(o);
			}
			objects.RemoveAll(g => g.destroyed);
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				try { LoadScene(scene); }
				catch (Exception e) { Error(e); }
			}
			Input.Clear();
		}

		// Input for the next frame only.
		public static void SetTouch(TouchPhase phase, Vector2 position, Vector2 deltaPosition)
		{
			Input.touchList = new[] { new Touch { phase = phase, position = position, deltaPosition = deltaPosition } };
		}
		public static void ButtonUp(string name) { Input.buttonsUp.Add(name); }
		public static void KeyDown(KeyCode key) { Input.keysDown.Add(key); }

		public static void SetScreen(int width, int height, float dpi)
		{
			Screen.w = width;
			Screen.h = height;
			Screen.d = dpi;
		}

		public static IEnumerable<GameObject> Roots
		{
			get
			{
				List<GameObject> roots = new List<GameObject>();
				foreach (GameObject g in objects) if ((object)g.transform.par == null && !g.destroyed) roots.Add(g);
				return roots;
			}
		}

		public static void ReloadPrefs() { PlayerPrefs.Drop(); }

		public static void ApplicationPause(bool paused)
		{
			foreach (MonoBehaviour m in Behaviours()) if (!m.destroyed) Send(m, "OnApplicationPause", paused);
		}

		// For tests: forget everything (no OnDestroy), back to a fresh engine with prefs reloaded from PrefsPath.
		public static void Reset()
		{
			foreach (GameObject g in objects)
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
			objects.Clear();
			scenes.Clear();
			resources.Clear();
			loaded.Clear();
			coroutines.Clear();
			pendingDestroy.Clear();
			pendingScene = null;
			CurrentScene = null;
			building = false;
			assetDepth = 0;
			fixedTime = 0;
			Input.Clear();
			SetScreen(1280, 720, 326);
			Time.Reset();
			PhysicsWorld.Reset();
			DG.Tweening.DOTween.tweens.Clear();
			Errors.Clear();
			QuitRequested = false;
			PlayerPrefs.Drop();
			CytarenSdk.InterstitialsShown = CytarenSdk.VideosShown = 0;
			BillingPlugin.AnswerPaid = false;
			BillingPlugin.Requests = 0;
		}

		// ---- life cycle ----

		internal static void Error(Exception e)
		{
			Errors.Add(e);
			Log.WriteLine("Exception: " + e);
		}

		internal static void Created(GameObject g)
		{
			if (assetDepth > 0) { g.isAsset = true; return; }
			objects.Add(g);
			g.live = !building;
		}

		internal static List<GameObject> Subtree(GameObject root)
		{
			List<GameObject> list = new List<GameObject>();
			Collect(root.transform, list);
			return list;
		}
		static void Collect(Transform t, List<GameObject> list)
		{
			list.Add(t.go);
			foreach (Transform c in t.children) Collect(c, list);
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in objects) if (g.live) foreach (Component c in g.components) if (c is MonoBehaviour m) list.Add(m);
			return list;
		}

		static void CallAll(string message)
		{
			foreach (MonoBehaviour m in Behaviours()) if (m.started && m.on && m.go.live && !m.destroyed) Send(m, message, null);
		}

		// Calls the named method (any access; no parameter, or one that accepts arg) and records what it throws.
		internal static bool Send(MonoBehaviour m, string message, object arg)
		{
			(Type, string, Type) key = (m.GetType(), message, arg?.GetType());
			if (!receivers.TryGetValue(key, out (MethodInfo method, bool takesArg) r)) receivers[key] = r = FindReceiver(key.Item1, message, key.Item3);
			if (r.method == null) return false;
			try
			{
				object result = r.method.Invoke(m, BindingFlags.DoNotWrapExceptions, null, r.takesArg ? new[] { arg } : null, null);
				if (result is IEnumerator routine) m.StartCoroutine(routine);
			}
			catch (Exception e) { Error(e); }
			return true;
		}
		static (MethodInfo, bool) FindReceiver(Type type, string name, Type argType)
		{
			MethodInfo noArg = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (mi.Name != name || mi.IsGenericMethodDefinition) continue;
					ParameterInfo[] ps = mi.GetParameters();
					if (ps.Length == 1 && argType != null && ps[0].ParameterType.IsAssignableFrom(argType)) return (mi, true);
					if (ps.Length == 0 && noArg == null) noArg = mi;
				}
			return (noArg, false);
		}

		// Awake once, then OnEnable if enabled and the object is live.
		internal static void Wake(Component c)
		{
			if (!c.awoken)
			{
				c.awoken = true;
				if (c is MonoBehaviour m) Send(m, "Awake", null);
			}
			if (c is Behaviour b && b.on && !b.enableSent && !b.destroyed && b.go.live)
			{
				b.enableSent = true;
				if (b is MonoBehaviour m) Send(m, "OnEnable", null);
			}
		}

		internal static void Disable(Behaviour b)
		{
			if (!b.enableSent) return;
			b.enableSent = false;
			if (b is MonoBehaviour m) Send(m, "OnDisable", null);
		}

		// After an activation change under root: wake what became active, disable what became inactive.
		internal static void Refresh(GameObject root)
		{
			if (building || root.isAsset) return;
			foreach (GameObject g in Subtree(root)) Transition(g);
		}
		static void Transition(GameObject g)
		{
			bool live = !g.destroyed && g.activeInHierarchy;
			if (live == g.live) return;
			if (!live) { Sleep(g); return; }
			g.live = true;
			foreach (Component c in g.components.ToArray())
			{
				if (!g.live) break;
				Wake(c);
			}
		}
		// Inactive: OnDisable, and the coroutines of its behaviours stop.
		static void Sleep(GameObject g)
		{
			g.live = false;
			foreach (Component c in g.components.ToArray())
			{
				// as Unity takes an inactive body out of the simulation, a force added before is dropped
				if (c is Rigidbody r) r.force = Vector3.zero;
				if (c is Behaviour b) Disable(b);
				if (c is MonoBehaviour m) StopCoroutines(m);
			}
		}

		// ---- coroutines and Invoke ----

		internal static Coroutine StartCoroutine(MonoBehaviour m, IEnumerator routine)
		{
			if (routine == null) return null;
			if (m.go.isAsset || !m.go.activeInHierarchy)
			{
				Debug.LogWarning("Coroutine couldn't be started because the game object '" + m.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = m, routine = routine };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour m)
		{
			foreach (Coroutine c in coroutines) if (ReferenceEquals(c.owner, m) && !c.isInvoke) c.done = true;
		}

		// Runs to the next yield and records what to wait for.
		static void Step(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Error(e); more = false; }
			if (!more || c.done) { c.done = true; return; }
			object y = c.routine.Current;
			c.frame = Time.frameCount;
			// Any other yielded value, WaitForEndOfFrame included, waits for the next frame here,
			// while Unity resumes WaitForEndOfFrame at the end of the same frame.
			c.wake = y is WaitForSeconds w ? Time.time + w.seconds : float.NegativeInfinity;
			c.wait = y as Coroutine;
			if (y is IEnumerator nested) c.wait = c.owner.StartCoroutine(nested);
		}

		// Resumes what is due: not before the next frame, after WaitForSeconds in scaled time, after a waited-for coroutine ends.
		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (c.owner == null) c.done = true;
				else if (Time.frameCount > c.frame && Time.time >= c.wake && (c.wait == null || c.wait.done)) Step(c);
			}
			coroutines.RemoveAll(c => c.done);
		}

		// ---- Instantiate, Destroy, Resources ----

		internal static Object Instantiate(Object original)
		{
			if ((object)original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.go;
			if ((object)src == null) return original.CloneAsset();
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<(Component, Component)> pairs = new List<(Component, Component)>();
			foreach (GameObject s in Subtree(src))
			{
				GameObject d = new GameObject(s.name) { tag = s.tag };
				d.self = s.self;
				d.live = false;
				map[s] = d;
				map[s.transform] = d.transform;
				d.transform.CopyLocal(s.transform);
				if (!ReferenceEquals(s, src)) d.transform.Attach((Transform)map[s.transform.par]);
				foreach (Component c in s.components)
				{
					if (c is Transform) continue;
					Component n = (Component)Activator.CreateInstance(c.GetType(), true);
					n.go = d;
					d.components.Add(n);
					map[c] = n;
					pairs.Add((c, n));
				}
			}
			foreach ((Component c, Component n) in pairs) CopyFields(c, n, map);
			GameObject root = (GameObject)map[src];
			root.name = src.name + "(Clone)";
			root.transform.position = src.transform.position;
			root.transform.rotation = src.transform.rotation;
			Refresh(root);
			return map[original];
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour b) ((Behaviour)to).on = b.on;
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.Attributes & FieldAttributes.NotSerialized) == 0 && Copyable(f.FieldType)) f.SetValue(to, Remap(f.GetValue(from), map));
		}

		// What Unity would serialize: values, strings, engine objects, arrays and lists. Other references keep the copy's own initial value.
		static bool Copyable(Type t)
		{
			// Plain [Serializable] classes, which Unity copies, are not copied here; the clone
			// keeps the values its constructor gave it.
			return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.IsArray
				|| (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>));
		}

		// References into the copied tree point at the copy; arrays and lists are copied element by element.
		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (v is Array a)
			{
				Array copy = (Array)a.Clone();
				if (a.Rank == 1 && !a.GetType().GetElementType().IsValueType)
					for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			if (v is IList list)
			{
				IList copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in list) copy.Add(Remap(e, map));
				return copy;
			}
			return v;
		}

		// Carried out at the end of the frame.
		internal static void Destroy(Object obj)
		{
			// Destroying a Transform is silently ignored here, while Unity refuses it with an
			// error message.
			if (Object.Alive(obj) && !(obj is Transform)) pendingDestroy.Add(obj);
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject g) Kill(g);
			else if (obj is Component c)
			{
				if (c is Behaviour b) Disable(b);
				if (c is MonoBehaviour m && m.awoken) Send(m, "OnDestroy", null);
				c.destroyed = true;
				c.go.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void Kill(GameObject root)
		{
			List<GameObject> nodes = Subtree(root);
			foreach (GameObject g in nodes)
			{
				if (g.live) Sleep(g);
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour m && m.awoken && !m.destroyed) Send(m, "OnDestroy", null);
			}
			foreach (GameObject g in nodes)
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
			root.transform.Attach(null);
		}

		// A registered prefab, else a blank placeholder texture named by the path (one per path).
		internal static Object LoadResource(string path)
		{
			if (loaded.TryGetValue(path, out Object o)) return o;
			// An unregistered path falls through to a 1×1 placeholder texture here, while Unity's
			// Resources.Load returns null.
			if (resources.TryGetValue(path, out Func<GameObject> build))
			{
				assetDepth++;
				try { o = build(); }
				finally { assetDepth--; }
			}
			else o = new Texture2D(1, 1) { name = path };
			loaded[path] = o;
			return o;
		}
	}
}
