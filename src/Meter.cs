/*
 * Bar meter with two sprites. realMeter jumps straight to the set fraction, while animateMeter
 * eases toward it, closing 1/12 of the gap each frame and snapping within 0.01. Both scale along x
 * from the animated bar's starting width. The panel starts hidden, shows when a positive value is
 * set, and hides when the animated bar reaches zero.
 */
using UnityEngine;

public class Meter : MonoBehaviour
{

	[SerializeField]
	private Transform animateMeter; // アニメオブジェクト
	private UISprite animateMeterUISprite; // アニメオブジェクト

	[SerializeField]
	private Transform realMeter; // 本物の値を示すオブジェクト
	private UISprite realMeterUISprite; // 本物の値を示すオブジェクト

	private float baseX;

	private bool isAnime;

	private float displayPercent; // 表示するパーセント
	private float realPercent; // 実際のパーセント
	private UIPanel myPanel;

	void Start ()
	{
		animateMeterUISprite = animateMeter.GetComponent<UISprite> ();
		realMeterUISprite = realMeter.GetComponent<UISprite> ();

		baseX = animateMeter.localScale.x;
		isAnime = false;

		// Both values start at full, 1.
		displayPercent = 1;
		realPercent = 1;

		myPanel = GetComponent<UIPanel>();
		if (!myPanel) {
			myPanel = gameObject.AddComponent<UIPanel>();
		}
		myPanel.alpha = 0f;

	}

	void Update ()
	{
		if (isAnime) {
			float animeTime = displayPercent - realPercent;

			if (Mathf.Abs (animeTime) < 0.01f) {
				displayPercent = realPercent;
				isAnime = false;
			} else {
				// For example, displaying 1 with a real value of 0.4 gives 1 - 0.6 / 12 = 0.95 on
				// the next frame.
				displayPercent -= animeTime / 12;
			}

			if (displayPercent <= 0) {
				animateMeterUISprite.enabled = false;
				isAnime = false;
				myPanel.alpha = 0f;
			} else {
				animateMeterUISprite.enabled = true;
				animateMeter.localScale = new Vector3 (baseX * displayPercent, animateMeter.localScale.y, animateMeter.localScale.z);
			}
		}
	
	}

	// 値のセット
	public void SetMeter (float _per)
	{
		// Ignored until Start has cached the sprite.
		if( !animateMeterUISprite ){
			return;
		}

		// Setting the same value does not restart the animation.
		if (_per == realPercent) {
			return;
		}

		isAnime = true;
		realPercent = _per;

		if( !realMeter ){
			return;
		}

		if (realPercent <= 0) {
			realMeterUISprite.enabled = false;
		} else {
			myPanel.alpha = 1f;
			realMeterUISprite.enabled = true;
			realMeter.localScale = new Vector3 (baseX * realPercent, realMeter.localScale.y, realMeter.localScale.z);
		}

	}
}
