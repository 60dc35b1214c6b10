// Stand-in for the game engine (Unity): the frame loop, scenes, life cycle, coroutines and
// what the engine records (sounds, URLs, logs). Plain: no rendering, no audio output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<string> records = new List<string>();
		public static readonly List<string> sounds = new List<string>();
		public static readonly List<string> urls = new List<string>();
		public static readonly List<string> logs = new List<string>();
		public static bool quit;
		public const float frameTime = 1f / 60f;
		internal static int loading;
		internal static readonly List<GameObject> pendingAwake = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<InvokeCall> invokes = new List<InvokeCall>();
		internal static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<int, string> sceneNames = new Dictionary<int, string>();
		static readonly Dictionary<int, Action> sceneBuilders = new Dictionary<int, Action>();
		internal static int currentScene = -1;
		public static int currentSceneIndex { get { return currentScene; } }
		internal static int pendingScene = -1;
		internal static readonly List<AsyncOperation> asyncLoads = new List<AsyncOperation>();

		public static void Record(List<string> list, string what) {
			if (list != records) list.Add(what);
			records.Add(what);
		}

		public static void Reset() {
			foreach (var go in objects.ToList()) { go.destroyed = true; foreach (var c in go.components) c.destroyed = true; }
			objects.Clear(); pendingAwake.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear();
			records.Clear(); sounds.Clear(); urls.Clear(); logs.Clear();
			sceneNames.Clear(); sceneBuilders.Clear();
			currentScene = -1; pendingScene = -1; asyncLoads.Clear(); loading = 0; quit = false;
			Time.Reset(); Input.touchList.Clear(); Physics.inside.Clear();
			UnityEngine.EventSystems.EventSystem.current = null;
			AudioListener.volume = 1f; AudioListener.pause = false;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}

		public static void RegisterScene(int index, string name, Action build) {
			sceneNames[index] = name; sceneBuilders[index] = build;
		}

		public static int SceneIndex(string name) {
			foreach (var kv in sceneNames) if (kv.Value == name) return kv.Key;
			throw new ArgumentException("scene not registered: " + name);
		}
		public static string SceneName(int index) { return sceneNames.TryGetValue(index, out var n) ? n : ""; }

		// Builds objects in code as a scene file would: fields are wired before Awake runs.
		public static void BeginBuild() { loading++; }
		public static void EndBuild() {
			if (--loading > 0) return;
			var list = pendingAwake.ToList(); pendingAwake.Clear();
			foreach (var go in list) if (!go.destroyed && !go.isAsset && go.activeInHierarchy) go.Activate();
		}

		public static void LoadScene(int index) {
			if (!sceneBuilders.ContainsKey(index)) throw new ArgumentException("scene not registered: " + index);
			Record(records, "scene " + SceneName(index) + " loaded");
			foreach (var go in objects.Where(g => g.transform.parent == null && !g.dontDestroy).ToList()) Object.DestroyNow(go);
			coroutines.RemoveAll(c => c.owner == null || c.owner.gameObject.destroyed);
			invokes.RemoveAll(c => c.owner == null || c.owner.gameObject.destroyed);
			destroys.Clear();
			Physics.inside.Clear();
			currentScene = index;
			BeginBuild();
			sceneBuilders[index]();
			EndBuild();
			foreach (var go in objects.ToList()) if (go.activeInHierarchy) go.SendMessage("OnLevelWasLoaded", index, SendMessageOptions.DontRequireReceiver);
		}

		internal static void RequestLoad(int index) { pendingScene = index; }

		public static void Tick(float seconds) {
			int n = Mathf.Max(1, Mathf.RoundToInt(seconds / frameTime));
			for (int i = 0; i < n && !quit; i++) Step();
		}

		public static void Step() {
			Time.Advance(frameTime);
			var comps = ActiveBehaviours();
			foreach (var b in comps) if (b.enabled && !b.started && b.gameObject.activeInHierarchy && !b.destroyedFlag) { b.started = true; b.Call("Start"); }
			// FixedUpdate runs once per frame on the same 1/60 s step. Unity runs it zero or more
			// times per frame at its own fixed timestep.
			foreach (var b in ActiveBehaviours()) if (b.enabled && b.started && b.gameObject.activeInHierarchy && !b.destroyedFlag) b.Call("FixedUpdate");
			Physics.StepTriggers();
			foreach (var b in ActiveBehaviours()) if (b.enabled && b.started && b.gameObject.activeInHierarchy && !b.destroyedFlag) b.Call("Update");
			NavMeshAgentMove();
			RunInvokes();
			RunCoroutines();
			foreach (var b in ActiveBehaviours()) if (b.enabled && b.started && b.gameObject.activeInHierarchy && !b.destroyedFlag) b.Call("LateUpdate");
			Input.EndFrame();
			EndOfFrame();
		}

		static void NavMeshAgentMove() {
			foreach (var go in objects.ToList()) {
				if (!go.activeInHierarchy) continue;
				foreach (var a in go.components.OfType<UnityEngine.AI.NavMeshAgent>().ToList()) a.Move();
			}
		}

		// Script execution order (the project's settings): lower runs first, 0 by default.
		public static readonly Dictionary<Type, int> executionOrder = new Dictionary<Type, int>();

		internal static List<Behaviour> ActiveBehaviours() {
			var res = new List<Behaviour>();
			foreach (var go in objects.ToList())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (var c in go.components) if (c is Behaviour b) res.Add(b);
			return executionOrder.Count == 0 ? res : res.OrderBy(b => executionOrder.TryGetValue(b.GetType(), out var o) ? o : 0).ToList();
		}

		static void RunInvokes() {
			foreach (var inv in invokes.ToList()) {
				if (!invokes.Contains(inv)) continue;
				if (inv.owner == null || inv.owner.destroyedFlag) { invokes.Remove(inv); continue; }
				if (Time.time + 1e-5f < inv.at) continue;
				invokes.Remove(inv);
				inv.owner.Call(inv.method);
			}
		}

		static void RunCoroutines() {
			foreach (var c in coroutines.ToList()) {
				if (!coroutines.Contains(c)) continue;
				if (c.owner == null || c.owner.destroyedFlag || !c.owner.gameObject.activeInHierarchy) { c.Stop(); continue; }
				if (c.Ready()) c.MoveNext();
			}
		}

		static void EndOfFrame() {
			foreach (var kv in destroys.ToList()) {
				if (Time.time + 1e-5f >= kv.Value) { destroys.Remove(kv); Object.DestroyNow(kv.Key); }
			}
			foreach (var op in asyncLoads.ToList()) {
				// Progress jumps straight to 0.9, and when activation is allowed the load happens
				// at the end of the same frame. Unity raises progress gradually as the scene loads
				// over later frames.
				op.progress = 0.9f;
				if (op.allowSceneActivation) { asyncLoads.Remove(op); pendingScene = op.scene; op.completed = true; }
			}
			if (pendingScene >= 0) { int s = pendingScene; pendingScene = -1; LoadScene(s); }
		}

		// Calls a component's method by name as a wired button or SendMessage would.
		public static bool Call(Component c, string method, object arg = null) { return c is Behaviour b && b.Call(method, arg); }

		// Reflection helpers shared by SendMessage, Invoke and the life cycle.
		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();
		internal static MethodInfo[] Methods(Type t, string name) {
			if (methodCache.TryGetValue((t, name), out var m)) return m;
			var list = new List<MethodInfo>();
			for (var x = t; x != null && x != typeof(MonoBehaviour) && x != typeof(object); x = x.BaseType)
				list.AddRange(x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(mi => mi.Name == name && mi.GetParameters().Length <= 1));
			return methodCache[(t, name)] = list.ToArray();
		}
	}

	internal class InvokeCall {
		public MonoBehaviour owner; public string method; public float at;
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }

	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal string methodName;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		object waiting;
		float waitUntil;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string name) {
			this.owner = owner; methodName = name; stack.Push(routine);
		}

		internal void Stop() { done = true; Engine.coroutines.Remove(this); }

		internal bool Ready() {
			if (waiting == null) return true;
			if (waiting is WaitForSeconds) return Time.time + 1e-5f >= waitUntil;
			if (waiting is Coroutine c) return c.done;
			if (waiting is AsyncOperation op) return op.isDone;
			return true;
		}

		// Runs the routine until its next yield; nested enumerators run inside.
		internal void MoveNext() {
			while (stack.Count > 0) {
				if (done) return;
				var top = stack.Peek();
				bool more;
				more = top.MoveNext();
				if (done) return;
				if (!more) { stack.Pop(); continue; }
				var cur = top.Current;
				if (cur is IEnumerator inner) { stack.Push(inner); continue; }
				waiting = cur;
				if (cur is WaitForSeconds ws) waitUntil = Time.time + ws.seconds;
				return;
			}
			done = true;
			Engine.coroutines.Remove(this);
		}
	}

	public class AsyncOperation : YieldInstruction {
		internal int scene;
		internal bool completed;
		public float progress;
		public bool allowSceneActivation = true;
		public bool isDone { get { return completed; } }
	}

	public static class Time {
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1f;
		public static int frameCount;
		internal static void Advance(float dt) {
			// The step is the fixed frameTime passed in by Step. Unity's deltaTime is the real
			// time elapsed since the last frame.
			deltaTime = dt * timeScale;
			time += deltaTime; frameCount++;
		}
		internal static void Reset() { time = deltaTime = 0; timeScale = 1f; frameCount = 0; }
	}

	public static class Debug {
		public static void Log(object message) { Engine.Record(Engine.logs, "log: " + message); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogError(object message) { Engine.Record(Engine.logs, "error: " + message); }
		public static void LogError(object message, Object context) { LogError(message); }
		/// <summary>
		/// Debug drawing does nothing here; Unity draws the ray or line in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor, WebGLPlayer }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application {
		/// <summary>
		/// Defaults to Android and version 1.0 whatever machine runs the code; Unity reports the
		/// real platform and the build's version.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static bool isPlaying = true;
		public static string version = "1.0";
		public static int loadedLevel { get { return Engine.currentScene; } }
		public static void OpenURL(string url) { Engine.Record(Engine.urls, "url: " + url); }
		/// <summary>
		/// Nothing exits here: the flag only stops Engine.Tick's loop.
		/// </summary>
		public static void Quit() { Engine.quit = true; Engine.Record(Engine.records, "application quit"); }
		public static void LoadLevel(int index) { Engine.RequestLoad(index); }
		public static void LoadLevel(string name) { Engine.RequestLoad(Engine.SceneIndex(name)); }
		public static AsyncOperation LoadLevelAsync(int index) { return SceneManagement.SceneManager.LoadSceneAsync(index); }
		public static AsyncOperation LoadLevelAsync(string name) { return SceneManagement.SceneManager.LoadSceneAsync(name); }
	}

	public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = 3 }
	public static class Screen {
		/// <summary>
		/// Defaults to 1280 by 720 unless the host sets it; Unity reports the real display size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch {
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	// Touches are injected by the host; each lasts one frame.
	public static class Input {
		internal static readonly List<Touch> touchList = new List<Touch>();
		public static int touchCount { get { return touchList.Count; } }
		public static Touch GetTouch(int index) { return touchList[index]; }
		public static Touch[] touches { get { return touchList.ToArray(); } }
		public static void AddTouch(Touch t) { touchList.Add(t); }
		/// <summary>
		/// A held finger must be added again on every frame with its own phase. Unity keeps
		/// tracking a touch through its phases.
		/// </summary>
		internal static void EndFrame() { touchList.Clear(); }
	}

	public static class PlayerPrefs {
		// Kept in a file so a second start sees what the first saved.
		public static string path = Environment.GetEnvironmentVariable("GAME_PREFS") ?? System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game_prefs.txt");
		static Dictionary<string, string> data;
		static string loadedFrom;

		static Dictionary<string, string> Data() {
			if (data != null && loadedFrom == path) return data;
			data = new Dictionary<string, string>(); loadedFrom = path;
			if (System.IO.File.Exists(path))
				foreach (var line in System.IO.File.ReadAllLines(path)) {
					int i = line.IndexOf('\t');
					if (i > 0) data[Uri.UnescapeDataString(line.Substring(0, i))] = Uri.UnescapeDataString(line.Substring(i + 1));
				}
			return data;
		}
		public static void Save() {
			System.IO.File.WriteAllLines(path, Data().Select(kv => Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value)));
		}
		/// <summary>
		/// Each set rewrites the whole file at once. Unity keeps changes in memory until Save is
		/// called or the application quits.
		/// </summary>
		static void Set(string key, string v) { Data()[key] = v; Save(); }
		public static bool HasKey(string key) { return Data().ContainsKey(key); }
		public static void DeleteAll() { Data().Clear(); Save(); }
		public static void SetInt(string key, int v) { Set(key, "i" + v); }
		public static void SetFloat(string key, float v) { Set(key, "f" + v.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string v) { Set(key, "s" + v); }
		public static int GetInt(string key, int def = 0) {
			if (!Data().TryGetValue(key, out var v) || v[0] != 'i') return def;
			return int.Parse(v.Substring(1));
		}
		public static float GetFloat(string key, float def = 0f) {
			if (!Data().TryGetValue(key, out var v) || v[0] != 'f') return def;
			return float.Parse(v.Substring(1), System.Globalization.CultureInfo.InvariantCulture);
		}
		public static string GetString(string key, string def = "") {
			if (!Data().TryGetValue(key, out var v) || v[0] != 's') return def;
			return v.Substring(1);
		}
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public int buildIndex;
		public string name;
	}
	public static class SceneManager {
		public static Scene GetActiveScene() { return new Scene { buildIndex = Engine.currentScene, name = Engine.SceneName(Engine.currentScene) }; }
		public static void LoadScene(int index) { Engine.RequestLoad(index); }
		public static void LoadScene(string name) { Engine.RequestLoad(Engine.SceneIndex(name)); }
		public static AsyncOperation LoadSceneAsync(int index) {
			var op = new AsyncOperation { scene = index };
			Engine.asyncLoads.Add(op);
			return op;
		}
		public static AsyncOperation LoadSceneAsync(string name) { return LoadSceneAsync(Engine.SceneIndex(name)); }
	}
}
