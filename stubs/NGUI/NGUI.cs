// Stand-in for NGUI (Tasharen's UI kit for Unity): widgets hold their state, and a button or toggle
// calls the handler the scene connects to it (a script and a method name) when it is clicked.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public int width;
	public Color color = Color.white;
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UILabel : UIWidget
{
	public string text;
}

public class UIWidgetContainer : MonoBehaviour
{
	public MonoBehaviour target;
	public string functionName;

	// sent by the input on a click
	protected virtual void OnClick()
	{
		if (enabled && target != null) target.SendMessage(functionName);
	}
}

public class UIButton : UIWidgetContainer
{
	public bool isEnabled = true;
	public Color defaultColor = Color.white;

	protected override void OnClick()
	{
		if (isEnabled) base.OnClick();
	}
}

public class UIToggle : UIWidgetContainer
{
	public bool startsActive;
	public bool value;

	void Start()
	{
		value = startsActive;
	}

	protected override void OnClick()
	{
		if (enabled) value = !value;
		base.OnClick();
	}
}

public class UISlider : MonoBehaviour
{
	public float value;
	public float alpha = 1f;
}

public class UIScrollBar : MonoBehaviour
{
	public float value;
}

public class UICamera : MonoBehaviour
{
	public static GameObject hoveredObject;
}
