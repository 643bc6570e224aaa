using UnityEngine;

public class MouseoverTooltip : MonoBehaviour {
	public UILabel label;
	public Transform tooltipBG;
	public UISprite spriteBG;
	
	public void TooltipChange(string text, Vector3 localPosition)
	{
		label.text = text;
		transform.localPosition = localPosition;
	}
}
