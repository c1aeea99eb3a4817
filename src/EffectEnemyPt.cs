/*
 * Builds a row of digit sprites for ptNum: one prefab copy per decimal digit, renamed to its
 * digit's sprite, sized from the atlas, then laid out in a row.
 */
using UnityEngine;

public class EffectEnemyPt : MonoBehaviour
{
	[SerializeField] private Transform	numImgPrefab_;
	[SerializeField] private int		numArrLength_;
	private Transform[]					numImgSpriteArr_;
	
	void Start()
	{
	}
	
	public void Init(int ptNum)
	{
		int numNum = ptNum.ToString().Length;
		numImgSpriteArr_ = new Transform[numNum];
		
		for(int i = 0; i < numNum; i++)
		{
			numImgSpriteArr_[i]				= Instantiate(numImgPrefab_) as Transform;
			numImgSpriteArr_[i].parent		= transform; 
			numImgSpriteArr_[i].localPosition = new Vector3(0, 0, 0); 
			
			UISprite sprite = numImgSpriteArr_[i].GetComponent<UISprite>();
			
			// Index i holds the digit of place 10^i, and the prefab's sprite name has its last
			// character swapped for it; for 350, i=0,1,2 give 0, 5 and 3.
			string num = sprite.spriteName.Substring(0, sprite.spriteName.Length - 1) + (Mathf.Floor(ptNum / Mathf.Pow(10, i)) % 10).ToString();
			
			sprite.enabled = false;
			sprite.spriteName = num;
			UnityEngine.Rect rc		= sprite.atlas.GetSprite(num).inner;
			numImgSpriteArr_[i].localScale = new Vector3(rc.width, rc.height, 1); 
			sprite.enabled = true;
			if(ptNum / Mathf.Pow(10, i + 1) < 0)
				sprite.enabled = false;
		}
		
		// The highest digit stays at x=0 and each lower one sits to its right, overlapping by 4
		// units.
		for(int i = numNum - 2; i >= 0; i--)
		{
			float posX						= numImgSpriteArr_[i + 1].localPosition.x + numImgSpriteArr_[i + 1].localScale.x / 2 + numImgSpriteArr_[i].localScale.x / 2 - 4; 
			numImgSpriteArr_[i].localPosition = new Vector3(posX, 0, 0); 
		}
	}
}
