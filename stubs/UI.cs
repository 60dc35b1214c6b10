// Stand-in for the game engine's (Unity) UI: Canvas, RectTransform, UnityEngine.UI widgets,
// UnityEngine.Events and UnityEngine.EventSystems. Plain data holders; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
	public class Canvas : Behaviour { public RenderMode renderMode; public Camera worldCamera; public int sortingOrder; public float planeDistance = 100f; public float scaleFactor = 1f; }
	public class CanvasGroup : Component { public float alpha = 1f; public bool interactable = true, blocksRaycasts = true; }
	public class RectTransform : Transform {
		public Vector2 anchoredPosition;
		public Vector2 sizeDelta = new Vector2(100, 100);
		public Vector2 anchorMin = new Vector2(0.5f, 0.5f), anchorMax = new Vector2(0.5f, 0.5f), pivot = new Vector2(0.5f, 0.5f);
		public Vector2 offsetMin, offsetMax;
		public Vector3 anchoredPosition3D { get { return new Vector3(anchoredPosition.x, anchoredPosition.y, localPosition.z); } set { anchoredPosition = value; } }
		public Rect rect { get { return new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y); } }
		internal override void CopyExtra(Transform src) {
			var r = (RectTransform)src;
			anchoredPosition = r.anchoredPosition; sizeDelta = r.sizeDelta; anchorMin = r.anchorMin; anchorMax = r.anchorMax; pivot = r.pivot;
		}
	}
}

namespace UnityEngine.Events {
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public class UnityEventBase { }
	public class UnityEvent : UnityEventBase {
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction a) { listeners.Add(a); }
		public void RemoveListener(UnityAction a) { listeners.Remove(a); }
		public void RemoveAllListeners() { listeners.Clear(); }
		public void Invoke() { foreach (var l in listeners.ToList()) l(); }
	}
	public class UnityEvent<T0> : UnityEventBase {
		readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> a) { listeners.Add(a); }
		public void RemoveListener(UnityAction<T0> a) { listeners.Remove(a); }
		public void RemoveAllListeners() { listeners.Clear(); }
		public void Invoke(T0 v) { foreach (var l in listeners.ToList()) l(v); }
	}
}

namespace UnityEngine.EventSystems {
	public class UIBehaviour : MonoBehaviour { }
	public class BaseEventData { public GameObject selectedObject; }
	public class PointerEventData : BaseEventData { public Vector2 position, delta; public GameObject pointerPress; }
	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData e); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData e); }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData e); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData e); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData e); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData e); }
	// The current selection is the button last pressed (the host sets it before a press).
	public class EventSystem : UIBehaviour {
		public static EventSystem current;
		public GameObject currentSelectedGameObject;
		public GameObject firstSelectedGameObject;
		public void SetSelectedGameObject(GameObject go) { currentSelectedGameObject = go; }
		public bool IsPointerOverGameObject() { return false; }
		public bool IsPointerOverGameObject(int id) { return false; }
		void Awake() { if (current == null) current = this; }
		void OnEnable() { if (current == null) current = this; }
	}
	public class StandaloneInputModule : UIBehaviour { }
}

namespace UnityEngine.UI {
	using UnityEngine.Events;

	public class Graphic : UnityEngine.EventSystems.UIBehaviour {
		public Color color = Color.white;
		public Material material;
		public bool raycastTarget = true;
		public RectTransform rectTransform { get { return transform as RectTransform; } }
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { color.a = alpha; }
		public void CrossFadeColor(Color c, float duration, bool ignoreTimeScale, bool useAlpha) { color = c; }
	}
	public class MaskableGraphic : Graphic { public bool maskable = true; }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public class Text : MaskableGraphic {
		public string text = "";
		public int fontSize = 14;
		public Font font;
		public FontStyle fontStyle;
		public TextAnchor alignment;
		public bool supportRichText = true;
		public bool resizeTextForBestFit;
		public float lineSpacing = 1f;
	}
	public class Image : MaskableGraphic {
		public enum Type { Simple, Sliced, Tiled, Filled }
		public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }
		public Sprite sprite;
		public Sprite overrideSprite { get { return sprite; } set { sprite = value; } }
		public Type type;
		public FillMethod fillMethod;
		public float fillAmount = 1f;
		public bool preserveAspect;
		public bool fillClockwise = true;
		public void SetNativeSize() { }
	}
	public class RawImage : MaskableGraphic { public Texture texture; public Rect uvRect; }
	public class Selectable : UnityEngine.EventSystems.UIBehaviour {
		public bool interactable = true;
		public Graphic targetGraphic;
		// Held down by a touch (the host sets it).
		public bool held;
		protected bool IsPressed() { return held && interactable && isActiveAndEnabled; }
		public Image image { get { return targetGraphic as Image; } set { targetGraphic = value; } }
		public void Select() { if (UnityEngine.EventSystems.EventSystem.current != null) UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(gameObject); }
	}
	public class Button : Selectable {
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
	public class Toggle : Selectable {
		public class ToggleEvent : UnityEvent<bool> { }
		public bool isOn;
		public ToggleEvent onValueChanged = new ToggleEvent();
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
		public float normalizedValue { get { return maxValue == minValue ? 0 : (v - minValue) / (maxValue - minValue); } }
	}
	public class Scrollbar : Selectable { public float value, size; }
	public class ScrollRect : UnityEngine.EventSystems.UIBehaviour {
		public RectTransform content;
		public bool horizontal = true, vertical = true;
		public Vector2 normalizedPosition, velocity;
		public float verticalNormalizedPosition, horizontalNormalizedPosition;
	}
	public class Dropdown : Selectable {
		public class OptionData {
			public string text;
			public Sprite image;
			public OptionData() { }
			public OptionData(string text) { this.text = text; }
			public OptionData(Sprite image) { this.image = image; }
			public OptionData(string text, Sprite image) { this.text = text; this.image = image; }
		}
		public class DropdownEvent : UnityEvent<int> { }
		public List<OptionData> options = new List<OptionData>();
		public Text captionText, itemText;
		public Image captionImage, itemImage;
		public DropdownEvent onValueChanged = new DropdownEvent();
		int v;
		public int value {
			get { return v; }
			set { var n = options.Count == 0 ? 0 : Mathf.Clamp(value, 0, options.Count - 1); if (n == v) return; v = n; RefreshShownValue(); onValueChanged.Invoke(v); }
		}
		public void AddOptions(List<OptionData> o) { options.AddRange(o); RefreshShownValue(); }
		public void AddOptions(List<string> o) { options.AddRange(o.Select(s => new OptionData(s))); RefreshShownValue(); }
		public void AddOptions(List<Sprite> o) { options.AddRange(o.Select(s => new OptionData(s))); RefreshShownValue(); }
		public void ClearOptions() { options.Clear(); v = 0; RefreshShownValue(); }
		public void RefreshShownValue() {
			var o = options.Count > v ? options[v] : null;
			if (captionText != null) captionText.text = o != null ? o.text : "";
			if (captionImage != null) captionImage.sprite = o != null ? o.image : null;
		}
	}
	public class InputField : Selectable {
		public class SubmitEvent : UnityEvent<string> { }
		public class OnChangeEvent : UnityEvent<string> { }
		public string text = "";
		public int characterLimit;
		public SubmitEvent onEndEdit = new SubmitEvent();
		public OnChangeEvent onValueChanged = new OnChangeEvent();
	}
	public class CanvasScaler : UnityEngine.EventSystems.UIBehaviour { }
	public class GraphicRaycaster : UnityEngine.EventSystems.UIBehaviour { }
	public class LayoutGroup : UnityEngine.EventSystems.UIBehaviour { }
	public class HorizontalLayoutGroup : LayoutGroup { }
	public class VerticalLayoutGroup : LayoutGroup { }
	public class GridLayoutGroup : LayoutGroup { }
	public class ContentSizeFitter : UnityEngine.EventSystems.UIBehaviour { }
	public class Mask : UnityEngine.EventSystems.UIBehaviour { }
	public class Outline : UnityEngine.EventSystems.UIBehaviour { }
	public class Shadow : UnityEngine.EventSystems.UIBehaviour { }
}

namespace UnityEngine {
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}
