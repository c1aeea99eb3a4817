/*
 * Builds the result screen once in Start: it reads the run's static counters from GameController,
 * derives distance, level bonus, total score and coins, fills the labels, saves coins and any new
 * high score through DataManager, sends analytics and a leaderboard score, and swaps the
 * background music. A new record schedules DialogHiScore one second later to spawn a high score
 * dialog beside this one. DestroyDialogHiScore cancels that pending call and removes the dialog,
 * and OnDisable stops the music Start began.
 */
using UnityEngine;

/// <summary>
/// リザルト画面用のスクリプト
/// </summary>
public class DialogResult : MonoBehaviour
{
	[SerializeField] private UILabel				enemyKillLabel_;		// 倒した敵の数
	[SerializeField] private UILabel				scoreUlLabel_;			// スコア
	[SerializeField] private UILabel				distanceLabel_;			// 走った距離
	[SerializeField] private UILabel				levelBonusUILabel_;		// レベル補正値
	[SerializeField] private UILabel				getCoinsUILabel_;		// 獲得コイン
	[SerializeField] private UILabel				totalScoreLabel_;		// トータルスコア
	[SerializeField] private UILabel				hightScoreLabel_;		// ハイスコア
	[SerializeField] private UISprite				newRecordIconUISprite_;	// 新記録達成アイコン
	GameObject dialogHiScore_;												// 達成時表示アイコン
	[SerializeField] private AudioClip[]			resultSE_ ;				// リザルトSE
	// Use this for initialization
	void Start ()
	{
		gameObject.layer = 10;							// UICameraのレイヤーに設定
		gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x,gameObject.transform.localPosition.y,-100);	// カメラの前方へ配置
		
		// GameRootから二度とボタンが押せないようにする
		GameObject tmpSceneManagerGameObject = GameObject.Find ("SceneManager");	// シーンマネージャー
		// 見つからなかったらダミーを使う
		if(tmpSceneManagerGameObject == null)
		{
			tmpSceneManagerGameObject = GameObject.Find ("dummySceneManager");	// 見つからなかったらダミーを使う
		}

		if(tmpSceneManagerGameObject != null)
		{
			tmpSceneManagerGameObject.GetComponent<SceneManager>().gameRootGO = GameObject.Find ("GameRoot");	// 履歴のネタ
			// The retry button sends its message to whichever scene manager object was found, real
			// or dummy.
			transform.FindChild("Result_End/btnRETRY").GetComponent<UIButtonMessage>().target = tmpSceneManagerGameObject;		// リトライボタンは大丈夫
		}
		
		enemyKillLabel_.text = GameController.killEnemyCnt.ToString();	// 倒した敵の数
		scoreUlLabel_.text = GameController.inGameScoreVal.ToString();	// スコア

		// Distance is kept in tenths: escapeDistanceDsp is divided by 3, multiplied by 10 and
		// truncated, so 37.5 gives 125, shown as "12.5 m"; this tenths value, not the metres, is
		// what enters the total score and analytics.
		int tmpEscapeDistanceDspRoundVal = (int)((GameController.escapeDistanceDsp / 3f) * 10);	// 小数点込みの値
		distanceLabel_.text = (tmpEscapeDistanceDspRoundVal / 10).ToString() + "." + (tmpEscapeDistanceDspRoundVal % 10).ToString() + " m";	// 走った距離

		GameObject tmpDataManagerGameObject = GameObject.Find ("DataManager");	// データマネージャー
		// 見つからなかったらダミーを使う
		if(tmpDataManagerGameObject == null)
		{
			tmpDataManagerGameObject = GameObject.Find ("dummyDataManager");	// 見つからなかったらダミーを使う
		}
		
		int tmpKillEnemyCntVal = GameController.killEnemyCnt;	// 倒した敵の数
		if(tmpKillEnemyCntVal <= 0)
		{
			tmpKillEnemyCntVal = 0;	// あり得ないけど念のため
		}
		// 現在のスコア × 任意の数等
		int tmpLevelBonusVal = (int)(GameController.inGameScoreVal * (DataManager.scoreBonus * 0.01));	// レベル補正値
		// scoreBonus acts as a percentage of the in-game score: a score of 2000 with scoreBonus
		// 150 gives 3000, and the result is capped to fit the label.
		if(tmpLevelBonusVal > 9999999)
		{
			tmpLevelBonusVal = 9999999;	// 枠がないのでカット
		}

		levelBonusUILabel_.text = tmpLevelBonusVal.ToString();	// レベル補正値
		
		// トータルスコア計算
		int tmpTotalScoreVal = tmpKillEnemyCntVal + tmpLevelBonusVal + tmpEscapeDistanceDspRoundVal + GameController.inGameScoreVal;	// トータルスコア
		// The total is the sum of the kill count, level bonus, distance tenths and in-game score,
		// capped at eight digits.
		if(tmpTotalScoreVal > 99999999)
		{
			tmpTotalScoreVal = 99999999;	// 枠がないのでカット
		}
		totalScoreLabel_.text = tmpTotalScoreVal.ToString();	// トータルスコア

		// 獲得コインの計算
		int tmpSetGetCoinVal = tmpTotalScoreVal / 500;
		// Coins are the total divided by 500 and clamped to 50..999: a total of 30000 gives 60,
		// while 10000 gives 20, which is raised to 50.
		if(tmpSetGetCoinVal > 999)
			tmpSetGetCoinVal = 999;
		if(tmpSetGetCoinVal <= 50)
			tmpSetGetCoinVal = 50;
		getCoinsUILabel_.text = tmpSetGetCoinVal.ToString();	// 獲得コイン

		// 保存しちゃう
		tmpDataManagerGameObject.GetComponent<DataManager>().SaveAndAddCoinVal(tmpSetGetCoinVal);

		// The stored high score is read before it may be overwritten below, so hiScoreVal keeps
		// the previous value, and the later comparison against it chooses the new record effects.
		int hiScoreVal = tmpDataManagerGameObject.GetComponent<DataManager>().HighScore;	// ハイスコア
		if(hiScoreVal > 99999999)
		{
			hiScoreVal = 99999999;	// 枠がないのでカット
		}
		hightScoreLabel_.text = hiScoreVal.ToString();	// ハイスコア

		Debug.Log("tmpHiScore : " + hiScoreVal);

		if(tmpTotalScoreVal > hiScoreVal)
		{
			tmpDataManagerGameObject.GetComponent<DataManager>().HighScore = tmpTotalScoreVal;
		}

		//-アナリティクス-//
		EasyAnalytics.Instance.sendEventWith("result", "distance", "record", tmpEscapeDistanceDspRoundVal);// リザルト時の距離記録をとる
		EasyAnalytics.Instance.sendEventWith("result", "coin", "get_coin", tmpSetGetCoinVal);// リザルト時のコイン取得量をとる
		EasyAnalytics.Instance.sendEventWith("result", "chara", "level", DataManager.lvVal);// リザルト時の主人公キャラのレベルをとる
		EasyAnalytics.Instance.sendEventWith("result", "score", "score", tmpTotalScoreVal);// リザルト時のスコアをとる
		//-アナリティクス-//
		
		//-ランキング-//
		AppC.Gamers.SetLeaderBoard(109,tmpTotalScoreVal);
		//-ランキング-//
		
		AudioSource resultSource = GetComponent<AudioSource>();											// リザルトオーディオソース
		
		if(tmpTotalScoreVal > hiScoreVal)
		{
			Invoke("DialogHiScore",1.0f);	// 1秒後ハイスコアダイアログを表示する
			newRecordIconUISprite_.gameObject.SetActive(true);
		}
		else
		{
			newRecordIconUISprite_.gameObject.SetActive(false);
		}
		SoundManager.StopBGMGame();
		SoundManager.PlayBGMGame(2);
	}

	private void DialogHiScore()
	{
		//表示
		SoundManager.PlayOneShot(resultSE_[1]);
		// The dialog shares this dialog's parent and sits 500 units lower on z than this one; its
		// scale is reset to one after reparenting.
		dialogHiScore_ = Instantiate(PrefabHolder.GetDialogHiScore()) as GameObject;		// インスタンスを生成	
		dialogHiScore_.transform.parent = transform.parent;
		dialogHiScore_.transform.localPosition = new Vector3(0,0,transform.localPosition.z - 500);
		dialogHiScore_.transform.localScale = Vector3.one;
	}
	/// <summary>
	/// HiScoreの削除
	/// </summary>
	private void DestroyDialogHiScore()
	{
		// Cancels a still-pending DialogHiScore invoke so the dialog cannot appear after it has
		// been removed.
		CancelInvoke();
		if(dialogHiScore_ != null)
		{
			Destroy(dialogHiScore_);
		}
	}
	private void OnDisable()
	{
		SoundManager.StopBGMGame();
	}
}
