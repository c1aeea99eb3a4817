using UnityEngine;

public class EffectHeart : MonoBehaviour {
	// Use this for initialization
	void Start ()
	{}//end_Start
	
	// Update is called once per frame
	void Update () {}//end_Update

	/// <summary>
	/// インスタンスが作られたときに初期化
	/// </summary>
	public void Init()
	{
		TweenPosition tmpTweenPosition = GetComponent<TweenPosition>();
		tmpTweenPosition.from.x = transform.localPosition.x;	// 今の位置のX座標から
		tmpTweenPosition.from.y = transform.localPosition.y;	// 今の位置のY座標から

		// The end X is a fixed -50 or 50 in local space, not an offset from the start. The end Y
		// is 300 above the start.
		tmpTweenPosition.to.x = (Random.Range(0f,1f) > 0.5f)? -50 : 50;	// X座標をランダムで切り替える
		tmpTweenPosition.to.y = transform.localPosition.y + 300;		// Y座標を上方面へ移動
	}//end_Init

}
