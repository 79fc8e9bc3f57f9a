// Stand-in for the NGUI plug-in (2.x): widgets and labels hold their state, buttons keep their hover state,
// UIButtonMessage sends its function to its target when its trigger fires, TweenAlpha fades a widget,
// NGUITools.SetActive activates a tree.
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	Color widgetColor = Color.white;

	public Color color { get { return widgetColor; } set { widgetColor = value; } }
	public float alpha { get { return widgetColor.a; } set { widgetColor.a = value; } }
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget { }

public class UIPanel : MonoBehaviour { }

public class UIButtonColor : MonoBehaviour
{
	public bool isHovered { get; private set; }

	void OnHover(bool isOver) { isHovered = isOver; }
}

public class UIButton : UIButtonColor { }

public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger { OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease, OnDoubleClick }

	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;
	public bool includeChildren;

	/// <summary>
	/// Unlike NGUI's UIButtonMessage, these handlers don't check enabled, so a disabled component
	/// still sends.
	/// </summary>
	void OnClick() { if (trigger == Trigger.OnClick) Send(); }
	void OnDoubleClick() { if (trigger == Trigger.OnDoubleClick) Send(); }
	void OnHover(bool isOver) { if (trigger == (isOver ? Trigger.OnMouseOver : Trigger.OnMouseOut)) Send(); }
	void OnPress(bool isPressed) { if (trigger == (isPressed ? Trigger.OnPress : Trigger.OnRelease)) Send(); }

	void Send()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		GameObject to = target ? target : gameObject;
		if (includeChildren) to.BroadcastMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
		else to.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	float factor;
	bool forward = true;

	public void Play(bool forward)
	{
		this.forward = forward;
		enabled = true;
	}

	/// <summary>
	/// Steps by the scaled Time.deltaTime, so a timeScale of zero halts the tween, whereas NGUI's
	/// tweener ignores time scale by default.
	/// </summary>
	void Update()
	{
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		factor = Mathf.Clamp01(factor + (forward ? step : -step));
		Sample(factor);
		if (factor == (forward ? 1f : 0f)) enabled = false;
	}

	protected abstract void Sample(float factor);
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void Sample(float factor)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget) widget.alpha = Mathf.Lerp(from, to, factor);
	}
}

public static class NGUITools
{
	/// <summary>Activating turns on the object and everything under it; deactivating turns off the object.</summary>
	public static void SetActive(GameObject go, bool state)
	{
		if (!go) return;
		if (state)
			foreach (Transform child in go.transform) SetActive(child.gameObject, true);
		go.SetActive(state);
	}
}
