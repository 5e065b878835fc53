// Stand-in for Unity's UI (UnityEngine.UI) and events (UnityEngine.Events): components that hold
// their state (text, sprite, colour, fill, value) for `show` to print; nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveAllListeners() { listeners.Clear(); }
		public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public Material material;
	}
	public class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic
	{
		public string text = "";
		public override string Describe() { return "text=\"" + text + "\"" + (color == Color.white ? "" : " color=" + color); }
	}

	public class Image : MaskableGraphic
	{
		public Sprite sprite;
		public float fillAmount = 1;
		public override string Describe()
		{
			string s = "sprite=" + (sprite?.name ?? "none");
			if (color != Color.white) s += " color=" + color;
			if (material != null) s += " material=" + material.name;
			if (fillAmount != 1) s += " fill=" + fillAmount.ToString("0.##");
			return s;
		}
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		public override string Describe() { return interactable ? null : "not interactable"; }
	}

	public class Slider : Selectable
	{
		public float minValue, maxValue = 1;
		/// <summary>
		/// value is a plain field here, so nothing clamps it to minValue..maxValue or raises
		/// onValueChanged, unlike Unity's Slider, whose setter does both.
		/// </summary>
		public float value;
		public override string Describe() { return "slider=" + value.ToString("0.##") + "/" + maxValue.ToString("0.##"); }
	}

	public class Canvas : Behaviour { public int sortingOrder; public bool overrideSorting; public string sortingLayerName = "Default"; }

	public class ContentSizeFitter : Behaviour { }
}
