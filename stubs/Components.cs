// Stand-in for the game engine's (Unity) built-in components and assets: audio, animation,
// camera, rendering data, physics (box/sphere colliders, raycast, trigger enter), navigation.
// Plain data holders with the few behaviours the game calls; sounds and animations are
// recorded, nothing is rendered or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Sprite : Object { public Texture2D texture; }
	public class Material : Object {
		public Color color = Color.white;
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		public void SetFloat(string n, float v) { props[n] = v; }
		public float GetFloat(string n) { return props.TryGetValue(n, out var v) ? (float)v : 0f; }
	}
	public class Font : Object { }
	public class GUISkin : Object { }
	public class GUIStyle { }

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
		public UnityEngine.Rendering.ShadowCastingMode shadowCastingMode;
		public bool receiveShadows = true;
	}
	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer { public Sprite sprite; public Color color = Color.white; }

	public class Light : Behaviour { public Color color = Color.white; public float intensity = 1f; }
	public static class RenderSettings {
		public static float fogDensity;
		public static Color fogColor;
		public static Color ambientLight;
		public static Material skybox;
	}

	public class GUITexture : Behaviour {
		public Texture texture;
		public Color color = Color.white;
		public Rect pixelInset;
		public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
	}

	public static class Gizmos {
		public static Color color;
		/// <summary>
		/// Draws nothing in this stub; Unity draws a solid sphere gizmo in the Scene view.
		/// </summary>
		public static void DrawSphere(Vector3 c, float r) { }
	}

	// Audio: what sounds is recorded (a muted source, zero volume or a paused listener is silent).
	public class AudioClip : Object {
		public float length = 1f;
	}
	public static class AudioListener { public static float volume = 1f; public static bool pause; }
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool mute;
		public bool loop;
		public bool playOnAwake = true;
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
		public void PlayOneShot(AudioClip c) { Sound(c); }
		public void PlayOneShot(AudioClip c, float volumeScale) { if (volumeScale > 0f) Sound(c); }
		public void Stop() { playing = false; paused = false; }
		public void Pause() { paused = true; }
		// True when this source is playing and would be heard.
		public bool audible { get { return isPlaying && Audible(); } }
	}

	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public class AnimationClip : Object { public float length = 1f; public WrapMode wrapMode; }
	public class AnimationState {
		public string name;
		public AnimationClip clip;
		public float length { get { return clip != null ? clip.length : 0f; } }
		public float speed = 1f;
		public bool enabled;
		public WrapMode wrapMode;
		internal float startedAt = -1f;
	}
	// Legacy animation: a clip plays for its length (over speed) from Play.
	public class Animation : Behaviour {
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		public AnimationClip[] clips = new AnimationClip[0];
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string current;
		/// <summary>
		/// This stub renames the clip itself to n. Unity keeps the clip's own name and registers a
		/// state called n.
		/// </summary>
		public void AddClip(AnimationClip c, string n) { c.name = n; clips = clips.Concat(new[] { c }).ToArray(); }
		public AnimationState this[string n] {
			get {
				if (states.TryGetValue(n, out var s)) return s;
				var c = clips.FirstOrDefault(x => x != null && x.name == n) ?? (clip != null && clip.name == n ? clip : null);
				if (c == null) return null;
				return states[n] = new AnimationState { name = n, clip = c, wrapMode = c.wrapMode };
			}
		}
		void Start() { if (playAutomatically && clip != null) Play(); }
		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string n) {
			var s = this[n];
			if (s == null) return false;
			// Every other state stays enabled here, so IsPlaying on it can still return true.
			// Unity's Play stops the other animations in the same layer by default.
			s.startedAt = Time.time; s.enabled = true; current = n;
			Engine.Record(Engine.records, "anim: " + n + " (" + name + ")");
			return true;
		}
		public void CrossFade(string n) { Play(n); }
		/// <summary>
		/// The fade time is ignored and the clip starts at once. Unity blends the new clip in over
		/// the fade length.
		/// </summary>
		public void CrossFade(string n, float fade) { Play(n); }
		public void Stop() { foreach (var s in states.Values) s.enabled = false; current = null; }
		public bool IsPlaying(string n) {
			var s = this[n];
			if (s == null || !s.enabled) return false;
			var wm = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
			if (wm == WrapMode.Loop || wm == WrapMode.PingPong || wm == WrapMode.ClampForever) return true;
			return (Time.time - s.startedAt) * Mathf.Abs(s.speed) < s.length;
		}
		public bool isPlaying { get { return current != null && IsPlaying(current); } }
	}

	// Animator: parameters are held and read back; Play records the state.
	public class Animator : Behaviour {
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetBool(string n, bool v) { parameters[n] = v; }
		public bool GetBool(string n) { return parameters.TryGetValue(n, out var v) && (bool)v; }
		public void SetFloat(string n, float v) { parameters[n] = v; }
		public float GetFloat(string n) { return parameters.TryGetValue(n, out var v) ? (float)v : 0f; }
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60f;
		public int cullingMask = -1;
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		// The first enabled camera of an active object tagged MainCamera.
		public static Camera main {
			get {
				foreach (var go in GameObject.FindGameObjectsWithTag("MainCamera")) { var c = go.GetComponent<Camera>(); if (c != null && c.enabled) return c; }
				return null;
			}
		}
		public static Camera[] allCameras { get { return (Camera[])FindObjectsOfType(typeof(Camera)); } }
		public static int allCamerasCount { get { return allCameras.Length; } }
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
	}

	public class Rigidbody : Component {
		public bool isKinematic, useGravity = true;
	}
	public class Collision { }

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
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
			// When the origin is inside the sphere, this takes the far root and reports the exit
			// point. Unity's raycast reports no hit for a collider that contains the origin.
			if (t < 0) t = -b + Mathf.Sqrt(disc);
			if (t < 0 || t > max) return false;
			hit.point = ray.GetPoint(t); hit.distance = t; hit.collider = this; hit.normal = (hit.point - c).normalized;
			return true;
		}
	}
	/// <summary>
	/// Tested as a box built from center and size; Unity tests the actual mesh.
	/// </summary>
	public class MeshCollider : BoxCollider { }

	public static class Physics {
		public const int DefaultRaycastLayers = -5;
		internal static readonly HashSet<(Collider, Collider)> inside = new HashSet<(Collider, Collider)>();

		static IEnumerable<Collider> Colliders() {
			foreach (var go in Engine.objects.ToList())
				if (go.activeInHierarchy) foreach (var c in go.components.OfType<Collider>().ToList()) if (c.enabled) yield return c;
		}

		public static bool Raycast(Vector3 o, Vector3 d, out RaycastHit hit) { return Raycast(o, d, out hit, float.PositiveInfinity, DefaultRaycastLayers); }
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
					// Overlap is tested on the world axis-aligned bounds of each collider, so
					// rotated boxes and spheres touch sooner than their real shapes would. Only
					// enter and exit are sent, while Unity also sends OnTriggerStay on every
					// physics step.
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
		public float speed = 3.5f, stoppingDistance;
		bool hasPath;
		Vector3 dest;
		public bool SetDestination(Vector3 d) { dest = d; hasPath = true; return true; }
		public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, dest) : 0f; } }
		internal void Move() {
			if (!enabled || !hasPath) return;
			var pos = transform.position;
			var to = dest - pos;
			if (to.magnitude <= Mathf.Max(stoppingDistance, 0.01f)) return;
			transform.position = Vector3.MoveTowards(pos, dest, speed * Time.deltaTime);
			var flat = new Vector3(to.x, 0, to.z);
			// The agent faces the move direction at once; Unity turns it at its angularSpeed.
			if (flat.sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(flat);
		}
	}
}

namespace UnityEngine.Rendering {
	public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
}
