// Stand-in for the engine's player loop and its static services (Time, Input, Application, Screen,
// Resources, Debug, PlayerPrefs). Host is the part a start program or a test drives: it registers
// scenes and prefabs, loads the first scene, sets the input of each frame and steps the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 1f / 60f;
		public const float FixedStep = 0.02f;

		internal static List<GameObject> objects = new List<GameObject>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static List<string> sceneOrder = new List<string>();
		static Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
		static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static List<Component> deferred;
		static bool buildingPrefab;
		static List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<InvokeEntry> invokes = new List<InvokeEntry>();
		static List<Object> destroyQueue = new List<Object>();
		static string sceneToLoad;
		static float fixedAccumulator;
		static Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();

		public static int frame;
		public static bool quit;
		/// <summary>The keys held in the current frame; the host sets them before Step.</summary>
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> previousKeys = new HashSet<KeyCode>();
		/// <summary>Whether the "Fire1" button (the pointer) is held in the current frame.</summary>
		public static bool fire1;
		internal static bool previousFire1;
		public static Vector3 mousePosition;
		/// <summary>The labels GUI.Label drew in the last frame.</summary>
		public static List<string> labels = new List<string>();
		internal static List<string> drawingLabels = new List<string>();
		/// <summary>The textures GUI.DrawTexture drew in the last frame, each with its rect.</summary>
		public static List<string> textures = new List<string>();
		internal static List<string> drawingTextures = new List<string>();
		/// <summary>What was asked of the device: URLs opened, movies played, cursors set.</summary>
		public static List<string> requests = new List<string>();
		public static string resourcesFolder = Path.Combine(AppContext.BaseDirectory, "Resources");

		class InvokeEntry
		{
			public MonoBehaviour owner;
			public string method;
			public float due, rate;
		}

		/// <summary>Forgets every object, scene, prefab, time and input, as at a fresh start.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects.Clear(); scenes.Clear(); sceneOrder.Clear(); prefabBuilders.Clear(); prefabs.Clear();
			pendingStart.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear();
			deferred = null; buildingPrefab = false; sceneToLoad = null; fixedAccumulator = 0;
			frame = 0; quit = false; keys.Clear(); previousKeys.Clear(); fire1 = previousFire1 = false;
			mousePosition = Vector3.zero; labels.Clear(); drawingLabels.Clear(); textures.Clear(); drawingTextures.Clear(); requests.Clear();
			Time.Reset();
			Application.loadedLevelName = null;
			Application.loadedLevel = 0;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Random.generator = new System.Random(0);
			Physics.contacts.Clear();
			PlayerPrefs.Reset();
			UnityEngine.Advertisements.Advertisement.Reset();
			AdmobAdLib.AdmobAd.Reset();
			FB.posts.Clear();
			GA.API.Design.events.Clear();
		}

		/// <summary>The active objects at the top of the hierarchy, in the order they were made.</summary>
		public static List<GameObject> Roots() { return objects.Where(g => !g.destroyed && (object)g.transform.parent == null && g.activeInHierarchy).ToList(); }

		public static void RegisterScene(string name, Action build)
		{
			if (!scenes.ContainsKey(name)) sceneOrder.Add(name);
			scenes[name] = build;
		}
		public static void RegisterPrefab(string path, Func<GameObject> build) { prefabBuilders[path] = build; }
		public static int SceneIndex(string name) { return sceneOrder.IndexOf(name); }

		/// <summary>Loads the first scene at once: its objects are built and awake, their Start waits for the first frame.</summary>
		public static void LoadFirstScene(string name) { LoadSceneNow(name, false); }

		internal static void LoadScene(string name) { sceneToLoad = name; }

		static void LoadSceneNow(string name, bool notify)
		{
			if (!scenes.ContainsKey(name))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not registered");
				return;
			}
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && (object)go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
			deferred = new List<Component>();
			scenes[name]();
			List<Component> built = deferred;
			deferred = null;
			Application.loadedLevelName = name;
			Application.loadedLevel = SceneIndex(name);
			Wake(built);
			if (notify)
				foreach (MonoBehaviour b in Behaviours()) Send(b, "OnLevelWasLoaded", new object[] { Application.loadedLevel }, false);
		}

		internal static void Register(GameObject go)
		{
			if (buildingPrefab) go.isPrefab = true;
			else objects.Add(go);
		}

		internal static void Added(Component c)
		{
			if (c.gameObject.isPrefab) return;
			if (deferred != null) { deferred.Add(c); return; }
			Wake(new List<Component> { c });
		}

		static void Wake(List<Component> list)
		{
			foreach (Component c in list)
				if (!c.awakened && !c.destroyed && c.gameObject.activeInHierarchy)
				{
					c.awakened = true;
					if (c is MonoBehaviour)
					{
						pendingStart.Add((MonoBehaviour)c);
						Call(c, "Awake", null);
					}
				}
			foreach (Component c in list)
			{
				Behaviour b = c as Behaviour;
				if (b != null && b.awakened && b.isActiveAndEnabled) Send(b, "OnEnable", null, true);
			}
		}

		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			List<Component> all = new List<Component>();
			foreach (GameObject g in go.transform.Hierarchy())
				if (g.activeSelf) all.AddRange(g.components);
			if (nowActive)
			{
				List<Component> awake = all.Where(c => c.awakened).ToList();
				Wake(all.Where(c => !c.awakened).ToList());
				foreach (Component c in awake)
					if (c is Behaviour && ((Behaviour)c).isActiveAndEnabled) Send((Behaviour)c, "OnEnable", null, true);
			}
			else
				foreach (Component c in all)
					if (c.awakened && c is Behaviour && ((Behaviour)c).enabled && !c.destroyed) Call(c, "OnDisable", null);
		}

		// ---- Messages ----

		internal static MethodInfo Method(Type type, string name, int parameters)
		{
			string key = type.FullName + ":" + name + ":" + parameters;
			MethodInfo found;
			if (methodCache.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == parameters) { found = m; break; }
			methodCache[key] = found;
			return found;
		}

		internal static object Call(Component target, string name, object[] args)
		{
			MethodInfo m = Method(target.GetType(), name, args == null ? 0 : args.Length);
			if (m == null) return null;
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + target.GetType().Name + "." + name + "\n" + e.InnerException.StackTrace);
				return null;
			}
		}

		// Sends a message to a behaviour that is enabled on an active object (or, with evenDisabled, to any awake one).
		internal static void Send(Behaviour b, string name, object[] args, bool evenDisabled)
		{
			if (b.destroyed || !b.gameObject.activeInHierarchy) return;
			if (!evenDisabled && !b.enabled) return;
			Call(b, name, args);
		}

		internal static void SendMessage(GameObject go, string name)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) Call(c, name, null);
		}

		internal static void SendToObject(GameObject go, string name, object arg)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour) Send((MonoBehaviour)c, name, new object[] { arg }, false);
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour && !c.destroyed) list.Add((MonoBehaviour)c);
			return list;
		}

		// ---- Finding ----

		internal static GameObject Find(string name)
		{
			foreach (GameObject go in objects)
				if (!go.destroyed && go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		internal static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in objects)
				if (!go.destroyed && go.activeInHierarchy)
				{
					Component c = go.GetComponent(type);
					if (c != null) return c;
				}
			return null;
		}

		internal static IEnumerable<T> All<T>() where T : Component
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (!c.destroyed && c is T) yield return (T)c;
		}

		// ---- Creating and destroying ----

		internal static Object Resource(string path)
		{
			GameObject prefab;
			if (prefabs.TryGetValue(path, out prefab)) return prefab;
			Func<GameObject> build;
			if (!prefabBuilders.TryGetValue(path, out build)) return null;
			buildingPrefab = true;
			try { prefab = build(); }
			finally { buildingPrefab = false; }
			prefabs[path] = prefab;
			return prefab;
		}

		internal static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			bool wasDeferred = deferred != null;
			if (!wasDeferred) deferred = new List<Component>();
			List<Component> created = deferred;
			GameObject copy = Clone(source, null, map, pairs);
			Func<object, object> remap = null;
			remap = value => Remap(value, map, remap);
			foreach (KeyValuePair<Component, Component> pair in pairs)
			{
				pair.Value.CopyFrom(pair.Key, remap);
				// Only public fields of game scripts are copied, unlike Unity, which also copies
				// private fields marked [SerializeField].
				if (pair.Key.GetType().Assembly != typeof(Host).Assembly)
					for (Type t = pair.Key.GetType(); t != null && t.Assembly != typeof(Host).Assembly; t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
							f.SetValue(pair.Value, remap(f.GetValue(pair.Key)));
			}
			if (!wasDeferred)
			{
				deferred = null;
				Wake(created);
			}
			if (original is GameObject) return copy;
			return (Object)map[original];
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			// The copy keeps the source's name, unlike Unity, which appends "(Clone)" to the name
			// of an instantiated object.
			GameObject go = new GameObject(source.name);
			go.layer = source.layer;
			go.active = source.active;
			go.transform.SetParent(parent, false);
			map[source] = go;
			map[source.transform] = go.transform;
			pairs.Add(new KeyValuePair<Component, Component>(source.transform, go.transform));
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType());
				copy.gameObject = go;
				go.components.Add(copy);
				map[c] = copy;
				pairs.Add(new KeyValuePair<Component, Component>(c, copy));
				if (deferred != null) deferred.Add(copy);
			}
			foreach (Transform child in source.transform.children)
				Clone(child.gameObject, go.transform, map, pairs);
			return go;
		}

		static object Remap(object value, Dictionary<Object, Object> map, Func<object, object> remap)
		{
			if (value == null) return null;
			Object o = value as Object;
			if (!ReferenceEquals(o, null))
			{
				Object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			Array array = value as Array;
			if (array != null)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(remap(array.GetValue(i)), i);
				return copy;
			}
			Type type = value.GetType();
			if (type.IsClass && type.IsSerializable && type != typeof(string))
			{
				object copy = Activator.CreateInstance(type, true);
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
					f.SetValue(copy, remap(f.GetValue(value)));
				return copy;
			}
			return value;
		}

		internal static void Destroy(Object obj, bool immediate)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			if (immediate) DestroyNow(obj);
			else if (!destroyQueue.Contains(obj)) destroyQueue.Add(obj);
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			Component single = obj as Component;
			if (single is Transform) { go = single.gameObject; single = null; }
			bool whole = !ReferenceEquals(go, null);
			if (!whole && ReferenceEquals(single, null)) { obj.destroyed = true; return; }
			List<GameObject> gos = whole ? go.transform.Hierarchy().ToList() : new List<GameObject>();
			List<Component> comps = whole ? gos.SelectMany(g => g.components).ToList() : new List<Component> { single };
			foreach (Component c in comps)
				if (c.awakened && !c.destroyed && c is Behaviour && ((Behaviour)c).isActiveAndEnabled) Call(c, "OnDisable", null);
			foreach (Component c in comps)
				if (c.awakened && !c.destroyed && c is MonoBehaviour) Call(c, "OnDestroy", null);
			foreach (Component c in comps) c.destroyed = true;
			if (!whole)
			{
				single.gameObject.components.Remove(single);
				return;
			}
			foreach (GameObject g in gos)
			{
				g.destroyed = true;
				objects.Remove(g);
			}
			if (!ReferenceEquals(go.transform.parent, null)) go.transform.parent.children.Remove(go.transform);
		}

		// ---- Coroutines and invokes ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = name };
			if (routine == null) return c;
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			c.lastFrame = frame;
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e)
			{
				Debug.LogError(e.GetType().Name + ": " + e.Message + " in a coroutine of " + c.owner.GetType().Name + "\n" + e.StackTrace);
				more = false;
			}
			if (!more) { c.done = true; coroutines.Remove(c); return; }
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			// Any yielded value other than WaitForSeconds resumes on the next frame, unlike Unity,
			// which waits for a yielded Coroutine to finish.
			c.waitUntil = wait != null ? Time.time + wait.seconds : 0;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string name)
		{
			coroutines.RemoveAll(c => c.owner == owner && (name == null || c.methodName == name));
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float rate)
		{
			invokes.Add(new InvokeEntry { owner = owner, method = method, due = Time.time + delay, rate = rate });
		}

		internal static void CancelInvokes(MonoBehaviour owner) { invokes.RemoveAll(i => i.owner == owner); }

		// ---- The frame ----

		/// <summary>Runs one frame of 1/60 s of unscaled time.</summary>
		public static void Step()
		{
			frame++;
			Time.BeginFrame();
			foreach (MonoBehaviour b in pendingStart.ToArray())
			{
				if (b.destroyed) { pendingStart.Remove(b); continue; }
				if (!b.isActiveAndEnabled) continue;
				pendingStart.Remove(b);
				b.started = true;
				Call(b, "Start", null);
			}
			fixedAccumulator += FrameTime * Time.timeScale;
			while (fixedAccumulator >= FixedStep - 1e-6f)
			{
				fixedAccumulator -= FixedStep;
				Time.inFixedStep = true;
				Time.fixedTime += FixedStep;
				foreach (MonoBehaviour b in Behaviours()) if (b.started) Send(b, "FixedUpdate", null, false);
				Physics.Step(FixedStep);
				Time.inFixedStep = false;
			}
			foreach (MonoBehaviour b in Behaviours()) if (b.started) Send(b, "Update", null, false);
			// Animators advance by unscaled time and keep playing at timeScale 0, unlike Unity's
			// animators in their default update mode, which follow scaled time.
			foreach (Animator a in All<Animator>()) if (a.enabled) a.Step(Time.unscaledDeltaTime);
			foreach (AudioSource s in All<AudioSource>()) s.Step(Time.unscaledDeltaTime);
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done || !coroutines.Contains(c)) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); continue; }
				if (c.lastFrame == frame || Time.time < c.waitUntil) continue;
				Advance(c);
			}
			foreach (InvokeEntry i in invokes.ToArray())
			{
				if (!invokes.Contains(i)) continue;
				if (i.owner.destroyed) { invokes.Remove(i); continue; }
				if (Time.time < i.due - 1e-5f) continue;
				if (i.rate > 0) i.due += i.rate; else invokes.Remove(i);
				Call(i.owner, i.method, null);
			}
			foreach (MonoBehaviour b in Behaviours()) if (b.started) Send(b, "LateUpdate", null, false);
			drawingLabels = new List<string>();
			drawingTextures = new List<string>();
			foreach (MonoBehaviour b in Behaviours()) if (b.started) Send(b, "OnGUI", null, false);
			labels = drawingLabels;
			textures = drawingTextures;
			while (destroyQueue.Count > 0)
			{
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(o);
			}
			if (sceneToLoad != null)
			{
				string name = sceneToLoad;
				sceneToLoad = null;
				LoadSceneNow(name, true);
			}
			previousKeys = new HashSet<KeyCode>(keys);
			previousFire1 = fire1;
		}

		/// <summary>Runs frames for the given seconds of unscaled time, or until the game quits.</summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames && !quit; i++) Step();
		}
	}

	public static class Time
	{
		static float scale = 1;
		public static float timeScale { get { return scale; } set { scale = value; } }
		/// <summary>
		/// This value does not change inside FixedUpdate, unlike Unity, where Time.time returns the
		/// fixed time there.
		/// </summary>
		public static float time;
		public static float unscaledTime;
		internal static float fixedTime;
		internal static bool inFixedStep;
		public static float deltaTime { get { return inFixedStep ? Host.FixedStep : Host.FrameTime * scale; } }
		/// <summary>
		/// This is always 1/60 s, unlike Unity, which measures the real frame time.
		/// </summary>
		public static float unscaledDeltaTime { get { return Host.FrameTime; } }
		public static float fixedDeltaTime { get { return Host.FixedStep; } }
		internal static void BeginFrame()
		{
			time += Host.FrameTime * scale;
			unscaledTime += Host.FrameTime;
		}
		internal static void Reset() { scale = 1; time = unscaledTime = fixedTime = 0; inFixedStep = false; }
	}

	/// <summary>
	/// Only these keys exist, so Enum.TryParse fails for any other key name.
	/// </summary>
	public enum KeyCode { None, UpArrow, DownArrow, LeftArrow, RightArrow, Escape, Space, Return }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		public static bool GetKey(KeyCode key) { return Host.keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return Host.keys.Contains(key) && !Host.previousKeys.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !Host.keys.Contains(key) && Host.previousKeys.Contains(key); }
		/// <summary>
		/// Only "Fire1" is known and any other name gives false, unlike Unity, which throws an
		/// ArgumentException for a button that is not set up.
		/// </summary>
		public static bool GetButton(string name) { return name == "Fire1" && Host.fire1; }
		public static bool GetButtonDown(string name) { return name == "Fire1" && Host.fire1 && !Host.previousFire1; }
		public static bool GetButtonUp(string name) { return name == "Fire1" && !Host.fire1 && Host.previousFire1; }
		public static Vector3 mousePosition { get { return Host.mousePosition; } }
		// The pointer is one touch while it is pressed, as a tap on the phone: Began on the press frame, Ended on release.
		public static int touchCount { get { return Host.fire1 || Host.previousFire1 ? 1 : 0; } }
		public static Touch GetTouch(int index)
		{
			if (index >= touchCount) throw new ArgumentOutOfRangeException("index", "there are no touches");
			// Moved is never reported: a held pointer is Stationary even when mousePosition
			// changes.
			return new Touch { phase = !Host.fire1 ? TouchPhase.Ended : Host.previousFire1 ? TouchPhase.Stationary : TouchPhase.Began, position = Host.mousePosition };
		}
	}

	public enum RuntimePlatform { OSXEditor, WindowsEditor, OSXPlayer, WindowsPlayer, LinuxPlayer, IPhonePlayer, Android, WP8Player }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }
		/// <summary>
		/// Always LinuxPlayer, whatever the machine.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		/// <summary>The host sets it to play offline.</summary>
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static void LoadLevel(string name) { Host.LoadScene(name); }
		public static void OpenURL(string url)
		{
			// The URL is only recorded and logged, and no browser opens.
			Host.requests.Add("OpenURL " + url);
			Debug.Log("Application.OpenURL: " + url);
		}
		public static void Quit()
		{
			Debug.Log("Application.Quit");
			// This only sets Host.quit, and Program's loops stop on it.
			Host.quit = true;
		}
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Screen
	{
		/// <summary>
		/// A fixed 1280 by 720, not the real display.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		/// <summary>
		/// A plain field that has no effect.
		/// </summary>
		public static int sleepTimeout;
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			Object prefab = Host.Resource(path);
			if (!ReferenceEquals(prefab, null)) return prefab;
			// Any path under Sounds/ gives a new clip named after the rest of the path, even when
			// no such file exists, unlike Unity, which returns null for a missing asset.
			if (path.StartsWith("Sounds/")) return new AudioClip { name = path.Substring(7) };
			// Text files are matched by name without extension in the top Resources folder only,
			// so a path that contains a folder never matches.
			if (Directory.Exists(Host.resourcesFolder))
				foreach (string file in Directory.GetFiles(Host.resourcesFolder))
					if (Path.GetFileNameWithoutExtension(file) == path)
						return new TextAsset { name = path, text = File.ReadAllText(file) };
			return null;
		}
		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
		/// <summary>
		/// This does nothing and returns nothing, unlike Unity, which unloads unreferenced assets
		/// and returns an AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		/// <summary>
		/// Break does not pause and DrawLine draws nothing.
		/// </summary>
		public static void Break() { }
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}

	public static class PlayerPrefs
	{
		/// <summary>The file the preferences are kept in across runs; tests point it at their own.</summary>
		public static string path = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				return values ?? (values = ReadFile(path));
			}
		}
		internal static void Reset() { values = null; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			string v;
			return Values.TryGetValue(key, out v) ? v : defaultValue;
		}
		public static void SetString(string key, string value) { Values[key] = value; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteAll() { Values.Clear(); Save(); }
		/// <summary>
		/// Values reach the file only through Save or DeleteAll, unlike Unity, which also writes
		/// them when the application quits.
		/// </summary>
		public static void Save() { WriteFile(path, Values); }

		// A file of escaped key-value lines; the cloud stand-in keeps its saves the same way.
		internal static Dictionary<string, string> ReadFile(string file)
		{
			Dictionary<string, string> read = new Dictionary<string, string>();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
				{
					int tab = line.IndexOf('\t');
					if (tab > 0) read[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
				}
			return read;
		}
		internal static void WriteFile(string file, Dictionary<string, string> entries)
		{
			File.WriteAllLines(file, entries.Select(p => Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(p.Value)));
		}
	}
}
