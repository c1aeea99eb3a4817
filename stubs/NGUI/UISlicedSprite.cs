// Stand-in for NGUI's UISlicedSprite: a UISprite that reports Sliced; nothing is drawn.
public class UISlicedSprite : UISprite
{
	public override Type type
	{
		get { return Type.Sliced; }
	}
}
