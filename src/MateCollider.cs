/*
 * Joins a mate to the player's group when it enters PlayerArea. It reparents the mate under the
 * player array, stops it, renames and retags it as a player, raises the life count and tweens it
 * to its slot. When that tween ends, TweenFinished swaps this collider for a PlayerCollider and
 * sets the mate walking sideways.
 */
using UnityEngine;

public class MateCollider : MonoBehaviour {
	
	private TweenPosition myTweenPosition ;
	public GameObject eventReceiver;
	public string callWhenFinished;
	private float duration_;
	private float delay_;
	
	// Use this for initialization
	void Start () {
		
		duration_ = 0.5f;
		delay_ = 0.0f;
		this.collider.isTrigger = true;
		this.tag = "Mate";
	}
	
	private void OnTriggerEnter(Collider collider) {
		
		// A join is refused when life is zero or less, when the object is no longer tagged Mate,
		// or when life is already 20 or more.
		if(GameController.lifeVal <= 0 ) return ;
		
		if(this.tag != "Mate") return;

		if(GameController.lifeVal >= 20) return ;

		if(collider.name == "PlayerArea"){
			Debug.Log("---------------- PlayerArea ---------------");
			Transform playerTns = GameController.playerArrGO.transform;
			gameObject.transform.parent = playerTns ;
				// The slot comes from the current life count. With 3 members, the newcomer goes to
				// MatePos3 and is named Player3 before the count becomes 4.
				Transform MatePos = GameObject.Find("GameSceneClone/Anchor_TopLeft/ScalingObject/PanelCharacters/PlayerArrGO/MatePosArr/MatePos" + GameController.lifeVal).transform;
				Vector2 tmpMatePos = new Vector2(MatePos.localPosition.x, MatePos.localPosition.y);
				
				Character characterScript = gameObject.GetComponent<Character>();
				characterScript.speedX = 0f;
				characterScript.speedY = 0f;
				characterScript.UpdateMove();
				characterScript.SendMessage("ChangeMateToPlayer");
				
				//ここがステートマイナー("おとり")になる
				SendMessage("SetStatusMate");
				gameObject.collider.isTrigger = true;
				
				gameObject.name = "Player"+ GameController.lifeVal;
				gameObject.tag = "Player";
				GameController.lifeVal ++;
				PosMoveTween(new Vector3(tmpMatePos.x,tmpMatePos.y,0.0f));
				
				GameObject heart = Instantiate( PrefabHolder.GetEffectHeart() ) as GameObject ;
				heart.transform.parent = transform.parent ;
				heart.transform.localPosition = transform.localPosition;
				EffectHeart script = heart.GetComponent<EffectHeart>();
				
				script.Init();
				
                //SE再生
                SoundManager.PlayAddMateSE();
		}
    }
	
	/// <summary>
	/// A 0.5 s ease-out tween with no delay that calls TweenFinished on this object by name when
	/// done.
	/// </summary>
	private void PosMoveTween(Vector3 toPos){
		myTweenPosition = gameObject.AddComponent<TweenPosition>();
		
		myTweenPosition.duration = duration_ ;
		myTweenPosition.delay = delay_ ;
		myTweenPosition.method = UITweener.Method.EaseOut;
		myTweenPosition.position = this.transform.localPosition ;
		myTweenPosition.from = this.transform.localPosition ;
		myTweenPosition.to = toPos;
		myTweenPosition.eventReceiver = this.gameObject;
		myTweenPosition.callWhenFinished = "TweenFinished" ;
	}
	
	private void TweenFinished(){
		Debug.Log("---------- TweenFinished ------------");
		
        // Removing the tween and this component leaves PlayerCollider to handle later collisions.
        Destroy(myTweenPosition);
        Destroy(GetComponent<MateCollider>());
      	gameObject.AddComponent<PlayerCollider>();
      	gameObject.GetComponent<Fugitive>().SideWalk();
      	gameObject.GetComponent<Fugitive>().isWallHit = true;
	}
}
