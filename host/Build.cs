// Helpers that build scene objects in code, as the engine's scene files would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Build {
	// A new object under parent (null: a root), with a tag and active state.
	public static GameObject Obj(string name, GameObject parent = null, string tag = null, bool active = true) {
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		if (tag != null) go.tag = tag;
		if (!active) go.SetActive(false);
		return go;
	}

	public static T Add<T>(GameObject go, Action<T> init = null) where T : Component {
		var c = go.AddComponent<T>();
		if (init != null) init(c);
		return c;
	}

	public static Text Label(string name, GameObject parent, string text = "") {
		var t = Obj(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	// A button that calls target.method(arg) when pressed, as a wired onClick does.
	public static GameObject Button(string name, GameObject parent, Component target, string method, object arg = null, bool active = true) {
		var go = Obj(name, parent, null, active);
		go.AddComponent<Image>();
		var b = go.AddComponent<UnityEngine.UI.Button>();
		if (target != null) b.onClick.AddListener(() => Engine.Call(target, method, arg));
		return go;
	}

	public static AudioClip Clip(string name, float length = 1f) { return new AudioClip { name = name, length = length }; }
	public static Sprite Sprite(string name) { return new Sprite { name = name, texture = new Texture2D() }; }
	public static AnimationClip AnimClip(string name, float length) { return new AnimationClip { name = name, length = length }; }

	// A prefab: built like an object, kept out of the scene for Instantiate.
	public static GameObject Prefab(GameObject go) { go.MakeAsset(); return go; }

	// Fills the unset public fields of the game's scripts under root with named placeholders:
	// objects (hidden) and components as children, assets as blank ones, arrays empty.
	public static void Fill(GameObject root) {
		foreach (var mb in root.GetComponentsInChildren<MonoBehaviour>(true).ToList()) FillFields(mb);
	}

	public static void FillFields(MonoBehaviour mb) {
		if (mb.GetType().Assembly != typeof(main_menu_1).Assembly) return;
		foreach (var f in mb.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
			if (f.IsInitOnly) continue;
			var v = f.GetValue(mb);
			var t = f.FieldType;
			if (t.IsArray) {
				var arr = (Array)v;
				var et = t.GetElementType();
				if (arr == null) { f.SetValue(mb, Array.CreateInstance(et, 0)); continue; }
				for (int i = 0; i < arr.Length; i++)
					if (IsNull(arr.GetValue(i))) { var p = Placeholder(et, f.Name + "_" + i, mb.gameObject); if (p != null) arr.SetValue(p, i); }
				continue;
			}
			if (t == typeof(string)) { if (v == null) f.SetValue(mb, ""); continue; }
			if (!IsNull(v)) continue;
			var ph = Placeholder(t, f.Name, mb.gameObject);
			if (ph != null) f.SetValue(mb, ph);
		}
	}

	static bool IsNull(object v) { return v == null || (v is UnityEngine.Object o && !o); }

	static object Placeholder(Type t, string name, GameObject owner) {
		if (t == typeof(GameObject)) return Obj(name, owner, null, false);
		if (typeof(Component).IsAssignableFrom(t)) {
			if (t.Assembly == typeof(main_menu_1).Assembly || t.IsAbstract) return null;
			if (t == typeof(Transform)) return Obj(name, owner).transform;
			return Obj(name, owner).AddComponent(t);
		}
		if (t == typeof(AudioClip)) return Clip(name);
		if (t == typeof(Sprite)) return Sprite(name);
		if (t == typeof(AnimationClip)) return AnimClip(name, 1f);
		if (typeof(UnityEngine.Object).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null) {
			var o = (UnityEngine.Object)Activator.CreateInstance(t);
			o.name = name;
			return o;
		}
		return null;
	}

	// Finds an object by name or path among all scene objects, hidden ones too.
	public static GameObject Find(string name) {
		var active = GameObject.Find(name);
		if (active != null) return active;
		return Engine.objects.FirstOrDefault(g => g.name == name || Path(g) == name || Path(g).EndsWith("/" + name));
	}

	public static string Path(GameObject g) {
		var parts = new List<string>();
		for (var t = g.transform; t != null; t = t.parent) parts.Insert(0, t.gameObject.name);
		return string.Join("/", parts);
	}
}
