/*
 * Handles the player's body touching enemies and enemy weapons. Start begins the walk motion on
 * the Fugitive component and turns the collider on. The trigger handler later uses the same
 * Fugitive for the hit sound clips and the damage motion.
 */
using UnityEngine;

public class PlayerCollider : MonoBehaviour {
	
	
	private Fugitive myFugitiveCom_;
	private float deltaTime_;
	
	private bool _isScaling;
	
	private float myScaleVal_;
	
	UISprite mySpriet_;
	
	// Use this for initialization
	void Start () {
		
		myFugitiveCom_ = this.GetComponent<Fugitive>();
		myFugitiveCom_.SideWalk();	 // 歩行モーション開始
		
		collider.enabled = true;
		
		myScaleVal_ = transform.localScale.x;
		
		mySpriet_ = transform.FindChild("chara").GetComponent<UISprite>();
		
		
		IsScaling = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(IsScaling == false){ return;}

	}
	
	
	/// <summary>
	/// 味方の展開用
	/// </summary>
	public bool IsScaling
	{
		get{ return _isScaling; }
		set{ _isScaling = value; }
		
	}
	
	
	
	
	
	/// <summary>
	/// trigger
	/// </summary>
	/// <param name='collider'>
	/// Collider.
	/// </param>
	public void OnTriggerEnter(Collider collider)
	{
		if (collider.tag == "Enemy") {
			
			SoundManager.PlayOneShot(myFugitiveCom_.dead_clips);
			// When GameController's debug option returns true, the sound still plays but the
			// damage motion is skipped.
			if (GameController.GetOpstionDebugGO () == false) {            
				myFugitiveCom_.PlayerDamage();		// ダメージモーション
			}
            
			Character enemy = collider.gameObject.GetComponent<Character>();
			// Touching an enemy body also calls Shot on that enemy. The weapon branch below leaves
			// the weapon in place.
			enemy.Shot ();
			
		}
		else if(collider.tag == "EnemyWeapon"){
			
			SoundManager.PlayOneShot(myFugitiveCom_.dead_clips);
			if (GameController.GetOpstionDebugGO () == false) {            
				myFugitiveCom_.PlayerDamage();		// ダメージモーション
			}
            
		}
	}
}
