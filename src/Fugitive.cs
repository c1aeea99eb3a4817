/*
 * An enemy-based character that bounces between the left and right walls and can be set walking
 * sideways at a random speed. ChangeMateToPlayer resets its properties when it goes back to the
 * player's side.
 */
using UnityEngine;

public class Fugitive : EnemyNormal{
	private bool isSideWalk = false ;
    private Vector3 normalPos ;
	
	protected override void Init(){
		base.Init();
	}
	
	protected override void OnTriggerEnter(Collider collider) {
		
		if(collider.name == "WallLeft" || collider.name == "WallRight" ){
			if(collider.name == "WallLeft"){
				// The sign of speedX is forced, not toggled. Repeated enter or stay triggers
				// against the same wall therefore keep it moving away from that wall.
				speedX = Mathf.Abs(speedX);
			}
			else if(collider.name == "WallRight"){
				speedX = -Mathf.Abs(speedX);
			}

			UpdateMove();
		}
	}
    void OnTriggerStay (Collider collider) {
		if(collider.name == "WallLeft" || collider.name == "WallRight" ){
			if(collider.name == "WallLeft"){
				speedX = Mathf.Abs(speedX);
			}
			else if(collider.name == "WallRight"){
				speedX = -Mathf.Abs(speedX);
			}

			UpdateMove();
		}
    } 
	
	public void PlayerDamage(){
		base.PlayerDamage();
	}
	
	
	public void PlayerDeadRebirth(){
		SetStatusWalk();
        SetStatus(this.st);
	}
	
	//-- 横歩き状態にする  -> おとり側
	public void SideWalk(){
		// The integer Range excludes its upper bound, so the speed is 5 to 9. A second draw of 0,
		// half the time, makes it leftward.
		speedX = UnityEngine.Random.Range(5,10);
		
		if(UnityEngine.Random.Range(0,2) < 1){
			speedX *= -1;
		}
		SetStatusWalk();
		UpdateMove();
	}
	
	//-- 敵側からおとりにもどった時  -> おとり側
	public void ChangeMateToPlayer(){
		InitProperty();
	}
}
