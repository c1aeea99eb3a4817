using UnityEngine;

public class FeeverStage : MonoBehaviour
{

	/// <summary>
	/// This holds the distance from the previous frame, so each Update moves the stage by the
	/// change since then.
	/// </summary>
	private float oldDistance;

	// Use this for initialization
	void Start ()
	{
		oldDistance = GameController.distance;
		// マグネット取得中なら
		if(GameController.GetIsMagnet()
		   == true)
		{
			// コインの数と同じ長さの配列にする(子オブジェ名でコインが含まれているか調べて数を調べる)
			int tmpCoinCntVal = 0;
			// The children are counted first so the array is sized exactly. Coins are moved to a
			// new parent later, so they have to be gathered before any reparenting changes the
			// child list.
			for(int i = 0; i < transform.childCount; i++)
			{
				
				Transform tmpTransformCmp;			// トランスフォーム一時保存
				
				tmpTransformCmp = transform.GetChild(i);	// 子供のトランスフォーム
				// A child counts as a coin when its name contains "StayCoin".
				if(tmpTransformCmp.name.IndexOf ("StayCoin") != -1)
				{
					tmpCoinCntVal++;					// コイン数加算
				}
			}
			// 配列を作る
			Transform[] tmpCoinTransformCmp = new Transform[tmpCoinCntVal];
			// 配列にセットしていく
			int tmpLockCoinCntVal = 0;
			for(int i = 0; i < transform.childCount; i++)
			{
				
				Transform tmpTransformCmp;			// トランスフォーム一時保存
				
				tmpTransformCmp = transform.GetChild(i);	// 子供のトランスフォーム
				if(tmpTransformCmp.name.IndexOf ("StayCoin") != -1)
				{
					tmpCoinTransformCmp[tmpLockCoinCntVal] = tmpTransformCmp;	//  トランスフォーム
					tmpLockCoinCntVal++;	// ロックカウント加算
				}
			}//end_for
			// 配列に入れながら中のforを回す
			for(int i = 0; i < tmpCoinCntVal; i++)
			{
				// 配列から引っ張ってくる
				Transform tmpTransformCmp = tmpCoinTransformCmp[i];
				
				// コライダーの半径を大きくして
				tmpTransformCmp.GetComponent<SphereCollider>().radius = 100;
				// The coin leaves this stage, so it no longer scrolls with it. The MagnetCoin link
				// object moves it from here on, and PositionCopy copies the link object's position
				// onto the coin.
				tmpTransformCmp.parent = GameController.PanelCharacters.transform;	// コライダーを持ってるので、Characterのパネルへ直接派生
				GameObject tmpGameObjectLink = new GameObject();					// ベースになるオブジェクト作成
				tmpGameObjectLink.transform.parent = GameController.PanelCharacters.transform;	// 自分のパネルの子になーれ
				// コンポーネントを付けて
				MagnetCoin tmpGameMagnetCoin = tmpGameObjectLink.AddComponent<MagnetCoin> ();
				tmpGameMagnetCoin._target = GameController.nowPlayer;							// ターゲット
				tmpGameMagnetCoin.mySpeed = 2.5f;												// 補正値の調整
				tmpGameMagnetCoin.magnetTime = GameController.Instance.debugMagnetTime;	// 磁石の効果時間
				tmpGameMagnetCoin.mSpriteTns = tmpTransformCmp.FindChild ("coinSprite");		// コインスプライトをセット
				
				// コピー用コンポーネント
				PositionCopy	tmpPositionCopy = tmpTransformCmp.gameObject.AddComponent<PositionCopy>();
				tmpPositionCopy.targetTns = tmpGameObjectLink.transform;			// リンク用オブジェクトを入れて、
				
				// The link starts on the coin. Both share PanelCharacters as parent, so their
				// local positions match.
				tmpGameObjectLink.transform.localPosition = tmpTransformCmp.transform.localPosition;	// 同じ位置へおく
				tmpGameObjectLink.transform.localScale = tmpTransformCmp.transform.localScale;			// 同じ位置へおく
			}//end_for
		}//end_if
	}//end_Start
	
	
	// Update is called once per frame
	void Update ()
	{
		// 子供が居なかったら自分を消す(FeeverEndが付いてればそっちから消える)
		if(transform.childCount == 0)
		{
			Destroy (gameObject);
			return;
		}
		// The stage scrolls with the run, as coins and trees do, by the distance since the last frame.
		transform.localPosition -= new Vector3(0,oldDistance - GameController.distance,0);		// 移動スピードを足してあげるよ
		oldDistance = GameController.distance;
	}// end_Update

}
