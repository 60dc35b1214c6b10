// Stand-in for the game engine's (Unity) built-in components and assets: audio, animation,
// camera, rendering data, physics (box/sphere colliders, raycast, trigger enter), navigation.
// Plain data holders with the few behaviours the game calls; sounds and animations are
// recorded, nothing is rendered or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Texture : Object { public int width = 64, height = 64; }
	public class Texture2D : Texture {
		public Texture2D() { }
		public Texture2D(int w, int h) { width = w; height = h; }
	}
	public class Sprite : Object {
		public Texture2D texture;
		public Rect rect;
		public static Sprite Create(Texture2D t, Rect r, Vector2 pivot) { return new Sprite { texture = t, rect = r }; }
	}
	public class Shader : Object { public static Shader Find(string n) { return new Shader { name = n }; } }
	public class Material : Object {
		public Color color = Color.white;
		public Texture mainTexture;
		public Shader shader;
		public Material() { }
		public Material(Material m) { color = m.color; mainTexture = m.mainTexture; name = m.name; }
		public Material(Shader s) { shader = s; }
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		public void SetColor(string n, Color c) { props[n] = c; if (n == "_Color") color = c; }
		public Color GetColor(string n) { return props.TryGetValue(n, out var v) ? (Color)v : color; }
		public void SetFloat(string n, float v) { props[n] = v; }
		public float GetFloat(string n) { return props.TryGetValue(n, out var v) ? (float)v : 0f; }
		public void SetTexture(string n, Texture t) { props[n] = t; }
		public bool HasProperty(string n) { return true; }
	}
	public class Font : Object { }
	public class Mesh : Object { }
	public class GUISkin : Object { }
	public class GUIStyle { public int fontSize; public Font font; }
	public class Flare : Object { }

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
		public Material sharedMaterial { get { return material; } set { material = value; } }
		public Material[] materials { get { return new[] { material }; } set { if (value.Length > 0) material = value[0]; } }
		public Material[] sharedMaterials { get { return materials; } set { materials = value; } }
		public bool isVisible { get { return enabled; } }
		public UnityEngine.Rendering.ShadowCastingMode shadowCastingMode;
		public bool receiveShadows = true;
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class LineRenderer : Renderer { }
	public class TrailRenderer : Renderer { }
	public class ParticleSystemRenderer : Renderer { }
	public class SpriteRenderer : Renderer { public Sprite sprite; public Color color = Color.white; public bool flipX; }
	public class MeshFilter : Component { public Mesh mesh, sharedMesh; }
	public class ParticleSystem : Component {
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Emit(int n) { }
	}

	public enum LightType { Spot, Directional, Point }
	public class Light : Behaviour { public Color color = Color.white; public float intensity = 1f; public float shadowStrength = 1f; public LightType type; }
	public enum FogMode { Linear = 1, Exponential, ExponentialSquared }
	public static class RenderSettings {
		public static bool fog;
		public static float fogDensity;
		public static Color fogColor;
		public static FogMode fogMode;
		public static Color ambientLight;
		public static Color ambientSkyColor;
		public static Material skybox;
	}

	public class GUITexture : Behaviour {
		public Texture texture;
		public Color color = Color.white;
		public Rect pixelInset;
		public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
	}
	public class GUIText : Behaviour { public string text = ""; }

	public static class Gizmos {
		public static Color color;
		public static void DrawSphere(Vector3 c, float r) { }
		public static void DrawWireSphere(Vector3 c, float r) { }
		public static void DrawLine(Vector3 a, Vector3 b) { }
	}

	// Audio: what sounds is recorded (a muted source, zero volume or a paused listener is silent).
	public class AudioClip : Object {
		public float length = 1f;
		public int samples, frequency = 44100, channels = 1;
		public static AudioClip Create(string name, float length) { return new AudioClip { name = name, length = length }; }
	}
	public static class AudioListener { public static float volume = 1f; public static bool pause; }
	public class AudioListenerComponent : Behaviour { }
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool mute;
		public bool loop;
		public bool playOnAwake = true;
		public float spatialBlend;
		public float priority;
		public float time;
		float startedAt = -1f;
		bool playing, paused;
		public bool isPlaying {
			get {
				if (!playing || paused || gameObject == null || !gameObject.activeInHierarchy) return false;
				if (loop || clip == null) return true;
				return Time.time - startedAt < clip.length / Mathf.Max(0.01f, Mathf.Abs(pitch));
			}
		}
		bool Audible() { return enabled && !mute && volume > 0f && AudioListener.volume > 0f && !AudioListener.pause && gameObject != null && gameObject.activeInHierarchy; }
		void Sound(AudioClip c) { if (c != null && Audible()) Engine.Record(Engine.sounds, "sound: " + c.name + " (" + name + ")"); }
		void OnEnable() { if (playOnAwake && clip != null && !playing) Play(); }
		public void Play() { playing = true; paused = false; startedAt = Time.time; Sound(clip); }
		public void Play(ulong delay) { Play(); }
		public void PlayDelayed(float delay) { Play(); }
		public void PlayOneShot(AudioClip c) { Sound(c); }
		public void PlayOneShot(AudioClip c, float volumeScale) { if (volumeScale > 0f) Sound(c); }
		public void Stop() { playing = false; paused = false; }
		public void Pause() { paused = true; }
		public void UnPause() { paused = false; }
		// True when this source is playing and would be heard.
		public bool audible { get { return isPlaying && Audible(); } }
		public static void PlayClipAtPoint(AudioClip c, Vector3 p) { if (c != null && AudioListener.volume > 0f) Engine.Record(Engine.sounds, "sound: " + c.name); }
	}

	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public class AnimationClip : Object { public float length = 1f; public WrapMode wrapMode; public bool legacy = true; }
	public class AnimationState {
		public string name;
		public AnimationClip clip;
		public float length { get { return clip != null ? clip.length : 0f; } }
		public float speed = 1f;
		public float time;
		public float weight = 1f;
		public bool enabled;
		public WrapMode wrapMode;
		internal float startedAt = -1f;
		public float normalizedTime { get { return length > 0 ? (Time.time - startedAt) * speed / length : 1f; } set { startedAt = Time.time - value * length / Mathf.Max(0.0001f, speed); } }
	}
	// Legacy animation: a clip plays for its length (over speed) from Play.
	public class Animation : Behaviour, System.Collections.IEnumerable {
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		public AnimationClip[] clips = new AnimationClip[0];
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string current;
		public void AddClip(AnimationClip c, string n) { c.name = n; clips = clips.Concat(new[] { c }).ToArray(); }
		public AnimationState this[string n] {
			get {
				if (states.TryGetValue(n, out var s)) return s;
				var c = clips.FirstOrDefault(x => x != null && x.name == n) ?? (clip != null && clip.name == n ? clip : null);
				if (c == null) return null;
				return states[n] = new AnimationState { name = n, clip = c, wrapMode = c.wrapMode };
			}
		}
		public System.Collections.IEnumerator GetEnumerator() { return clips.Select(c => this[c.name]).GetEnumerator(); }
		void Start() { if (playAutomatically && clip != null) Play(); }
		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string n) {
			var s = this[n];
			if (s == null) return false;
			s.startedAt = Time.time; s.enabled = true; current = n;
			Engine.Record(Engine.records, "anim: " + n + " (" + name + ")");
			return true;
		}
		public bool Play(PlayMode mode) { return Play(); }
		public bool Play(string n, PlayMode mode) { return Play(n); }
		public void CrossFade(string n) { Play(n); }
		public void CrossFade(string n, float fade) { Play(n); }
		public void PlayQueued(string n) { Play(n); }
		public void Stop() { foreach (var s in states.Values) s.enabled = false; current = null; }
		public void Stop(string n) { var s = this[n]; if (s != null) s.enabled = false; }
		public void Rewind() { }
		public void Sample() { }
		public bool IsPlaying(string n) {
			var s = this[n];
			if (s == null || !s.enabled) return false;
			var wm = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
			if (wm == WrapMode.Loop || wm == WrapMode.PingPong || wm == WrapMode.ClampForever) return true;
			return (Time.time - s.startedAt) * Mathf.Abs(s.speed) < s.length;
		}
		public bool isPlaying { get { return current != null && IsPlaying(current); } }
	}

	public class RuntimeAnimatorController : Object { }
	public class Avatar : Object { }
	// Animator: parameters are held and read back; Play records the state.
	public class Animator : Behaviour {
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public float speed = 1f;
		public RuntimeAnimatorController runtimeAnimatorController;
		public bool applyRootMotion;
		public void SetBool(string n, bool v) { parameters[n] = v; }
		public bool GetBool(string n) { return parameters.TryGetValue(n, out var v) && (bool)v; }
		public void SetInteger(string n, int v) { parameters[n] = v; }
		public int GetInteger(string n) { return parameters.TryGetValue(n, out var v) ? (int)v : 0; }
		public void SetFloat(string n, float v) { parameters[n] = v; }
		public float GetFloat(string n) { return parameters.TryGetValue(n, out var v) ? (float)v : 0f; }
		public void SetTrigger(string n) { parameters[n] = true; Engine.Record(Engine.records, "trigger: " + n + " (" + name + ")"); }
		public void ResetTrigger(string n) { parameters.Remove(n); }
		public void Play(string state) { Engine.Record(Engine.records, "anim: " + state + " (" + name + ")"); }
		public void Play(string state, int layer) { Play(state); }
		public void Play(string state, int layer, float t) { Play(state); }
		public void CrossFade(string state, float t) { Play(state); }
		public void Rebind() { parameters.Clear(); }
	}

	public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
	public class Camera : Behaviour {
		internal static Camera main_cache;
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f, farClipPlane = 1000f;
		public float depth;
		public bool orthographic;
		public float orthographicSize = 5f;
		public Color backgroundColor;
		public CameraClearFlags clearFlags;
		public int cullingMask = -1;
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }
		public static Camera main { get { return FindGameObjectsTagged("MainCamera"); } }
		static Camera FindGameObjectsTagged(string tag) {
			foreach (var go in GameObject.FindGameObjectsWithTag(tag)) { var c = go.GetComponent<Camera>(); if (c != null && c.enabled) return c; }
			return null;
		}
		public static Camera[] allCameras { get { return (Camera[])FindObjectsOfType(typeof(Camera)); } }
		public static int allCamerasCount { get { return allCameras.Length; } }
		public Ray ScreenPointToRay(Vector3 p) { return ViewportPointToRay(new Vector3(p.x / Screen.width, p.y / Screen.height, 0)); }
		public Ray ViewportPointToRay(Vector3 v) {
			float th = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			var dir = new Vector3((v.x * 2f - 1f) * th * aspect, (v.y * 2f - 1f) * th, 1f);
			return new Ray(transform.position, transform.TransformDirection(dir).normalized);
		}
		public Vector3 WorldToViewportPoint(Vector3 p) {
			var l = transform.InverseTransformDirection(p - transform.position);
			float th = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			if (Mathf.Abs(l.z) < 1e-6f) return new Vector3(0.5f, 0.5f, l.z);
			return new Vector3(l.x / (l.z * th * aspect) * 0.5f + 0.5f, l.y / (l.z * th) * 0.5f + 0.5f, l.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p) { var v = WorldToViewportPoint(p); return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z); }
		public Vector3 ScreenToWorldPoint(Vector3 p) { return transform.position + transform.TransformDirection(new Vector3(0, 0, p.z)); }
	}

	public struct Ray {
		public Vector3 origin;
		Vector3 dir;
		public Vector3 direction { get { return dir; } set { dir = value.normalized; } }
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; dir = direction.normalized; }
		public Vector3 GetPoint(float d) { return origin + dir * d; }
	}

	public struct RaycastHit {
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider != null ? collider.GetComponent<Rigidbody>() : null; } }
	}

	public struct Bounds {
		public Vector3 center, extents;
		public Bounds(Vector3 c, Vector3 size) { center = c; extents = size * 0.5f; }
		public Vector3 size { get { return extents * 2f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
		public bool Intersects(Bounds b) {
			return min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;
		}
		public bool Contains(Vector3 p) { return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z; }
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }
	public class Rigidbody : Component {
		public bool isKinematic, useGravity = true, detectCollisions = true;
		public Vector3 velocity, angularVelocity;
		public float mass = 1f, drag, angularDrag;
		public RigidbodyConstraints constraints;
		public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }
		public void AddForce(Vector3 f, ForceMode m) { velocity += m == ForceMode.Impulse || m == ForceMode.VelocityChange ? f / (m == ForceMode.Impulse ? mass : 1f) : f * Time.deltaTime / mass; }
		public void AddTorque(Vector3 t) { }
		public void AddRelativeForce(Vector3 f) { AddForce(transform.TransformDirection(f)); }
		public void Sleep() { }
		public void WakeUp() { }
		public void MovePosition(Vector3 p) { transform.position = p; }
	}
	public class Collision { public Collider collider; public GameObject gameObject { get { return collider.gameObject; } } public Transform transform { get { return collider.transform; } } }
	public class PhysicMaterial : Object { }

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		public PhysicMaterial material;
		public Rigidbody attachedRigidbody { get { for (var t = transform; t != null; t = t.parent) { var r = t.GetComponent<Rigidbody>(); if (r != null) return r; } return null; } }
		// Local-space box that holds the collider.
		internal virtual Bounds LocalBox() { return new Bounds(Vector3.zero, Vector3.one); }
		public Bounds bounds {
			get {
				var lb = LocalBox();
				Vector3 mn = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), mx = -mn;
				for (int i = 0; i < 8; i++) {
					var c = lb.center + Vector3.Scale(lb.extents, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
					var w = transform.TransformPoint(c);
					mn = Vector3.Min(mn, w); mx = Vector3.Max(mx, w);
				}
				return new Bounds((mn + mx) * 0.5f, mx - mn);
			}
		}
		// Ray against the local box (slab test in the collider's space).
		internal virtual bool Hit(Ray ray, float max, out RaycastHit hit) {
			hit = default(RaycastHit);
			var lb = LocalBox();
			var o = transform.InverseTransformPoint(ray.origin);
			var d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
			float tmin = 0f, tmax = float.MaxValue;
			Vector3 mn = lb.min, mx = lb.max;
			for (int a = 0; a < 3; a++) {
				if (Mathf.Abs(d[a]) < 1e-9f) { if (o[a] < mn[a] || o[a] > mx[a]) return false; continue; }
				float t1 = (mn[a] - o[a]) / d[a], t2 = (mx[a] - o[a]) / d[a];
				if (t1 > t2) { var x = t1; t1 = t2; t2 = x; }
				tmin = Mathf.Max(tmin, t1); tmax = Mathf.Min(tmax, t2);
				if (tmin > tmax) return false;
			}
			var wp = transform.TransformPoint(o + d * tmin);
			float dist = Vector3.Distance(ray.origin, wp);
			if (dist > max) return false;
			hit.point = wp; hit.distance = dist; hit.collider = this; hit.normal = -ray.direction;
			return true;
		}
		public bool Raycast(Ray ray, out RaycastHit hit, float max) { return Hit(ray, max, out hit); }
	}
	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Bounds LocalBox() { return new Bounds(center, size); }
	}
	public class SphereCollider : Collider {
		public Vector3 center;
		public float radius = 0.5f;
		internal override Bounds LocalBox() { return new Bounds(center, Vector3.one * radius * 2f); }
		internal override bool Hit(Ray ray, float max, out RaycastHit hit) {
			hit = default(RaycastHit);
			var c = transform.TransformPoint(center);
			var s = transform.lossyScale;
			float r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
			var oc = ray.origin - c;
			float b = Vector3.Dot(oc, ray.direction), q = oc.sqrMagnitude - r * r, disc = b * b - q;
			if (disc < 0) return false;
			float t = -b - Mathf.Sqrt(disc);
			if (t < 0) t = -b + Mathf.Sqrt(disc);
			if (t < 0 || t > max) return false;
			hit.point = ray.GetPoint(t); hit.distance = t; hit.collider = this; hit.normal = (hit.point - c).normalized;
			return true;
		}
	}
	public class CapsuleCollider : BoxCollider { public float radius = 0.5f, height = 2f; }
	public class MeshCollider : BoxCollider { public Mesh sharedMesh; public bool convex; }
	public class CharacterController : Collider { public bool isGrounded = true; public void Move(Vector3 m) { transform.position += m; } }

	public struct LayerMask {
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
		public static int GetMask(params string[] names) { return -1; }
		public static int NameToLayer(string n) { return 0; }
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		public const int DefaultRaycastLayers = -5;
		internal static readonly HashSet<(Collider, Collider)> inside = new HashSet<(Collider, Collider)>();

		static IEnumerable<Collider> Colliders() {
			foreach (var go in Engine.objects.ToList())
				if (go.activeInHierarchy) foreach (var c in go.components.OfType<Collider>().ToList()) if (c.enabled) yield return c;
		}

		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float max) { return Raycast(ray.origin, ray.direction, out hit, max, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float max, int mask) { return Raycast(ray.origin, ray.direction, out hit, max, mask); }
		public static bool Raycast(Vector3 o, Vector3 d, out RaycastHit hit) { return Raycast(o, d, out hit, float.PositiveInfinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 o, Vector3 d, out RaycastHit hit, float max) { return Raycast(o, d, out hit, max, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 o, Vector3 d, float max) { return Raycast(o, d, out _, max, DefaultRaycastLayers); }
		// Nearest hit of the ray among enabled colliders of active objects in the mask (triggers included, as the engine's default).
		public static bool Raycast(Vector3 o, Vector3 d, out RaycastHit hit, float max, int mask) {
			hit = default(RaycastHit);
			bool any = false;
			var ray = new Ray(o, d);
			foreach (var c in Colliders()) {
				if ((mask & (1 << c.gameObject.layer)) == 0) continue;
				if (c.Hit(ray, max, out var h) && (!any || h.distance < hit.distance)) { hit = h; any = true; }
			}
			return any;
		}
		public static RaycastHit[] RaycastAll(Ray ray, float max = float.PositiveInfinity) {
			var list = new List<RaycastHit>();
			foreach (var c in Colliders()) if (c.Hit(ray, max, out var h)) list.Add(h);
			return list.OrderBy(h => h.distance).ToArray();
		}
		public static Collider[] OverlapSphere(Vector3 p, float r) {
			var b = new Bounds(p, Vector3.one * r * 2f);
			return Colliders().Where(c => c.bounds.Intersects(b)).ToArray();
		}
		public static void IgnoreCollision(Collider a, Collider b) { }

		// Trigger enter/exit between overlapping colliders when one is a trigger and one side has a Rigidbody.
		internal static void StepTriggers() {
			var cs = Colliders().ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < cs.Count; i++)
				for (int j = i + 1; j < cs.Count; j++) {
					var a = cs[i]; var b = cs[j];
					if (!(a.isTrigger || b.isTrigger)) continue;
					if (a.attachedRigidbody == null && b.attachedRigidbody == null) continue;
					if (a.transform.root == b.transform.root) continue;
					if (a.bounds.Intersects(b.bounds)) now.Add((a, b));
				}
			foreach (var p in now) if (!inside.Contains(p)) {
				if (p.Item1 && p.Item2) p.Item1.gameObject.SendMessage("OnTriggerEnter", p.Item2, SendMessageOptions.DontRequireReceiver);
				if (p.Item1 && p.Item2) p.Item2.gameObject.SendMessage("OnTriggerEnter", p.Item1, SendMessageOptions.DontRequireReceiver);
			}
			foreach (var p in inside) if (!now.Contains(p) && p.Item1 && p.Item2) {
				p.Item1.gameObject.SendMessage("OnTriggerExit", p.Item2, SendMessageOptions.DontRequireReceiver);
				p.Item2.gameObject.SendMessage("OnTriggerExit", p.Item1, SendMessageOptions.DontRequireReceiver);
			}
			inside.Clear();
			foreach (var p in now) inside.Add(p);
		}
	}
}

namespace UnityEngine.AI {
	// Moves toward its destination at speed each frame (no mesh: straight lines).
	public class NavMeshAgent : Behaviour {
		public float speed = 3.5f, angularSpeed = 120f, acceleration = 8f, stoppingDistance;
		public bool updateRotation = true, updatePosition = true, autoBraking = true;
		public bool isStopped;
		public Vector3 velocity;
		bool hasPath;
		Vector3 dest;
		public Vector3 destination { get { return dest; } set { dest = value; hasPath = true; } }
		public bool hasPathValue { get { return hasPath; } }
		public bool SetDestination(Vector3 d) { destination = d; return true; }
		public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, dest) : 0f; } }
		public bool pathPending { get { return false; } }
		public bool isOnNavMesh { get { return true; } }
		public void Stop() { isStopped = true; }
		public void Resume() { isStopped = false; }
		public void ResetPath() { hasPath = false; }
		public bool Warp(Vector3 p) { transform.position = p; return true; }
		internal void Move() {
			if (!enabled || isStopped || !hasPath) { velocity = Vector3.zero; return; }
			var pos = transform.position;
			var to = dest - pos;
			if (to.magnitude <= Mathf.Max(stoppingDistance, 0.01f)) { velocity = Vector3.zero; return; }
			var next = Vector3.MoveTowards(pos, dest, speed * Time.deltaTime);
			velocity = Time.deltaTime > 0 ? (next - pos) / Time.deltaTime : Vector3.zero;
			transform.position = next;
			var flat = new Vector3(to.x, 0, to.z);
			if (updateRotation && flat.sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(flat);
		}
	}
}

namespace UnityEngine.Rendering {
	public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
}
