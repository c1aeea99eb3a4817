using UnityEngine;

public class EffectComboImg : MonoBehaviour {
	// オブジェクトの変数
	[SerializeField] private GameObject	myGameController_;
	[SerializeField] private UILabel	myLabel_;
	// 自分のコンポーネントの変数
	private TweenScale	myTweenScale_;
	
	// Use this for initialization
	void Start ()
	{
		// コンポーネントのセット
		myGameController_ = GameObject.Find ("GameController");
		
		// スケールの変化調整
		float tmpValue = myGameController_.GetComponent<GameController>().ComboVal * 0.3f;	// 最大値を決める
		tmpValue = 0.5f + tmpValue;		// 初期値のsetX
		if(tmpValue > 1.5f)
		{
			tmpValue = 1.5f;	// 最大値
		}
		myTweenScale_ = GetComponent<TweenScale> ();
		myTweenScale_.to.x = tmpValue;
		myTweenScale_.to.y = tmpValue;


		// コンボ値をセットして
		myLabel_.text = myGameController_.GetComponent<GameController>().ComboVal.ToString ();
		
		// アニメ時間だけ表示して、このオブジェクトを削除
		Destroy(gameObject,myTweenScale_.duration);

	}//end_Start

	// Update is called once per frame
	void Update () {
	
	}//end_Upadta
}
