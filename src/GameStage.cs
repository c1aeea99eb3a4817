/*
 * Runs the stage sequence. Init shows the stage title, either after Player0's position tween on
 * round 0 or at once on later rounds. The title's tween then calls StartStage, which sets the
 * status to GAME. Each NextWave call advances the shared wave_count and instantiates a wave prefab
 * under PanelCharacters. Waves follow array order, then are drawn at random, may be swapped for a
 * named useWave variant, and speed up after the tenth. ResetWave and Init both zero the count.
 */
using UnityEngine;
using System;

/** ---------------- GameStage ------------------
 **/

public class GameStage : MonoBehaviour {
    private float popupTimeCountDown ;
	public GameObject[] waves ;
    public int wave_count ;
	public GameObject[] useWave ;
	public string[] waveRndStr ;
    private GameObject callback_tartget ;  // コールバック先の GameObject
	private string callback_method ;  // コールバック先のメソッド
    private Transform stage_title_clone ;
	public GameObject game_clear ;
	
	
	[SerializeField]private int wave_max = 0;
	
	private float waveTimeScaleVal;
	
	
	private float myTimeScale = 1.0f;
	
	// Use this for initialization
	private void Start () {
	}
	
	public void Init(){
		wave_count = 0 ;
        GameObject go = GameObject.Find("SoundManager");
		
		// Falls back to an object named dummySoundManager when no SoundManager object is in the
		// scene.
		if(go == null){
            go = GameObject.Find("dummySoundManager");
		}
		
		SoundManager soundManager = go.GetComponent<SoundManager>();
		
		if( soundManager.roundNum == 0 ){
            TweenPosition tweenObj = GameController.playerArrGO.transform.FindChild("Player0").GetComponent<TweenPosition>();
			// Tween callbacks are found by method name. Renaming StartStageTitle or StartStage
			// breaks the chain from title to game start.
			tweenObj.eventReceiver = this.gameObject ;
			tweenObj.callWhenFinished = "StartStageTitle" ;
		}
		else{
			this.stage_title_clone = CSTransform.InstantiateInParent( GameController.GetUIPanel(), PrefabHolder.GetStageTitle( ) ) ;
			UITweener myCallBackComponent = this.stage_title_clone.GetComponentInChildren<UITweener>();
			myCallBackComponent.eventReceiver = this.gameObject ;
			myCallBackComponent.callWhenFinished = "StartStage" ;
		}
        GameObject gameController_clone = GameObject.Find("GameController");
		waveTimeScaleVal = gameController_clone.GetComponent<GameController>().waveTimeScaleMax;
		
		
	}
    
    private void StartStageTitle()
    {
		this.stage_title_clone = CSTransform.InstantiateInParent( GameController.GetUIPanel(), PrefabHolder.GetStageTitle( ) ) ;
		Debug.Log("stage_title_clone : " + stage_title_clone);
		UITweener myCallBackComponent = this.stage_title_clone.GetComponentInChildren<UITweener>();
		myCallBackComponent.eventReceiver = this.gameObject ;
		myCallBackComponent.callWhenFinished = "StartStage" ;
    }
	
	/** ステージスタート
	 **/
    public void StartStage() 
	{
        GameData.currentStatus = GameData.gameStatus.GAME;
		Debug.Log("stage_title_clone : " + stage_title_clone);
    }
	
    /** 次の Wave を呼ぶ
	 **/
    public virtual void NextWave() 
	{
		System.GC.Collect();
		// During fever no wave is spawned and wave_count does not advance.
		if(GameController.isFeever) return;
		
        Debug.Log ("----------- GameStage NextWave() --------------------");
		
		this.wave_count ++ ;
		
		Debug.Log ("NextWave : " + wave_count) ;
        
		int idx;
		// With 5 waves, counts 1 to 5 take indices 0 to 4 in order. From count 6, Min caps the
		// range at the array length, so the index is random over 0 to 4.
		if( (float)this.wave_count > (float)this.waves.Length ) 
		{
            idx = UnityEngine.Random.Range(0, Mathf.Min(this.waves.Length, this.wave_count));
        } 
		else 
		{
		    idx = this.wave_count -1 ;
		}
		
		GameObject obj = waves[idx];
		
		// waveRndStr is indexed in step with waves, so once it is non-empty it needs at least as
		// many entries. A list such as "2,5" picks WaveM_2 or WaveM_5 at random from useWave. If
		// no name matches, the default wave stays.
		if( waveRndStr.Length != 0 && waveRndStr[idx] != string.Empty )
		{
			string[] targetWaves = waveRndStr[idx].ToString().Split(char.Parse(",")) ;
			int targetWaveIdx= UnityEngine.Random.Range(0, targetWaves.Length);
			
			for(int i = 0; i < useWave.Length; i ++){
				if("WaveM_" + targetWaves[targetWaveIdx] == useWave[i].name){
					obj = useWave[i] ;
					break ;
				}
			}
		}
        
        //全体スピードアップ
        var panel = GameObject.Find("PanelCharacters").transform;
		
		if(!panel) return;
        var wave = Instantiate(obj) as GameObject;
        wave.transform.parent = panel.transform;
		wave.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f) ;
        wave.transform.localPosition = Vector3.zero;
        // Assigning name on the component renames the spawned wave object to WaveClone.
        Wave wave2 = wave.gameObject.AddComponent<Wave>();
        wave2.name = "WaveClone";
        // Speed stays 1 through wave 10, then rises by 0.1 per wave. For example, wave 15 gives
        // (15 - 10) / 10 = 0.5, so SetSpeed(1.5).
        float additionalSpeedFactor = Mathf.Max((wave_count - 10.0f ) / 10.0f, 0.0f);
        wave2.SetSpeed(1.0f + additionalSpeedFactor);
    }
    /** Wave をリセット
	 **/
    public void ResetWave() {
        this.wave_count = 0 ;
    }
    
}
