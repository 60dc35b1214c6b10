// Stand-in for the game engine's (Unity) UI: Canvas, RectTransform, UnityEngine.UI widgets,
// UnityEngine.Events and UnityEngine.EventSystems. Plain data holders; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
	public class Canvas : Behaviour { public RenderMode renderMode; }
	public class RectTransform : Transform {
		public Vector2 anchoredPosition;
		internal override void CopyExtra(Transform src) { anchoredPosition = ((RectTransform)src).anchoredPosition; }
	}
}

namespace UnityEngine.Events {
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public class UnityEvent {
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction a) { listeners.Add(a); }
		public void Invoke() { foreach (var l in listeners.ToList()) l(); }
	}
	public class UnityEvent<T0> {
		readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> a) { listeners.Add(a); }
		public void Invoke(T0 v) { foreach (var l in listeners.ToList()) l(v); }
	}
}

namespace UnityEngine.EventSystems {
	public class UIBehaviour : MonoBehaviour { }
	// The current selection is the button last pressed (the host sets it before a press).
	public class EventSystem : UIBehaviour {
		public static EventSystem current;
		public GameObject currentSelectedGameObject;
		void Awake() { if (current == null) current = this; }
		void OnEnable() { if (current == null) current = this; }
	}
}

namespace UnityEngine.UI {
	using UnityEngine.Events;

	public class Graphic : UnityEngine.EventSystems.UIBehaviour {
		public Color color = Color.white;
		/// <summary>
		/// This stub sets color.a at once and ignores duration and ignoreTimeScale. Unity instead
		/// tweens the alpha of the CanvasRenderer over the duration and leaves the color field
		/// unchanged.
		/// </summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { color.a = alpha; }
	}
	public class Text : Graphic { public string text = ""; }
	public class Image : Graphic {
		public Sprite sprite;
		public float fillAmount = 1f;
	}
	public class RawImage : Graphic { public Texture texture; }
	public class Selectable : UnityEngine.EventSystems.UIBehaviour {
		public bool interactable = true;
		// Held down by a touch (the host sets it).
		public bool held;
		protected bool IsPressed() { return held && interactable && isActiveAndEnabled; }
	}
	public class Button : Selectable {
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
	public class Slider : Selectable {
		public class SliderEvent : UnityEvent<float> { }
		public float minValue, maxValue = 1f;
		public bool wholeNumbers;
		public SliderEvent onValueChanged = new SliderEvent();
		float v;
		public float value {
			get { return v; }
			set { var n = Mathf.Clamp(wholeNumbers ? Mathf.Round(value) : value, minValue, maxValue); if (n == v) return; v = n; onValueChanged.Invoke(v); }
		}
	}
	public class Dropdown : Selectable {
		public class OptionData {
			public string text;
			public Sprite image;
			public OptionData(string text, Sprite image) { this.text = text; this.image = image; }
		}
		public class DropdownEvent : UnityEvent<int> { }
		public List<OptionData> options = new List<OptionData>();
		public Text captionText;
		public Image captionImage;
		public DropdownEvent onValueChanged = new DropdownEvent();
		int v;
		public int value {
			get { return v; }
			set { var n = options.Count == 0 ? 0 : Mathf.Clamp(value, 0, options.Count - 1); if (n == v) return; v = n; RefreshShownValue(); onValueChanged.Invoke(v); }
		}
		public void AddOptions(List<OptionData> o) { options.AddRange(o); RefreshShownValue(); }
		public void ClearOptions() { options.Clear(); v = 0; RefreshShownValue(); }
		public void RefreshShownValue() {
			var o = options.Count > v ? options[v] : null;
			if (captionText != null) captionText.text = o != null ? o.text : "";
			if (captionImage != null) captionImage.sprite = o != null ? o.image : null;
		}
	}
	public class InputField : Selectable {
		public class SubmitEvent : UnityEvent<string> { }
		public string text = "";
		public SubmitEvent onEndEdit = new SubmitEvent();
	}
}
