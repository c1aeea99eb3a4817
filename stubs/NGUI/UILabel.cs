// Stand-in for NGUI's UILabel: holds its text and effect values; nothing is drawn.
using UnityEngine;

public class UILabel : UIWidget
{
	public enum Effect
	{
		None,
		Outline,
	}

	[SerializeField] protected string mText = "";
	[SerializeField] protected Effect mEffectStyle = Effect.None;
	[SerializeField] protected Color mEffectColor = new Color(0f, 0f, 0f, 1f);
	[SerializeField] protected Vector2 mEffectDistance = new Vector2(1f, 1f);

	public string text
	{
		get { return mText; }
		set { mText = (value == null) ? "" : value; }
	}

	public Effect effectStyle
	{
		get { return mEffectStyle; }
		set { mEffectStyle = value; }
	}

	public Color effectColor
	{
		get { return mEffectColor; }
		set { mEffectColor = value; }
	}

	public Vector2 effectDistance
	{
		get { return mEffectDistance; }
		set { mEffectDistance = value; }
	}

	/// <summary>
	/// Size of the text in units of the label's scale: one unit per character, one line high.
	/// </summary>
	public Vector2 relativeSize
	{
		get { return new Vector2(mText.Length, 1f); }
	}
}
