/*
 * Adds enemy movement rules to Character. After Init the collider stays off until the object's y
 * drops below the chara child's y scale. Touching the left or right wall, or an Enemy or Mate
 * while isForEnemyHitOn is set, reverses speedX, mirrors the sprite and refreshes the cached
 * force.
 */
using UnityEngine;

public class EnemyBase : Character {

	[SerializeField] public bool isForEnemyHitOn = false;
	public bool isWallHit = true;

	private bool isColliderInit;
	
	protected override void Init () {
		base.Init ();
		UpdateMove();
		isColliderInit = true;
		collider.enabled = false;
	}
	
	/* コライダー判定 */
	protected virtual void OnTriggerEnter (Collider collider) {
		// Contacts are ignored until isInArea is true.
		if(!isInArea){
			return;
		}
		if(collider.name == "WallLeft" || collider.name == "WallRight"){
			if(!isWallHit){
				return;
			}
			speedX *= -1;	//反対方向へ移動させる
			float tmpF = transform.localScale.x;
			// Moving right gives the sprite a negative x scale, and moving left a positive one,
			// taken from the root's x scale, e.g. -1.8 or 1.8.
			if(speedX > 0){
				tmpF = -transform.localScale.x;
			}
			mSprite.transform.localScale = new Vector3(tmpF, transform.localScale.y, transform.localScale.z);
			
			UpdateMove();
		}
	}

	/* コライダー判定 */
	protected virtual void OnCollisionEnter (Collision collision) {
		if(!isInArea){
			return;
		}
		if(isForEnemyHitOn){
			if (collision.gameObject.tag == "Enemy" || collision.gameObject.tag == "Mate") {
				speedX *= -1;	//反対方向へ移動させる

				float tmpF = transform.localScale.x;
				if(speedX > 0){
					tmpF = -transform.localScale.x;
				}
				mSprite.transform.localScale = new Vector3(tmpF, transform.localScale.y, transform.localScale.z);
				
				UpdateMove();
			}
		}
		// Wall contacts are also checked by collision, not only by trigger. isWallHit false makes
		// the character pass walls.
		if(collision.gameObject.name == "WallLeft" || collision.gameObject.name == "WallRight"){
			if(!isWallHit){
				return;
			}
			speedX *= -1;	//反対方向へ移動させる
			float tmpF = transform.localScale.x;
			if(speedX > 0){
				tmpF = -transform.localScale.x;
			}
			mSprite.transform.localScale = new Vector3(tmpF, transform.localScale.y, transform.localScale.z);
			
			UpdateMove();
		}
	}
	
	protected override void FixedUpdate () {
		if(isColliderInit){
			if(transform.localPosition.y < charaSprite.localScale.y){	//個々のキャラクターの大きさに依存
				isColliderInit = false;
				collider.enabled = true;
			}
		}
		base.FixedUpdate();
	}
}
