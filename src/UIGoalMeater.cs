/*
 * Moves a player icon toward a goal icon in step with the background music: the icon's x advances
 * by the share of the goal time the BGM has played. It does nothing until SetGoalTimeSec gives a
 * positive time, and stops while paused or after game over.
 */
using UnityEngine;

public class UIGoalMeater : MonoBehaviour {

	//ゴールしたかを判定するゲームタイマ
	private float							goalTimeSec_											  = 0; 
	[SerializeField] private Transform		iconPlayer;
	[SerializeField] private Transform		iconGoal; 
	//プレイヤーとゴールの距離を算出する
	private float							goalDistance;
	private float							baseIconPlayerPosX;
	private float							deltaTime_; 
	private SoundManager					soundManagerComp_; 

	// Use this for initialization
	void Start ()
	{
		baseIconPlayerPosX						  = iconPlayer.localPosition.x; 
		Init();
	}
	
	// Update is called once per frame
	void Update()
	{
		if( GameData.currentStatus == GameData.gameStatus.GAME_OVER )
		{
			return;
		}
		// ゲームポーズ処理
		if( GameController.isPause)
		{
			return;
		}
		// サウンドマネージャ取得処理（ツール上実行用）
		if( soundManagerComp_ == null )
		{
			GameObject gameCotroller			  = GameObject.Find("GameController");
			// The first unpaused frame only fetches the sound manager and returns, so movement
			// starts on the next frame.
			soundManagerComp_					  = gameCotroller.GetComponent<GameController>().GetSouneManagerComp();
			return;
		}
		//ゴールまでの最短時間が設定されてない場合は、こちらのメータはありえない
		if(goalTimeSec_ <= 0)
		{
			return;
		}
		deltaTime_								  += Time.deltaTime; 
		// With base x -200, goal x 200 and 30 of 60 seconds played, the icon sits at 0; beyond the
		// goal it is held at the goal's x.
		iconPlayer.localPosition				   = new Vector3(baseIconPlayerPosX + (soundManagerComp_.GetNowBGMPlayTime() / goalTimeSec_) * goalDistance, iconPlayer.localPosition.y, iconPlayer.localPosition.z);
		
		if(iconPlayer.localPosition.x > iconGoal.localPosition.x)
		{
			iconPlayer.localPosition			   = new Vector3(iconGoal.localPosition.x, iconPlayer.localPosition.y, iconPlayer.localPosition.z);
		}
	}
	
	public void Init()
	{
		iconPlayer.localPosition				  = new Vector3(baseIconPlayerPosX, iconPlayer.transform.localPosition.y, iconPlayer.transform.localPosition.z);
		// Must run after baseIconPlayerPosX is stored, as Start does.
		goalDistance							  = iconGoal.localPosition.x - baseIconPlayerPosX;
		deltaTime_								  = 0; 
	}
	
	// ゴールまでの再生時間をメータ用に格納
	public void SetGoalTimeSec(float f)
	{
		goalTimeSec_							  = f; 
	}}
