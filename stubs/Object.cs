// Stand-in for the game engine's (Unity) object model: Object, GameObject, Component,
// Behaviour, MonoBehaviour and Transform, with the engine's life cycle, SendMessage by
// reflection, Destroy, Instantiate with cloning, and Find among active objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object {
		public string name = "";
		internal bool destroyed;

		static bool IsNull(Object o) { return o is null || o.destroyed; }
		public static bool operator ==(Object a, Object b) {
			if (IsNull(a) && IsNull(b)) return true;
			if (IsNull(a) || IsNull(b)) return false;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object other ? this == other : (o == null && IsNull(this)); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) {
			if (IsNull(obj)) return;
			Engine.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}
		internal static void DestroyNow(Object obj) {
			if (IsNull(obj)) return;
			if (obj is GameObject go) go.DestroyTree();
			else if (obj is Component c) c.DestroyComponent();
			else obj.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object obj) {
			var go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.dontDestroy = true;
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Clone(original, position, rotation, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Clone(original, position, rotation, parent); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, null, null, parent); }
		public static Object Instantiate(Object original) { return Clone(original, null, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, position, rotation, null); }

		static Object Clone(Object original, Vector3? pos, Quaternion? rot, Transform parent) {
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			var srcGo = original as GameObject ?? (original as Component)?.gameObject;
			// Objects that are neither GameObjects nor components get a MemberwiseClone that keeps
			// the source name, unlike Unity, which appends "(Clone)" to the name of an
			// instantiated object.
			if (srcGo == null) return (Object)original.MemberwiseClone();
			var map = new Dictionary<Object, Object>();
			Engine.BeginBuild();
			var copy = GameObject.CloneTree(srcGo, map);
			if (parent != null) copy.transform.SetParent(parent, false);
			if (pos.HasValue) copy.transform.position = pos.Value;
			if (rot.HasValue) copy.transform.rotation = rot.Value;
			foreach (var kv in map) if (kv.Key is Component) Remap((Component)kv.Value, map);
			Engine.EndBuild();
			return map[original];
		}

		static object RemapValue(object v, Dictionary<Object, Object> map) {
			if (v is Object o && map.TryGetValue(o, out var n)) return n;
			if (v is Array arr && typeof(Object).IsAssignableFrom(arr.GetType().GetElementType())) {
				var a2 = (Array)arr.Clone();
				for (int i = 0; i < a2.Length; i++) a2.SetValue(RemapValue(a2.GetValue(i), map), i);
				return a2;
			}
			if (v is IList list && v.GetType().IsGenericType && typeof(Object).IsAssignableFrom(v.GetType().GetGenericArguments()[0])) {
				var l2 = (IList)Activator.CreateInstance(v.GetType());
				foreach (var x in list) l2.Add(RemapValue(x, map));
				return l2;
			}
			return v;
		}

		static void Remap(Component c, Dictionary<Object, Object> map) {
			foreach (var f in Fields(c.GetType())) {
				if (f.Name == "gameObjectRef") continue;
				f.SetValue(c, RemapValue(f.GetValue(c), map));
			}
		}

		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
		// Fields the engine copies: every field of its own types, serialized ones of scripts.
		internal static FieldInfo[] Fields(Type t) {
			if (fieldCache.TryGetValue(t, out var fs)) return fs;
			var list = new List<FieldInfo>();
			for (var x = t; x != null && x != typeof(Object); x = x.BaseType) {
				bool engineType = x.Assembly == typeof(Object).Assembly;
				foreach (var f in x.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsInitOnly) continue;
					if (engineType || (f.IsPublic && (f.Attributes & FieldAttributes.NotSerialized) == 0) || f.IsDefined(typeof(SerializeField), true)) list.Add(f);
				}
			}
			return fieldCache[t] = list.ToArray();
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).Cast<Object>().FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>() where T : Object { return (T[])FindObjectsOfType(typeof(T)); }
		public static Object[] FindObjectsOfType(Type type) {
			var found = new List<Object>();
			foreach (var go in Engine.objects.ToList()) {
				if (go.destroyed || !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (var c in go.components) if (type.IsInstanceOfType(c)) found.Add(c);
			}
			var arr = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) arr.SetValue(found[i], i);
			return (Object[])arr;
		}
		public static Object[] FindSceneObjectsOfType(Type type) { return FindObjectsOfType(type); }
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool dontDestroy;
		internal bool isAsset;
		/// <summary>
		/// Any string is accepted as a tag here, unlike Unity, which throws when a tag that is not
		/// defined in the project's tag list is assigned.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, new Type[0]) { }
		public GameObject(string name, params Type[] components) {
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
			Engine.BeginBuild();
			Engine.pendingAwake.Add(this);
			foreach (var t in components) AddComponent(t);
			Engine.EndBuild();
		}
		internal GameObject(string name, Transform tr) {
			this.name = name; transform = tr; Attach(tr); Engine.objects.Add(this);
		}

		/// <summary>
		/// The component's name is copied once, here, so renaming the GameObject later leaves its
		/// component names unchanged, unlike Unity, where a component's name reads and writes its
		/// GameObject's name.
		/// </summary>
		void Attach(Component c) { c.gameObjectRef = this; c.name = name; components.Add(c); }

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get {
				if (destroyed || !active || isAsset) return false;
				var p = transform.parent;
				return p == null || p.gameObject.activeInHierarchy;
			}
		}

		// Marks a built object as an asset (prefab): outside the scene, no life cycle.
		public void MakeAsset() { foreach (var t in transform.SelfAndDescendants()) t.gameObject.isAsset = true; Engine.objects.RemoveAll(g => g.isAsset); }

		public void SetActive(bool value) {
			if (active == value) return;
			if (!value) {
				var was = transform.SelfAndDescendants().Where(t => t.gameObject.activeInHierarchy).ToList();
				active = false;
				foreach (var t in was) t.gameObject.Deactivated();
			} else {
				if (transform.parent != null && !transform.parent.gameObject.activeInHierarchy) { active = true; return; }
				active = true;
				if (Engine.loading > 0) { Engine.pendingAwake.Add(this); return; }
				Activate();
			}
		}

		// Awake (first time) and OnEnable for this object and its active children.
		internal void Activate() {
			foreach (var t in transform.SelfAndDescendants().ToList()) {
				var go = t.gameObject;
				if (go.destroyed || !go.activeInHierarchy) continue;
				foreach (var c in go.components.ToList()) {
					if (!(c is MonoBehaviour || c is Behaviour)) continue;
					var b = (Behaviour)c;
					if (!b.awoken) { b.awoken = true; b.Call("Awake"); }
					if (go.destroyed || !go.activeInHierarchy) break;
					if (b.enabled && !b.enabledCalled) { b.enabledCalled = true; b.Call("OnEnable"); }
				}
			}
		}
		internal void Deactivated() {
			foreach (var c in components.ToList())
				if (c is Behaviour b && b.enabledCalled) { b.enabledCalled = false; b.Call("OnDisable"); }
			Engine.coroutines.RemoveAll(co => co.owner != null && co.owner.gameObject == this);
		}

		internal void DestroyTree() {
			foreach (var t in transform.SelfAndDescendants().Reverse().ToList()) {
				var go = t.gameObject;
				if (go.destroyed) continue;
				if (go.activeInHierarchy) { go.Deactivated(); foreach (var c in go.components.ToList()) if (c is Behaviour b && b.awoken) b.Call("OnDestroy"); }
				go.destroyed = true;
				foreach (var c in go.components) c.destroyed = true;
				Engine.objects.Remove(go);
			}
			transform.SetParent(null);
		}

		internal static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map) {
			var tr = (Transform)Activator.CreateInstance(src.transform.GetType());
			// A top copy keeps the source name when that name already ends in "(Clone)" or the
			// source has a parent, unlike Unity, which appends "(Clone)" to the top copied object
			// every time.
			var copy = new GameObject(src.name.EndsWith("(Clone)") || src.transform.parent != null ? src.name : src.name + "(Clone)", tr);
			copy.tag = src.tag; copy.layer = src.layer; copy.active = src.active;
			map[src] = copy;
			foreach (var c in src.components) {
				Component nc;
				if (c == src.transform) { nc = tr; tr.CopyLocal(src.transform); }
				else {
					nc = (Component)Activator.CreateInstance(c.GetType());
					foreach (var f in Fields(c.GetType())) if (f.Name != "gameObjectRef") f.SetValue(nc, f.GetValue(c));
					if (nc is Behaviour nb) { nb.awoken = false; nb.started = false; nb.enabledCalled = false; }
					copy.Attach(nc);
					nc.name = copy.name;
				}
				map[c] = nc;
			}
			foreach (var child in src.transform.children.ToList()) {
				var cc = CloneTree(child.gameObject, map);
				cc.transform.SetParent(tr, false);
			}
			if (src.transform.parent == null || !map.ContainsKey(src.transform.parent)) Engine.pendingAwake.Add(copy);
			return copy;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) {
			var c = (Component)Activator.CreateInstance(type);
			Attach(c);
			if (c is Behaviour b && activeInHierarchy) {
				if (Engine.loading > 0) { if (!Engine.pendingAwake.Contains(this)) Engine.pendingAwake.Add(this); }
				else { b.awoken = true; b.Call("Awake"); if (b.enabled && activeInHierarchy) { b.enabledCalled = true; b.Call("OnEnable"); } }
			}
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c)); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>(false).FirstOrDefault(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) {
			return transform.SelfAndDescendants().Where(t => includeInactive || t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();
		}
		public T GetComponentInParent<T>() {
			// Inactive objects on the way up are searched too, unlike Unity's default
			// GetComponentInParent, which skips components on inactive GameObjects.
			for (var t = transform; t != null; t = t.parent) { var c = t.gameObject.GetComponent<T>(); if (c != null) return c; }
			return default(T);
		}

		public bool CompareTag(string t) { return tag == t; }

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (var c in components.ToList())
				if (c is MonoBehaviour mb && !mb.destroyed) received |= mb.Call(methodName, value, true);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) {
			if (name.Contains("/")) {
				var parts = name.TrimStart('/').Split('/');
				foreach (var root in Engine.objects.Where(g => g.transform.parent == null && g.name == parts[0] && g.activeInHierarchy).ToList()) {
					var t = root.transform.Find(string.Join("/", parts.Skip(1)));
					if (parts.Length == 1) return root;
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
	}

	public class Component : Object {
		internal GameObject gameObjectRef;
		public GameObject gameObject { get { return gameObjectRef; } }
		public Transform transform { get { return gameObjectRef.transform; } }
		public string tag { get { return gameObjectRef.tag; } set { gameObjectRef.tag = value; } }
		public T GetComponent<T>() { return gameObjectRef.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObjectRef.GetComponent(type); }
		public T[] GetComponents<T>() { return gameObjectRef.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObjectRef.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return gameObjectRef.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() { return gameObjectRef.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObjectRef.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return gameObjectRef.GetComponentInParent<T>(); }
		public bool CompareTag(string t) { return gameObjectRef.tag == t; }
		public void SendMessage(string methodName) { gameObjectRef.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObjectRef.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { gameObjectRef.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObjectRef.SendMessage(methodName, value, options); }
		internal virtual void DestroyComponent() {
			if (this is Behaviour b && b.enabledCalled && gameObject.activeInHierarchy) { b.enabledCalled = false; b.Call("OnDisable"); }
			if (this is Behaviour b2 && b2.awoken) b2.Call("OnDestroy");
			destroyed = true;
			gameObjectRef.components.Remove(this);
		}
	}

	public class Behaviour : Component {
		internal bool awoken, started, enabledCalled;
		bool enabledValue = true;
		internal bool destroyedFlag { get { return destroyed || gameObjectRef == null || gameObjectRef.destroyed; } }
		public bool enabled {
			get { return enabledValue; }
			set {
				if (enabledValue == value) return;
				enabledValue = value;
				if (gameObjectRef == null || !gameObjectRef.activeInHierarchy || Engine.loading > 0) return;
				if (value && !enabledCalled) { if (!awoken) { awoken = true; Call("Awake"); } enabledCalled = true; Call("OnEnable"); }
				else if (!value && enabledCalled) { enabledCalled = false; Call("OnDisable"); }
			}
		}
		public bool isActiveAndEnabled { get { return enabled && gameObjectRef.activeInHierarchy; } }

		// Calls a method of this name (any access, 0 or 1 argument); an IEnumerator result runs as a coroutine.
		internal bool Call(string method, object arg = null, bool message = false) {
			var ms = Engine.Methods(GetType(), method);
			if (ms.Length == 0) return false;
			var m = ms.FirstOrDefault(x => x.GetParameters().Length == (arg == null ? 0 : 1)) ?? ms[0];
			var ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			if (ps.Length == 1 && args[0] != null && !ps[0].ParameterType.IsInstanceOfType(args[0])) args[0] = Convert.ChangeType(args[0], ps[0].ParameterType);
			object result;
			try { result = m.Invoke(this, args); }
			catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
			if (result is IEnumerator en && this is MonoBehaviour mb) mb.StartCoroutine(en);
			return true;
		}
	}

	public class MonoBehaviour : Behaviour {
		public Coroutine StartCoroutine(IEnumerator routine) { return Start(routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value) {
			var ms = Engine.Methods(GetType(), methodName);
			if (ms.Length == 0) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			var m = ms[0];
			var en = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			return Start(en, methodName);
		}
		Coroutine Start(IEnumerator routine, string name) {
			var c = new Coroutine(this, routine, name);
			if (!gameObject.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!"); c.done = true; return c; }
			Engine.coroutines.Add(c);
			c.MoveNext();
			return c;
		}
		public void StopCoroutine(string methodName) { foreach (var c in Engine.coroutines.Where(c => c.owner == this && c.methodName == methodName).ToList()) c.Stop(); }
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }
		public void StopAllCoroutines() { foreach (var c in Engine.coroutines.Where(c => c.owner == this).ToList()) c.Stop(); }
		public void Invoke(string methodName, float time) { Engine.invokes.Add(new InvokeCall { owner = this, method = methodName, at = Time.time + time }); }
		public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.owner == this); }
		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }
	}

	public class Transform : Component, IEnumerable {
		internal Transform parentRef;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal void CopyLocal(Transform src) {
			localPosition = src.localPosition; localRotation = src.localRotation; localScale = src.localScale;
			CopyExtra(src);
		}
		internal virtual void CopyExtra(Transform src) { }

		internal IEnumerable<Transform> SelfAndDescendants() {
			yield return this;
			foreach (var c in children.ToList()) foreach (var d in c.SelfAndDescendants()) yield return d;
		}

		public Transform parent { get { return parentRef; } set { SetParent(value, true); } }
		public Transform root { get { var t = this; while (t.parentRef != null) t = t.parentRef; return t; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int i) { return children[i]; }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays) {
			var pos = position; var rot = rotation;
			if (parentRef != null) parentRef.children.Remove(this);
			parentRef = p;
			if (p != null) p.children.Add(this);
			// Only world position and rotation are restored and localScale is left as it was,
			// unlike Unity, which also adjusts localScale to keep the world scale under the new
			// parent.
			if (worldPositionStays) { position = pos; rotation = rot; }
		}
		public Transform Find(string path) {
			Transform t = this;
			foreach (var part in path.Split('/')) {
				if (part.Length == 0) continue;
				t = t.children.FirstOrDefault(c => c.gameObject.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public Vector3 position {
			get { return parentRef == null ? localPosition : parentRef.TransformPoint(localPosition); }
			set { localPosition = parentRef == null ? value : parentRef.InverseTransformPoint(value); }
		}
		public Quaternion rotation {
			get { return parentRef == null ? localRotation : parentRef.rotation * localRotation; }
			set { localRotation = parentRef == null ? value : Quaternion.Inverse(parentRef.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { var s = localScale; return parentRef == null ? s : Vector3.Scale(parentRef.lossyScale, s); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p) {
			var s = lossyScale; var v = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }

		public void Rotate(Vector3 euler) { Rotate(euler, Space.Self); }
		public void Rotate(Vector3 euler, Space space) {
			var q = Quaternion.Euler(euler);
			if (space == Space.Self) localRotation = localRotation * q; else rotation = q * rotation;
		}
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void Rotate(float x, float y, float z, Space space) { Rotate(new Vector3(x, y, z), space); }
		public void Rotate(Vector3 axis, float angle) { Rotate(axis, angle, Space.Self); }
		public void Rotate(Vector3 axis, float angle, Space space) {
			var q = Quaternion.AngleAxis(angle, space == Space.Self ? TransformDirection(axis) : axis);
			rotation = q * rotation;
		}
		// The old two-argument form turns about an axis through the position, in radians.
		public void RotateAround(Vector3 axis, float angle) { Rotate(axis, angle * Mathf.Rad2Deg, Space.World); }
		public void RotateAround(Vector3 point, Vector3 axis, float angle) {
			var q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
		public void LookAt(Transform target, Vector3 up) { LookAt(target.position, up); }
		public void LookAt(Vector3 target) { LookAt(target, Vector3.up); }
		public void LookAt(Vector3 target, Vector3 up) {
			var d = target - position;
			if (d.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(d, up);
		}
	}

	public enum Space { World, Self }

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
	[AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	/// <summary>
	/// The types passed are discarded and AddComponent reads no such attribute, so required
	/// components are never added, unlike Unity, which adds them automatically.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public RequireComponent(Type t) { } public RequireComponent(Type t, Type t2) { } }
	[AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
}
