/*
 * Central audio player, reached through static wrappers on the singleton instance. Start adds
 * dedicated sources for death sounds, BGM, fever BGM and mate sounds, plus a pool of 20 sources
 * for one-shot effects, then calls Init to parse the zoom time codes. While wave-time mode is on
 * and the game is running, Update drives the stage from the BGM position. Passing a wave time code
 * sends NextWave, passing a zoom code calls StartScale, and the BGM stopping on its own ends the
 * round, rebuilds the stage and raises Time.timeScale. Volumes follow the BGM and SE switches read
 * from DataManager.
 */
using UnityEngine;

public class SoundManager : Singleton<SoundManager>
{

	public GameObject datamanagerGO;
	private DataManager myDatamanager_;

	public AudioClip[] dead_clips;
	public AudioClip gOver_clips;
	public AudioClip newRecord_clips;
	
	public AudioClip clickSE_clip; // 汎用クリック音
	public AudioClip clickSE_btnPlay_clip; // ゲームスタートボタン押したとき音
	public AudioClip clickSE_btnSetOnOff_clip; // ボタンOnOff音

	public AudioClip[] bgm_clips; // ゲームのBGM クリップ配列


	[SerializeField]
	public AudioClip[] playerDeadClipArr;
	[SerializeField]
	public AudioClip[] enemyDeadClipArr;
	[SerializeField]
	public AudioClip[] addMateClipArr;
	
	
	 AudioSource audio_dead_;
	[SerializeField]
	private AudioClip feeverbgm_clip;
	 AudioSource audio_Feeverbgm_;
		
	 AudioSource audioAddMateSource_se_; // 単発再生
	
	/// <summary>
	/// Pool of sources used round-robin by _PlayOneShot, so overlapping effects don't cut each
	/// other off.
	/// </summary>
	private AudioSource[] audioSources_free = new AudioSource[20];
	int audioSourcesCount = 0;

    /// <summary>
    /// Update does nothing until SetIsisWaveTimeMode(true) is called.
    /// </summary>
    bool isWaveTimeMode = false;
    [SerializeField]
    float[] waveTimeCode_;
    int wave_count_ = 0;
    [SerializeField]
    string[] zoomTimeCodeStrArr;
    float[] zoomTimeCode;
    float[] zoomVal;
    float[] zoomDuration;
    int zoom_count_ = 0;
    
    ScalingObject scalingComp_;
    
    bool isBGMPlay = false;

    public AudioSource audioSource_bgm;
    
    [HideInInspector]
    public int roundNum = 0;
    
    [SerializeField]
    float debugBGMStartTime_ = 0;

    /// <summary>
    /// While this is true, _PlayBGMGame under a dummySceneManager object starts at
    /// debugBGMStartTime_. It is cleared when a round ends or the BGM is paused.
    /// </summary>
    bool isFirstStart_ = true;
    
	void Awake(){
		base.Awake();
		
		
	}
	
	public void Init(){
		
		wave_count_ = 0;
		zoom_count_ = 0;
		roundNum = 0;
		
		// The arrays are sized to the string count. An entry without a comma keeps 0 in all three
		// arrays, which Update treats as a skipped zoom.
		int codeCount = zoomTimeCodeStrArr.Length;
		zoomTimeCode = new float[codeCount];
		zoomVal = new float[codeCount];
		zoomDuration = new float[codeCount];
		
		for(int i = 0; i < zoomTimeCodeStrArr.Length ; i++){
			
			// For example, 12.5,1.4,2 gives a time code of 12.5 s, a target scale of 1.4 and a 2 s
			// tween.
			if(zoomTimeCodeStrArr[i].IndexOf(",") != -1){
			
				// A comma entry with fewer than three fields throws; numbers are read with a dot.
				zoomTimeCode[i] = float.Parse(zoomTimeCodeStrArr[i].Split(new char[] {','})[0], System.Globalization.CultureInfo.InvariantCulture);
				zoomVal[i] = float.Parse(zoomTimeCodeStrArr[i].Split(new char[] {','})[1], System.Globalization.CultureInfo.InvariantCulture);
				zoomDuration[i] = float.Parse(zoomTimeCodeStrArr[i].Split(new char[] {','})[2], System.Globalization.CultureInfo.InvariantCulture);
			}
		}
		
		isBGMPlay = false;
	}
	
	void Start () {
		
		audio_dead_ = gameObject.AddComponent<AudioSource>() as AudioSource;
		audioSource_bgm = gameObject.AddComponent<AudioSource>() as AudioSource;
		audio_Feeverbgm_ = gameObject.AddComponent<AudioSource>() as AudioSource;

		audioAddMateSource_se_ = gameObject.AddComponent<AudioSource>() as AudioSource;
		
		audioSource_bgm.volume = 1.0f;
		
		audioSource_bgm.time = 0.1f;
		
		audioSource_bgm.pitch = 1.0f;
		
		// 効果音連続再生用SourceAudioを格納
		audioSourcesCount = 0;
		for (int i = 0, max = audioSources_free.Length; i < max; i++) {
			audioSources_free[i] = gameObject.AddComponent<AudioSource>() as AudioSource;
		}
		
		// Falls back to an object named dummyDataManager when no DataManager exists. GetComponent
		// below needs one of the two to be found.
		datamanagerGO = GameObject.Find("DataManager");
		if(datamanagerGO == null){
			datamanagerGO = GameObject.Find("dummyDataManager");
		}
		Debug.Log(datamanagerGO);
		myDatamanager_ = datamanagerGO.GetComponent<DataManager>();
		
		isFirstStart_ = true;
		Init();//ゲーム内で BGMを使用するため常にInit
		
    }
    public void SetIsisWaveTimeMode(bool flg) { isWaveTimeMode = flg; }
    public void SetScalingGO(ScalingObject comp) { scalingComp_ = comp; }

    public float GetNowBGMPlayTime() { return audioSource_bgm.time; }








    void Update() {
		
        if (isWaveTimeMode == false) return;
        if (GameData.currentStatus != GameData.gameStatus.GAME) return;
        
        // The BGM stopping outside pause and feever means the round has ended: counters reset and
        // the next stage is built faster.
        if (!audioSource_bgm.isPlaying && !GameController.isPause && !GameController.isFeever) {
            wave_count_ = 0;

            zoom_count_ = 0;
            
            // roundNum goes from 0 to 1 and then stays at 1 for every later round.
            roundNum ++;
            if (roundNum > 1) {
				roundNum = 1;
            }
            
            
            
            
            GameController gameControllerCom = GameObject.Find("GameController").GetComponent<GameController>();
            gameControllerCom.GenGameStageClone();


            isFirstStart_ = false;

            // BGM終了時に次の GameStageClone を生成する

            Time.timeScale *= 1.2f; // NextWave 開始時に timeScale を上げる

            // Audio側での調整
            audioSource_bgm.time = 0.1f; // beet調整
            // Pitch follows timeScale so the music keeps pace. Starting from 1.0, after two rounds
            // timeScale is 1.2 * 1.2 = 1.44 and the BGM plays 1.44 times as fast.
            audioSource_bgm.pitch = Time.timeScale; // 再生速度調整 //timeScale 1.5 -> pitch 1.5でも割合としてBPM調整

            
            
            
            // wave制御 
            GameObject gameStageCloneGO = GameObject.Find("GameStageClone");
            Destroy(gameStageCloneGO);
            
            GameObject.Find("GameStageClone").GetComponent<GameStage>().wave_count = 0;
         
           	
			Transform myMeterGoalCom = GameController.GetUIPanel().transform.FindChild("MeterGoal");
            myMeterGoalCom.GetComponent<UIGoalMeater>().Init();
           
            
            
            // Stop followed by Play restarts the clip. In GAME status _PlayBGMGame turns looping
            // off, so the clip stopping again is what ends the next round.
            StopBGMGame();
            PlayBGMGame(1);

        }

        // Fires at most one wave per frame; past the last time code no more waves come this round.
        if (wave_count_ < waveTimeCode_.Length && audioSource_bgm.time > waveTimeCode_[wave_count_]) {
            // With waveTimeCode_ set to {10, 20}: once the time passes 10, the count becomes 1 and
            // the log below reads index 0; the next check then waits for 20.
            wave_count_++;

            //wave通知 bpm合わせのためにここで送る
            GameObject.Find("GameStageClone").GetComponent<GameStage>().SendMessage("NextWave");


            Debug.Log("audioSource_bgm.time : " + audioSource_bgm.time);
            Debug.Log("waveTimeCode_[wave_count_ - 1] : " + waveTimeCode_[wave_count_ - 1]);
        }


        // Returning here keeps the zoomTimeCode[zoom_count_] lookup below from running on an empty
        // array.
        if (zoomTimeCodeStrArr.Length == 0) return;
        if (audioSource_bgm.time > zoomTimeCode[zoom_count_])
        {
            // zoom_count_ stops at the last index, so the last entry is compared but never passed
            // to StartScale.
            if (zoom_count_ < (zoomTimeCodeStrArr.Length - 1))
            {
                
                // A time code of 0, such as an entry without a comma, advances the counter without
                // zooming.
                if (zoomTimeCode[zoom_count_] != 0)
                {
                    scalingComp_.StartScale(zoomVal[zoom_count_], zoomDuration[zoom_count_]);
                }

                zoom_count_++;
            }

        }
    }
    
    public float GetAudioBGMClipLength(){
    	
    	// Returns 0 when no clip is assigned.
    	float FloatReturn = 0.0f;
    	
    	if(audioSource_bgm.clip != null){
    		
    		FloatReturn = audioSource_bgm.clip.length;
    		
    	}
    	
    	return FloatReturn;
    }
	
	
	
	
	
	/// 
	/// 死亡時の音を出力する この関数は SoundManager.PlayDead();で呼び出し可能
	/// 
	public static void PlayDead() {
		
		// instance comes from the Singleton base; the static wrappers below forward to their
		// private counterparts on it.
		instance._PlayDead();
	}
	
	private void _PlayDead() {
		
		// clipが無い場合は再生しない
		if (dead_clips.Length <= 0) {
			return;
		}
		
		// Random.Range with int bounds excludes the upper bound, so the index runs from 0 to
		// Length - 1.
		audio_dead_.PlayOneShot( dead_clips[ Random.Range(0,dead_clips.Length) ] );
		
	}
	
	
	
	
	///
	/// 変更先のゲーム内BGMを再生する　引数はclipの番号 GameController.cs で呼び出し可能
	/// 
	public static void PlayBGMGame(int bgmNum) {
		
		instance._PlayBGMGame(bgmNum);
	}
	
	
	public static void StopBGMGame(){
		
		
			instance._StopBGMGame();
	}
	
	
	
	public static void PauseBGMGame(){
		
		instance._PauseBGMGame();
	}
	
	public static void ResumeBGMGame(){
		
		instance._ResumeBGMGame();
	}
	
	
	public static void PlayFeeverBGMGame(){
		
		instance._PlayFeeverBGMGame();
	}
	
	public static void StopFeeverBGMGame(){
		
		instance._StopFeeverBGMGame();
	}
	
	
	
	public void ChangeVolumeBGM(){
		
		bool isSoundPlayON_;
		
		isSoundPlayON_ = myDatamanager_.GetIsBGM();
		
		
		if( !isSoundPlayON_ ){

            audioSource_bgm.volume = 0.0f;
		}else{
            audioSource_bgm.volume = 1.0f;
            if (bgm_clips == null) { return; }
		}
	}
	
	
	
	/// <summary>
	/// Applies the SE switch to the pooled sources only. The mate source sets its own volume on
	/// each play.
	/// </summary>
	public void ChangeVolumeSE(){
		
		float soundVolume = 0.0f;
		
		// FX SE再生中にOff → volume = 0.0f とした
	
	bool isSoundPlayON_;
		
		isSoundPlayON_ = myDatamanager_.GetIsSE();
		
		
		if( !isSoundPlayON_ ){
			
			soundVolume = 0.0f;
			
		}else{
			
			soundVolume = 1.0f;
		}
		
		
		for ( int i = 0, max = audioSources_free.Length; i < max; i++) {
			
			audioSources_free[i].volume = soundVolume;
		}
		
	}
	
	
	
	/// <summary>
	/// Sets the volume from the BGM switch, assigns bgm_clips[bgmNum], and sets the start time,
	/// pitch and looping before calling Play. bgmNum has to be a valid index into bgm_clips.
	/// </summary>
	private void _PlayBGMGame(int bgmNum) {
		
		bool isSoundPlayON_;
		
		isSoundPlayON_ = myDatamanager_.GetIsBGM();

        if (!isSoundPlayON_)
        {

            audioSource_bgm.volume = 0.0f;
           
        }
        else
        {
            audioSource_bgm.volume = 1.0f;

            if (bgm_clips == null) { return; }
            
        }
        
		audioSource_bgm.clip = bgm_clips[bgmNum];

		
		GameObject dummySceneManagerGO = (GameObject)GameObject.Find("dummySceneManager");
		// When an object named dummySceneManager exists, the first play starts at
		// debugBGMStartTime_, with 0 replaced by 0.1, and later plays start at 0.1.
		if(dummySceneManagerGO){
			audioSource_bgm.loop = false;

			if(isFirstStart_){
				if(debugBGMStartTime_ == 0){
					debugBGMStartTime_ = 0.1f;
				}
				audioSource_bgm.time = debugBGMStartTime_; // beet調整

				
			}else{
				audioSource_bgm.time = 0.1f; // beet調整
			}
		}
		// During a running game the clip plays once at the current timeScale, so Update can detect
		// its end. Otherwise it loops from 0 at normal pitch, which overrides any start time set
		// above.
		if(GameData.currentStatus == GameData.gameStatus.GAME){
			audioSource_bgm.pitch = Time.timeScale; // 再生速度調整
			audioSource_bgm.loop = false;
		}else{
			audioSource_bgm.time = 0f; // Index調整
			audioSource_bgm.pitch = 1.0f; // 再生速度調整
			audioSource_bgm.loop = true;
		}
		

        audioSource_bgm.Play();
        Debug.Log ("----_PlayBGMGame  bgmNum: " + bgmNum);
        Debug.Log ("----myDatamanager_.GetIsBGM() : " + myDatamanager_.GetIsBGM());
        Debug.Log ("----bgm_clips["+bgmNum+"].GetIsBGM() : " + bgm_clips[bgmNum]);
        
        
    }

    public bool IsBGMPlay()
    {
        Debug.Log("--------------------------------------");
        Debug.Log("audioSource_bgm.isPlaying : " + audioSource_bgm.isPlaying);
        return audioSource_bgm.isPlaying;
    }

	private void _StopBGMGame() {
		
		if(bgm_clips == null){return;}
		
		// TitleBGM再生できなくなることに対応
		if(audioSource_bgm == null){return;}
		
		audioSource_bgm.Stop();
		isBGMPlay = false;
		Debug.Log ("--------------_StopBGMGame");
		
	}
	
	
	
	private float pauseBgmTime_;
	
	private void _PauseBGMGame(){
		
		isFirstStart_ = false; // dummysceneの pauseボタンで pauseTime リセットされる　ので isFirstStartは落とす
		
		if(bgm_clips == null){return;}
		if(audioSource_bgm == null){return;}

		// Saved so _ResumeBGMGame can seek back to this position before calling Play.
		pauseBgmTime_ = audioSource_bgm.time;
		
		audioSource_bgm.Pause();
	}
	
	private void _ResumeBGMGame(){
		
		
		Debug.Log ("_ResumeBGMGame");
		
		Debug.Log ( "bgm_clips : " + bgm_clips);
		Debug.Log ( "audioSource_bgm : " + audioSource_bgm);
		
		
		if(bgm_clips == null){return;}
		
		audioSource_bgm.time = pauseBgmTime_;

		audioSource_bgm.Play();
		
	}
	
	
	
	private void _PlayFeeverBGMGame(){
		
		// Fever BGM plays as a one-shot on its own source, separate from audioSource_bgm.
		if(bgm_clips == null){return;}
		
		audio_Feeverbgm_.PlayOneShot(feeverbgm_clip);
		
		
	}
	
	private void _StopFeeverBGMGame(){
		
		if(bgm_clips == null){return;}
		
		audio_Feeverbgm_.Stop();
		
		
	}
	
	
	/// <summary>
	/// Adds the mateSE.
	/// </summary>
	private void _PlayAddMateSE() {
		
		if (addMateClipArr.Length <= 0) {
			return;
		}
		
		if( myDatamanager_.GetIsSE() == false ){
			audioAddMateSource_se_.volume = 0.0f;
		}else{
			audioAddMateSource_se_.volume = 1.0f;
		}
		
		audioAddMateSource_se_.PlayOneShot( addMateClipArr[ Random.Range(0,addMateClipArr.Length) ] );
		
	}

	/// <summary>
	/// Adds the mateSE.
	/// </summary>
	public static void PlayAddMateSE() {
		
		instance._PlayAddMateSE();
		
	}


	
	/// <summary>
	/// 複数クリップ配列から任意のクリップを再生
	/// </summary>
	/// <param name='sound_clips'>
	/// Sound_clips.
	/// </param>
	public 	static void PlayOneShot( AudioClip[] sound_clips) {
		instance._PlayOneShot(sound_clips);
	}
	/// <summary>
	/// Picks a random clip and routes it through the single-clip path, which handles the pool and
	/// the SE switch.
	/// </summary>
	private void _PlayOneShot( AudioClip[] sound_clips) {
		if (sound_clips.Length <= 0) {
			return;
		}
			PlayOneShot(sound_clips[ Random.Range(0,sound_clips.Length) ]);
	}
	
	/// <summary>
	/// 単独の効果音再生
	/// 		
	/// </summary>
	/// <param name='sound_clip'>
	/// Sound_clip.
	/// </param>
	public 	static void PlayOneShot(AudioClip sound_clip) {
		instance._PlayOneShot(sound_clip);
	}
	
	
	/// <summary>
	/// クリック音の直接再生
	/// </summary>
	public 	static void PlayOneShotClickSE() {
		instance._PlayOneShot(instance.clickSE_clip);
	}
	
	/// <summary>
	/// ゲームスタートボタンのクリック音の直接再生
	/// </summary>
	public 	static void PlayOneShotClickSE_btnPlay() {
		instance._PlayOneShot(instance.clickSE_btnPlay_clip);
	}
	
	public 	static void PlayOneShotClickSE_btnSetOnOff(){
		instance._PlayOneShot(instance.clickSE_btnSetOnOff_clip);
	}
	
	
	private void _PlayOneShot(AudioClip sound_clip) {
		
        // The counter advances before use. Starting from 0, the first effect plays on source 1,
        // source 19 wraps to 0, and the 21st effect reuses the first effect's source.
        audioSourcesCount = (audioSourcesCount + 1) % audioSources_free.Length;
        
        AudioSource targetAudioSource_ = audioSources_free[audioSourcesCount];
        targetAudioSource_.clip = sound_clip;
        targetAudioSource_.Play();
        
		
		// With SE turned off the clip still plays, just at volume 0.
		if( myDatamanager_.GetIsSE() == false ){
			
			targetAudioSource_.volume = 0.0f;
			return;
			
			
		}else{
			
			targetAudioSource_.volume = 1.0f;
			
			
		}


		int index;
		int max = (int) audioSources_free.Length;
		float volume = 1.0f;
		// Visits the other sources, starting just after the one used; only those still playing are
		// touched.
		for (int i = 1; i < max; i++) {
			
			index = (audioSourcesCount + i) % max;
			targetAudioSource_ = audioSources_free[index];
			

			if (targetAudioSource_.isPlaying) {

				volume *= 1.0f;
				targetAudioSource_.volume = volume;

			}
		}
		
	}
	
	/// <summary>
	/// Returns the serialized array itself rather than a copy.
	/// </summary>
	public static AudioClip[] GetPlayerDeadClipArr(){
		
		AudioClip[] clipArr;
		
		clipArr = instance.playerDeadClipArr;
		
		
		return clipArr;
	}
	
	public static AudioClip[] GetEnemyDeadClipArr(){
		
		AudioClip[] clipArr;
		
		clipArr = instance.enemyDeadClipArr;
		
		
		return clipArr;
	}
	
	
	
	/// <summary>
	/// Stops only the game BGM; fever BGM has its own stop call.
	/// </summary>
	public void GameOver() {
		
		StopBGMGame ();
		
	}
	
}
