// Stand-in for NGUI's TweenAlpha: fades the alpha of the UIWidget on its object.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor)
	{
		float value = from * (1f - factor) + to * factor;
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) {
			Color c = widget.color;
			c.a = value;
			widget.color = c;
		}
	}
}
