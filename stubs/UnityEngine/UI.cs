// Stand-in for Unity's UI (UnityEngine.UI) and events (UnityEngine.Events): components that hold
// their state (text, sprite, colour, fill, value) for `show` to print; nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveListener(UnityAction call) { listeners.Remove(call); }
		public void RemoveAllListeners() { listeners.Clear(); }
		public int GetPersistentEventCount() { return listeners.Count; }
		public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
	}

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public void RemoveAllListeners() { listeners.Clear(); }
		public void Invoke(T0 arg) { foreach (UnityAction<T0> a in listeners.ToArray()) a(arg); }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public Material material;
		public bool raycastTarget = true;
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { color.a = alpha; }
	}
	public class MaskableGraphic : Graphic { }

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class Text : MaskableGraphic
	{
		public string text = "";
		public int fontSize = 14;
		public Font font;
		public TextAnchor alignment;
		public override string Describe() { return "text=\"" + text + "\"" + (color == Color.white ? "" : " color=" + color); }
	}

	public class Image : MaskableGraphic
	{
		public enum Type { Simple, Sliced, Tiled, Filled }
		public Sprite sprite;
		public Sprite overrideSprite;
		public Type type;
		public float fillAmount = 1;
		public bool preserveAspect;
		public void SetNativeSize() { }
		public override string Describe()
		{
			string s = "sprite=" + (sprite?.name ?? "none");
			if (color != Color.white) s += " color=" + color;
			if (material != null) s += " material=" + material.name;
			if (fillAmount != 1) s += " fill=" + fillAmount.ToString("0.##");
			return s;
		}
	}

	public class RawImage : MaskableGraphic { public Texture texture; }

	public class Selectable : Behaviour
	{
		public bool interactable = true;
		public Graphic targetGraphic;
		public Image image { get { return GetComponent<Image>(); } }
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		public override string Describe() { return interactable ? null : "not interactable"; }
	}

	public class Toggle : Selectable { public bool isOn; }

	public class Slider : Selectable
	{
		public float minValue, maxValue = 1;
		public float value;
		public Image fillRect;
		public override string Describe() { return "slider=" + value.ToString("0.##") + "/" + maxValue.ToString("0.##"); }
	}

	public class ScrollRect : Behaviour { public RectTransform content; }

	public class Canvas : Behaviour { public int sortingOrder; public bool overrideSorting; public string sortingLayerName = "Default"; }
	public class CanvasGroup : Behaviour { public float alpha = 1; public bool interactable = true, blocksRaycasts = true; }

	public class ContentSizeFitter : Behaviour
	{
		public enum FitMode { Unconstrained, MinSize, PreferredSize }
		public FitMode horizontalFit, verticalFit;
		public void SetLayoutHorizontal() { }
		public void SetLayoutVertical() { }
	}

	public static class LayoutRebuilder
	{
		public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
	}
}
