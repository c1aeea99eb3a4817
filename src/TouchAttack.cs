/*
 * Turns a tap into a short-lived hit area. A mouse press moves this object to the tapped world
 * point, shows it, enables its collider and spawns a tap effect. CheckHitEnemy then sorts any
 * trigger contacts by tag. The collider stays on until the second Update after the tap, when
 * ResetMouseDown hides it again, first sending ResetCombo if nothing counted as a hit.
 */
using UnityEngine;

public class TouchAttack : MonoBehaviour {
	
	private bool isMouseDown;

	[SerializeField]
	private GameObject tapEffectGO;

	[SerializeField]
	private Camera myCamera_;
	
	private int mouseDownCount;

	[SerializeField]
	private GameObject myGameController_;

	private bool isEnemyHit;

	// Use this for initialization
	void Start () {
		
		isMouseDown = false;
		isEnemyHit = false;
		
		renderer.enabled = false;
		collider.enabled = false;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (GameData.currentStatus == GameData.gameStatus.GAME_OVER) { return; }
        
		if(GameController.isPause == true){ return; } // Pause中はタッチ処理は無効
		
		
		
		
		///////////
		
		// ボタンを押すと無名のゲームオブジェクトが持つボックスコライダーが有効になる
		
		// MouseDOWNの変数が有効になっている時に、ボックスコライダーとEnemyがぶつかるとEnemy Killコマンドが出る	
		///////////
		
		if(isMouseDown == true){
			
			mouseDownCount++;
			
			// The tap frame sets the count to 0, the next Update makes it 1 and the one after
			// makes it 2. This keeps the area active through two following Updates.
			if(mouseDownCount >= 2){
				// 2回判定してもEnemyと接触なかったらCombo数リセットするようにする
				if (isEnemyHit == false ) {
					myGameController_.SendMessage("ResetCombo");
				}
				
                ResetMouseDown();
				
			}
			
		}

       
		
		// マウスをクリックしたときにコライダーを有効にして座標をタップ位置に合わせる
		
		if (Input.GetMouseButtonDown(0)) {
			// A new press restarts the window even if the previous one is still open.
			mouseDownCount = 0;
			isEnemyHit = false;
			isMouseDown = true;
			collider.enabled = true;
			renderer.enabled = true;
			
			Vector3 pos = Input.mousePosition;
			pos.z = 0;
			Vector3 world = myCamera_.ScreenToWorldPoint(pos);
			transform.position = world;
			
			GameObject circleGO = GameObject.Instantiate(tapEffectGO) as GameObject;
			circleGO.transform.parent        = this.transform;
			circleGO.transform.localPosition = new Vector3(0,0,0);
			
			
			// touchAttackのzが1.0f じゃないと追従して表示されない
			transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y,1.0f);
		}

	}
	
	void ResetMouseDown(){
		mouseDownCount = 0;
		isEnemyHit = false;
		isMouseDown = false;
		renderer.enabled = false;
		collider.enabled = false;
	}
	
	private void CheckHitEnemy(Collider collider) {
		if (collider.tag == "Player") {
			return;
		}

		
		// Touching a mate raises lifeVal and calls PlayerDamage on it, but does not count as a hit
		// for the combo.
		if (collider.tag == "Mate") {
			GameController.lifeVal ++;
			
			Character enemy = collider.GetComponent<Character>();
			enemy.PlayerDamage();
			return;
		}
		
		if (collider.tag == "EnemyWeapon") {
			//敵の弾はタッチで撃ち落とし
			Destroy(collider.gameObject.transform.parent.gameObject);
			return;
		}
		
				
		
		if (collider.tag == "Coin") {
			StayCoin coin = collider.GetComponent<StayCoin>();
			coin.CaptureCoin ();
			// Coins count as a hit, so touching one prevents ResetCombo.
			isEnemyHit = true;
			return;
		}
		
		if (collider.tag == "Enemy") {
			Character enemy = collider.GetComponent<Character>();
			
			// ゲームコントロールのコンボ加算する

			myGameController_.SendMessage("AddComboNum");


				// Enemies whose sprite name contains big shrink by 15% per hit: an x scale of 1.0
				// becomes 0.85, then 0.7225.
				if(enemy.mSprite.spriteName.IndexOf("big") != -1){
						
						collider.transform.localScale = new Vector3(collider.transform.localScale.x * 0.85f,
                                                   				collider.transform.localScale.y * 0.85f,
                                                   				collider.transform.localScale.z * 0.85f);
				}
				
			enemy.Shot();
			
			isEnemyHit = true;
			
			
			return;
		}
	}

	void OnTriggerEnter(Collider collider) {
		
		if (GameData.currentStatus == GameData.gameStatus.GAME_OVER) { return;}
		
		CheckHitEnemy(collider);
	}
	
}
