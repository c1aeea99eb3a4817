// Stand-in for NGUI's UICheckbox: a click toggles it; the check sprite shows the state by its alpha (1 or 0).
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
	public UISprite checkSprite;
	[SerializeField] protected bool mChecked = true;

	public bool isChecked
	{
		get { return (checkSprite != null) ? checkSprite.color.a == 1f : mChecked; }
		set
		{
			mChecked = value;
			if (checkSprite != null) {
				Color c = checkSprite.color;
				c.a = value ? 1f : 0f;
				checkSprite.color = c;
			}
		}
	}

	void OnClick()
	{
		if (enabled) {
			isChecked = !isChecked;
		}
	}
}
