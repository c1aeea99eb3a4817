/*
 * Drives one walking sprite character. Start reads the level and calls Init, which picks frame
 * names, collider size, scale, score and hit points by matching substrings of the child UISprite's
 * name, then builds the frame-name arrays and starts walking. FixedUpdate pushes the Rigidbody
 * with cached mass-scaled speeds chosen by the current status. Update counts down burn and
 * knockback, then returns to WALK and sorts draw depth. Shot, Burn and Explosion lower hit_point
 * through Damage, and zero switches to DEAD, whose handler plays effects, moves the object under
 * the dead container and destroys it after 1.3 seconds.
 */
using UnityEngine;

public class Character : MonoBehaviour {

	public float speedX;
	public float speedY = -5;
	/// <summary>
	/// Current hit points. Init resets it from hit_point_max, 1000 unless a branch changes it, and
	/// Damage subtracts from it.
	/// </summary>
	[SerializeField]float hit_point;

	public enum status { WALK, DEAD, BURN, KNOCKBACK, MATE, ATTACK, OTHER};
	/// <summary>
	/// Read by Update and FixedUpdate. SetStatus also starts the matching animation, while the
	/// SetStatusX helpers below only assign it.
	/// </summary>
	protected status st;
	private Collider myCollider;
	
	[HideInInspector]public bool scene_walk_serial = true;
	[HideInInspector]public int  scene_walk_fps    = 30;
	[HideInInspector]public bool scene_dead_serial = true;
	[HideInInspector]public int  scene_dead_fps    = 30;
	
	[HideInInspector]public int  scene_knockback_fps    = 30;
	
	[HideInInspector]public int  scene_burn_fps    = 10;

	protected int totalFrames;
	

	[HideInInspector]public SpriteAnimation spriteAnime;


	public UISprite mSprite;

	protected float speedY_adjust;	//質量によりスピードを調整する
	protected float speedX_adjust;	//質量によりスピードを調整する

	private float burnDamage;
	private float burnDration;

	private float knockBackDration;


	private string  sceneWalkImgName;
	private int 	sceneWalkImgTotalVal;
	protected string[] scene_walk;	//　歩くアニメーション画像文字列配列

	private string  sceneDeadImgName;
	private int 	sceneDeadImgTotalVal;
	protected string[] scene_dead;	//　やられた画像文字列配列


	[HideInInspector]public bool   scene_knockback_serial = false;
	private string  sceneKnockBackImgName;
	private int 	 sceneKnockBackImgTotalVal;
	protected string[] scene_knockback;	//　ノックバック画像文字列配列

	[HideInInspector]public bool   scene_burn_serial  = false;
	[HideInInspector]public string[] scene_burn;

	[HideInInspector]public AudioClip[] dead_clips;	//　ダメージ

	[HideInInspector]public Meter hpMeter;

	
	private bool isPlayerDamage_;	//プレイヤーのダメージは1回だけ
	[HideInInspector]public bool isInArea;	//マスにいるかどうか

	[HideInInspector]public int randomStartAnimeVal = 0;	//走り出しのアニメーション番号
	
	[SerializeField] public float readyTime;	//定位置までの速度に到達するための時間
	/// <summary>
	/// Seconds summed in FixedUpdate. Force is applied only once this reaches readyTime.
	/// </summary>
	private float readyDeltaTime_;

	/// <summary>
	/// Copy of speedX taken in Init, so StartSpeedX can restore it after other code has changed
	/// speedX.
	/// </summary>
	private float defaultSpeedX;
	protected Transform charaSprite;
	
	protected GameObject gameControllerGO_;
	
	/// <summary>
	/// Starting hit points read by Init. SetHitPoint and the big and kyoubou branches overwrite it.
	/// </summary>
	[HideInInspector]private float hit_point_max = 1000;	//生成時のHIT POINT
	[SerializeField]protected int myPt = 1;
	
	private int myLvVal;
	
	/// <summary>
	/// Init runs before charaSprite is looked up, so Init and its overrides cannot use charaSprite.
	/// The child named "chara" is rotated on death and read by EnemyBase.FixedUpdate.
	/// </summary>
	protected virtual void Start () {
		myLvVal = DataManager.lvVal;
		Init ();
		charaSprite = transform.FindChild ("chara");
	}
	
	/* 初期化 */
	protected virtual void Init () {
		gameControllerGO_ = GameObject.Find("GameController");
		defaultSpeedX = speedX;	//ときどき移動速度がおかしくなるのでここで指定
		transform.localScale = new Vector3 (1.8f, 1.8f, 1f);
		
		myCollider = gameObject.GetComponent<CapsuleCollider>();
		hit_point = hit_point_max;
		mSprite = gameObject.GetComponentInChildren<UISprite>();
		spriteAnime = mSprite.gameObject.AddComponent<SpriteAnimation>();
		
		scene_knockback_serial = false;
		// The branches test the sprite name in order and take the first match. Init needs the name
		// to contain one of these keywords for the walk and dead arrays below to be built.
		if(mSprite.spriteName.IndexOf ("fugitive0") != -1){
			sceneWalkImgName = "fugitive0Walk_0001";
			sceneWalkImgTotalVal = 62;
			
			// Random.Range on ints excludes the upper bound. Values 6 to 9 out of 0 to 9 pick the
			// 6-frame death, a 40 percent chance, and 0 to 5 pick the 10-frame one.
			if(Random.Range (0, +10) > 5){
				sceneDeadImgName = "fugitive1Dead_0001";
				sceneDeadImgTotalVal = 6;
			}else{
				sceneDeadImgName = "fugitive2Dead_0001";
				sceneDeadImgTotalVal = 10;
			}
			
			gameObject.GetComponent<CapsuleCollider>().radius = 30;
			gameObject.GetComponent<CapsuleCollider>().height = 77;
		}else if(mSprite.spriteName.IndexOf ("fugitive1") != -1){
			sceneWalkImgName = "fugitive1Walk_0001";
			sceneWalkImgTotalVal = 59;
			
			if(Random.Range (0, +10) > 5){
				sceneDeadImgName = "fugitive1Dead_0001";
				sceneDeadImgTotalVal = 6;
			}else{
				sceneDeadImgName = "fugitive2Dead_0001";
				sceneDeadImgTotalVal = 10;
			}
			
			gameObject.GetComponent<CapsuleCollider>().radius = 30;
			gameObject.GetComponent<CapsuleCollider>().height = 77;

		}else if(mSprite.spriteName.IndexOf ("fugitive2") != -1){
			sceneWalkImgName = "fugitive2Walk_0001";
			sceneWalkImgTotalVal = 59;
			
			if(Random.Range (0, +10) > 5){
				sceneDeadImgName = "fugitive1Dead_0001";
				sceneDeadImgTotalVal = 6;
			}else{
				sceneDeadImgName = "fugitive2Dead_0001";
				sceneDeadImgTotalVal = 10;
			}

			gameObject.GetComponent<CapsuleCollider>().radius = 30;
			gameObject.GetComponent<CapsuleCollider>().height = 77;

		} else if(mSprite.spriteName.IndexOf ("blue") != -1){

			sceneWalkImgName = "blueWalk_0001";
			sceneWalkImgTotalVal = 48;
			sceneDeadImgName = "blueDead_0001";
			sceneDeadImgTotalVal = 35;
			
			gameObject.GetComponent<CapsuleCollider>().radius = 38;
			gameObject.GetComponent<CapsuleCollider>().height = 106;
			gameObject.GetComponent<EnemyBase>().isForEnemyHitOn = true;	//衝突時に反対方向へ進むように
			myPt = 70;
		} else if(mSprite.spriteName.IndexOf ("green") != -1){
			sceneWalkImgName = "greenWalk_0001";
			sceneWalkImgTotalVal = 69;
			sceneDeadImgName = "greenDead_0001";
			sceneDeadImgTotalVal = 17;
			
			gameObject.GetComponent<CapsuleCollider>().radius = 38;
			gameObject.GetComponent<CapsuleCollider>().height = 104;
			
			myPt = 50;
		} else if(mSprite.spriteName.IndexOf ("big") != -1){
			sceneWalkImgName = "bigWalk_0001";
			sceneWalkImgTotalVal = 21;
			sceneDeadImgName = "bigDead_0001";
			sceneDeadImgTotalVal = 17;
			
			gameObject.GetComponent<CapsuleCollider>().radius = 44;
			gameObject.GetComponent<CapsuleCollider>().height = 114;
			
			scene_knockback_serial = true;
			sceneKnockBackImgName = "bigKnockBack_0001";
			sceneKnockBackImgTotalVal = 17;
			// Big starts at 4000, or at 5000 if the object name contains "small". With 3000 per
			// Shot, either value needs two shots.
			hit_point = 4000;
			hit_point_max = 12000;
			if(name.IndexOf("small") != -1){
				hit_point = 5000;
			}
			// Mass 2 doubles the forces computed below, so the acceleration stays the same.
			gameObject.GetComponent<Rigidbody>().mass = 2;
			transform.localScale = new Vector3 (2.2f, 2.2f, 1f);
			transform.GetComponentInChildren<UISprite>().transform.SetX(7);
			myPt = 200;
		} else if(mSprite.spriteName.IndexOf ("dash") != -1){
			sceneWalkImgName = "dashWalk_0001";
			sceneWalkImgTotalVal = 16;
			sceneDeadImgName = "dashDead_0001";
			sceneDeadImgTotalVal = 9;
			
			gameObject.GetComponent<CapsuleCollider>().radius = 34;
			gameObject.GetComponent<CapsuleCollider>().height = 86;
			transform.localScale = new Vector3 (2f, 2f, 1f);

			myPt = 400;
		} else if(mSprite.spriteName.IndexOf ("kyoubou") != -1){
			sceneWalkImgName = "kyoubouWalk_0001";
			sceneWalkImgTotalVal = 59;
			sceneDeadImgName = "kyoubouDead_0001";
			sceneDeadImgTotalVal = 15;
			
			gameObject.GetComponent<CapsuleCollider>().radius = 38;
			gameObject.GetComponent<CapsuleCollider>().height = 104;
			hit_point_max = 12000;
			
			transform.localScale = new Vector3 (2f, 2f, 1f);
			transform.GetComponentInChildren<UISprite>().transform.SetY(-2);
			transform.GetComponentInChildren<UISprite>().transform.SetX(4);
			myPt = 800;
		}
		
		/* SE初期化 */
		if(tag == "Player"){
			AudioClip[] arr = SoundManager.GetPlayerDeadClipArr ();
			dead_clips = new AudioClip[arr.Length];
			for(int i=0; i<arr.Length; i++){
				dead_clips [i] = arr [i];
			}
		} else if(tag == "Enemy"){
			AudioClip[] arr = SoundManager.GetEnemyDeadClipArr ();
			dead_clips = new AudioClip[arr.Length];
			for(int i=0; i<arr.Length; i++){
				dead_clips [i] = arr [i];
			}
		}
		
		
		burnDamage = 0;
		totalFrames = 0;
		// Only element 0 is named here. SetSpriteArray numbers the rest from it, e.g. 48 slots
		// from "blueWalk_0001" become blueWalk_0001 to blueWalk_0048.
		scene_walk = new string[sceneWalkImgTotalVal];
		scene_walk[0] = sceneWalkImgName;
		scene_dead = new string[sceneDeadImgTotalVal];
		scene_dead[0] = sceneDeadImgName;
		SetSpriteArray(scene_walk);
		SetSpriteArray(scene_dead);
		if(scene_knockback_serial){
			scene_knockback = new string[sceneKnockBackImgTotalVal];
			scene_knockback[0] = sceneKnockBackImgName;
			SetSpriteArray(scene_knockback);
		}
		// scene_burn is not created in Init, so it must already be assigned when scene_burn_serial
		// is true.
		if(scene_burn_serial){	//画像がない場合あり
			SetSpriteArray(scene_burn);
		}
		
		// Force is speed times mass, so with AddForce's default mode the acceleration equals
		// speedX and speedY whatever the mass. For example, speedY -5 on mass 2 pushes with -10.
		speedX_adjust = speedX * rigidbody.mass;
		speedY_adjust = speedY * rigidbody.mass;

		SetStatus (status.WALK);
		// The walk starts on a random frame. The int upper bound is exclusive, so 62 frames give 1
		// to 60. A nonzero randomStartAnimeVal overrides this.
		spriteAnime.imageCount = Random.Range(1, sceneWalkImgTotalVal -1);
		if(randomStartAnimeVal != 0){
			spriteAnime.imageCount = randomStartAnimeVal;
		}
		if(gameObject.name.IndexOf("Enemy") != -1){
			tag = "Enemy";
		}
	}
	
	
	/// <summary>
	/// FixedUpdate reads only these cached values, so this must be called after speedX, speedY or
	/// the mass changes, or the old force keeps being applied.
	/// </summary>
	public void UpdateMove(){
		speedX_adjust = speedX * rigidbody.mass;
		speedY_adjust = speedY * rigidbody.mass;
	}
	
	/// <summary>
	/// Restores the speed captured in Init and refreshes the cached force.
	/// </summary>
	public void StartSpeedX () {
		speedX = defaultSpeedX;
		UpdateMove();
	}
	
	/* 仲間になる */
	public void SetStatusMate(){
		// These setters change st without calling SetStatus, so no animation, knockback or death
		// handling starts.
		st = status.MATE;
	}
	public void SetStatusWalk(){
		st = status.WALK;
	}
	public void SetStatusDead(){
		st = status.DEAD;
	}
	/* ヒットポイントを取得 */
	public float GetHitPoint(){
		return hit_point;
	}
	/* ヒットポイントを設定 */
	public void SetHitPoint(float num){
		// Sets both current and maximum, so the character starts at full health.
		hit_point = num;
		hit_point_max = num;
	}
	  
	/* ステータス設定 */
	protected virtual void SetStatus(status _st){
		st = _st;
		switch (st){
			case status.WALK:
				spriteAnime.SetFramerate(scene_walk_fps);
				spriteAnime.SetScene(scene_walk, true);
				break;
			case status.KNOCKBACK:
				// The knockback pushes up by (-speedY*5+35)/mass. With speedY -5 that is 60 on
				// mass 1 and 30 on mass 2.
				rigidbody.AddForce(new Vector3(0, (-speedY*5+35)/rigidbody.mass, 0));
				// Update counts this half second down and then returns to WALK.
				knockBackDration = 0.5f;
				// A character without knockback frames keeps its current animation.
				if(scene_knockback_serial){
					spriteAnime.SetScene(scene_knockback, false);
				}
				break;
			case status.BURN:
				spriteAnime.SetFramerate(scene_burn_fps);
				spriteAnime.SetScene(scene_burn, true);
				break;
			case status.DEAD:
				CharaDead ();
				break;
			default:
				// MATE, ATTACK and OTHER only log here.
				Debug.Log ("default");
				break;
		}
	}
	
	/* 画面外や仲間が直接消す */
	public virtual void Update () {
		// While paused, nothing below runs, so the burn and knockback timers stop.
		if (GameController.isPause) {
			return;
		}
		// Objects beyond 1500 units either way are destroyed. Destroy takes effect after the
		// frame, so the rest of this Update still runs.
		if(transform.localPosition.x < -1500 || transform.localPosition.x > 1500){
			Destroy (gameObject);
		}

		// At game over the animation freezes at frame rate 0 and the timers stop.
		if (GameData.currentStatus == GameData.gameStatus.GAME_OVER) {
			spriteAnime.SetFramerate(0);
			return;
		}
		
		switch (st){
			case status.WALK:
				SetDepth ();
				break;
			case status.BURN:
				// Both countdowns use Time.smoothDeltaTime, the smoothed frame time, not the exact
				// last frame.
				burnDration -= Time.smoothDeltaTime;
				if(burnDration <= 0){
					SetStatus (status.WALK);
				}
				SetDepth ();
				break;
			case status.KNOCKBACK:
				knockBackDration -= Time.smoothDeltaTime;
				if(knockBackDration <= 0){
					SetStatus (status.WALK);
				}
				SetDepth ();
				break;
			case status.DEAD:
				break;
			default:
				break;
		}
	}
	

	/* 歩行開始　*/
	protected virtual void FixedUpdate () {
		
		if (GameData.currentStatus == GameData.gameStatus.GAME_OVER) {
			return;
		}
		
		// Inside FixedUpdate, Time.deltaTime returns the fixed step, so the ready delay is counted
		// in physics time.
		readyDeltaTime_ += Time.deltaTime;
		if(readyTime > readyDeltaTime_){
			return;
		}
		
		// Counts physics steps after the ready delay. Init resets it to 0.
		totalFrames++;

		if (rigidbody == null) {
			return;
		}
		switch (st){
			case status.WALK:
				rigidbody.AddForce(new Vector3(speedX_adjust, speedY_adjust, 0f));
				break;
			case status.BURN:
				// Burning halves the push and deals burnDamage times the smoothed frame time on
				// every step. At 50 steps a second and a 0.02 s frame time, that is burnDamage per
				// second.
				rigidbody.AddForce(new Vector3(speedX_adjust/2, speedY_adjust/2, 0f));
				Damage (GameData.weapons.FLAMERADIATIONMACHINE, burnDamage*Time.smoothDeltaTime);
				break;
			case status.DEAD:
				break;
			default:
				break;
		}
	}
	
	/* 距離に合わせて描画順を変更 */
	protected virtual void SetDepth () {
		if(mSprite != null){
			// A lower screen position gives a larger depth, drawn in front: y -200 gives 210, and
			// y 100 gives -90.
			mSprite.depth =  (int)(-transform.localPosition.y) + 10;
		}
	}
	
	/* 死亡処理 */
	public virtual void CharaDead () {
				// The dead frames play once, the sprite goes behind others at depth -100, and the
				// collider is disabled, so no further physics contacts arrive.
				spriteAnime.SetFramerate(scene_dead_fps);
				spriteAnime.SetScene(scene_dead, false);
				mSprite.depth = -100;
				myCollider.enabled = false;

		// The sound, a random tilt of up to 60 degrees either way and the kill count apply only
		// inside the area. The count stops at 999.
		if (isInArea) {
			SoundManager.PlayOneShot(dead_clips);
			charaSprite.localEulerAngles = new Vector3(0,0,Random.Range (-60f, 60f));
			
			if(tag == "Enemy"){
				GameController.killEnemyCnt++;
				if(GameController.killEnemyCnt > 999){
					GameController.killEnemyCnt = 999;
				}
			}
		}
		// After the object moves under the dead container, its z in the new parent's space is set
		// to 150.
		transform.parent = GameController.DeadEnemyGO.transform;
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 150);
		
		/* 死亡時のエフェクト */
		GameObject particle;
		// The effect is chosen by sprite name, with blue checked first and blue as the fallback.
		// It is scaled to 0.1 and removed after 1 second.
		if(mSprite.spriteName.IndexOf ("blue") != -1){
			particle = Instantiate(PrefabHolder.GetEffectEnnemyDeadBlue()) as GameObject;
		}else if(mSprite.spriteName.IndexOf ("green") != -1){
			 particle = Instantiate(PrefabHolder.GetEffectEnnemyDeadGreen()) as GameObject;
		}else if(mSprite.spriteName.IndexOf ("dash") != -1){
			 particle = Instantiate(PrefabHolder.GetEffectEnnemyDeadRed()) as GameObject;
		}else if(mSprite.spriteName.IndexOf ("big") != -1){
			 particle = Instantiate(PrefabHolder.GetEffectEnnemyDeadBig()) as GameObject;
		}else{
			particle = Instantiate(PrefabHolder.GetEffectEnnemyDeadBlue()) as GameObject;
		}
		particle.transform.parent = transform.parent;
		particle.transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y, 0);
		particle.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		Destroy(particle, 1);
		// Blood appears only for objects tagged neither Mate nor Player. It is blue for blue and
		// green sprites and red otherwise, placed 100 further in z at sprite depth minus 100.
		if(tag != "Mate" && tag != "Player"){
			GameObject particleBlood;
			if(mSprite.spriteName.IndexOf ("blue") != -1 || mSprite.spriteName.IndexOf ("green") != -1){
				particleBlood = Instantiate(PrefabHolder.GetEffectBloodBlue()) as GameObject;
			}else{
				particleBlood = Instantiate(PrefabHolder.GetEffectBloodRed()) as GameObject;
			}
			particleBlood.transform.parent = transform.parent;
			particleBlood.transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y, transform.localPosition.z + 100);
			particleBlood.transform.localScale = new Vector3(  0.1f, 0.1f,  0.1f);
			particleBlood.transform.FindChild("effectBloodImg").GetComponent<UISprite>().depth = mSprite.depth - 100;
			Destroy(particleBlood, 1.3f);
		}
		
		// The object stays 1.3 seconds, as long as the blood, before removal.
		Destroy (gameObject, 1.3f);
	}
	
	
	public virtual void PlayerDamage () {
		// The flag lets the rest run only once per object.
		if (isPlayerDamage_) {
			return;
		}
		isPlayerDamage_ = true;
		
		// SendMessage calls PlayerDamageFunc on the components of the GameController object found
		// in Init.
		gameControllerGO_.SendMessage ("PlayerDamageFunc");
		
		spriteAnime.SetFramerate(scene_dead_fps);
		spriteAnime.SetScene(scene_dead, false);
		mSprite.depth = -100;
		myCollider.enabled = false;
		
		SoundManager.PlayOneShot(dead_clips);
		
		// Outside game over, the character stops and dies through SetStatus, which also runs
		// CharaDead.
		if (GameData.currentStatus != GameData.gameStatus.GAME_OVER) {
			speedX = 0;
			speedY = 0;
			
			UpdateMove();
			transform.parent = GameController.DeadEnemyGO.transform;
			gameControllerGO_.SendMessage ("CheckNowYoungPlayer");
			SetStatus(status.DEAD);
			Destroy (gameObject, 1.3f);
		} else {
			
			if(mSprite != null){
				mSprite.depth =  2000;
			}
			// At game over the character instead stays on top at depth 2000, showing the
			// playerDead sprite sized from that sprite's inner rect in the atlas.
			mSprite.spriteName = "playerDead";
			Rect rect = mSprite.atlas.GetSprite("playerDead").inner;
			mSprite.transform.localScale = new Vector3(rect.width, rect.height, 1);
			GameObject attentionSprite = Instantiate (PrefabHolder.GetAttentionSprite()) as GameObject;
			attentionSprite.transform.parent = transform;
			attentionSprite.transform.localScale = Vector3.one;
			attentionSprite.transform.localPosition = new Vector3 (40, 60, 0);
			GameObject attentionSpriteGO = attentionSprite.transform.FindChild ("attentionSprite").gameObject;
			
			// The attention mark sits to the right. If x is too near 360 to fit the sprite width
			// times scale, the mark width and a 40 margin, the mark is mirrored and moved to x
			// -60.
			if(transform.localPosition.x > 360 - mSprite.transform.localScale.x * transform.localScale.x - attentionSpriteGO.transform.localScale.x - 40){
				attentionSpriteGO.transform.localScale = new Vector3(-attentionSpriteGO.transform.localScale.x, attentionSpriteGO.transform.localScale.y, 1);
				attentionSprite.transform.localPosition = new Vector3 (-60, 60, 0);
			}
			attentionSpriteGO.GetComponent<UISprite>().depth = mSprite.depth -10;
		}
	}
	
	/* ダメージ計算 */
	public void Damage(GameData.weapons _weaponsType, float _damage){
		
		// Player-tagged characters, and any state other than GAME, ignore damage.
		if(tag == "Player"){
			return;
		}
		
		if(GameData.currentStatus != GameData.gameStatus.GAME){
			return;
		}
		
		// hit_point may go below zero, and any value at or below zero switches to DEAD.
		hit_point -= _damage;
		
		if(hit_point <= 0){
			SetStatus (status.DEAD);
		}
	}
	
	/*　配列に[sceneName_0001]の格好でセット　*/
	protected void SetSpriteArray(string[] scenes){
		// Expects scenes[0] as name_number. The part after the first underscore is parsed as the
		// start, and slot i becomes the name plus i+start padded to four digits. int.Parse throws
		// if that part is not a number, and a name without an underscore leaves the array
		// unchanged.
		int arrCount = scenes.Length;
		string resultImgName = string.Empty;
		if(scenes[0].IndexOf ("_") != -1){
			string[] strArr = scenes[0].Split("_"[0]);	//実際のファイル名を指定
			resultImgName = strArr[0];
			int num = int.Parse(strArr[1]);
			
			for(int i=0; i<arrCount; i++){
				scenes[i] = resultImgName + "_" + string.Format ("{0:D4}", i+num);
			}
		}else{
			resultImgName = scenes[0];
		}
	}
		
		
	/* 歩行から離れた場合削除 */
	public virtual void ExitArea () {
		// Only objects inside the area are removed, after 0.01 seconds.
		if(isInArea){
			Destroy (gameObject, 0.01f);
		}
		Debug.Log ("gameObject.tag : " + gameObject.tag);
	}
	
	/// <summary>
	/// KNOCKBACK is set before Damage, so a lethal shot still pushes before DEAD replaces the
	/// state. 3000 kills a 1000 hit point character at once.
	/// </summary>
	public void Shot () {
		
		if(tag == "Player"){
			return;
		}
		SetStatus(status.KNOCKBACK);
		Damage (GameData.weapons.SHOT, 3000);
		Debug.Log ("------------ Character Shot2 ------------");
	}
	/// <summary>
	/// Same as Shot, but the caller gives the damage.
	/// </summary>
	public void Shot (int damageNum) {
		
		if(tag == "Player"){
			return;
		}
		SetStatus(status.KNOCKBACK);
		Damage (GameData.weapons.SHOT, damageNum);
		Debug.Log ("------------ Character Shot2 ------------");
	}
	
	public void Burn (int _damage, float _duration) {

		// A tenth of the damage per second, e.g. 25 burns 2.5 a second.
		burnDamage = _damage/10f;
		burnDration = _duration;
		SetStatus(status.BURN);
		// Each call restarts the burn timer. The immediate hit uses the full _damage times the
		// frame time, e.g. 25 at 0.02 s is 0.5.
		Damage(GameData.weapons.FLAMERADIATIONMACHINE, _damage * Time.smoothDeltaTime);
	}
	
	public void Explosion (float _explosionPower, Vector3 _explosionPos, float _explosionRadius) {
		// Pushes the body away from _explosionPos with no upward modifier.
		rigidbody.AddExplosionForce(_explosionPower, _explosionPos, _explosionRadius, 0f);
		
		float distance = Vector3.Distance(_explosionPos, transform.position);
		// The distance is rescaled by manualHeight over 1000. Damage is then (700 - 1000*d)^2/50
		// when positive: d 0.2 gives 5000, d 0 gives 9800, and d 0.7 or more gives none.
		distance *=  GameData.mUIRoot.manualHeight / 1000f;
		float _val = 700 - 1000*distance;
		
		if (_val > 0) {
			_val = _val*_val/50;
			Damage (GameData.weapons.BOMB, (int)_val);
		}
	}
}
