// Stand-in for NGUI's UIAtlas: a list of named sprites with their rects; no texture.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	[Serializable]
	public class Sprite
	{
		public string name = "";
		public Rect inner;
	}

	[SerializeField] protected List<Sprite> mSprites = new List<Sprite>();

	/// <summary>
	/// The sprite of that name, or null when the atlas has none.
	/// </summary>
	public Sprite GetSprite(string name)
	{
		foreach (Sprite sp in mSprites) {
			if (sp.name == name) {
				return sp;
			}
		}
		return null;
	}

	/// <summary>
	/// For the host: adds a sprite of that name with the inner rect.
	/// </summary>
	public Sprite AddSprite(string name, Rect rect)
	{
		Sprite sp = new Sprite();
		sp.name = name;
		sp.inner = rect;
		mSprites.Add(sp);
		return sp;
	}
}
