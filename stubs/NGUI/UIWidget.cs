// Stand-in for NGUI's UIWidget: holds its color and depth; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	[SerializeField] protected Color mColor = new Color(1f, 1f, 1f, 1f);
	[SerializeField] protected int mDepth = 0;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	/// <summary>
	/// Nothing is drawn, so there is no size to fit.
	/// </summary>
	public virtual void MakePixelPerfect()
	{
	}
}
