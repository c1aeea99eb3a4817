/*
 * Sets up the opening. opSetPlayer replaces any earlier help text with a fresh one under targetGO
 * and starts its scale tween, whose end calls myTweenFinish to destroy it. SetStartMate places one
 * starting group member. It spawns the member from a fugitive prefab, sets it as a player in its
 * MatePos slot and gives it a PlayerCollider and a sideways walk. The member then drops in from
 * above with a position tween.
 */
using UnityEngine;

public class OpeningSetPlayers : MonoBehaviour {
	[SerializeField]private GameObject targetGO ;

	[SerializeField]private GameObject opHelpTxtGO ;
	
	private GameObject tmpTxtHelp;
	
	public void opSetPlayer(){
		
		GameObject txtHelp = GameObject.Find("GameRoot/UI Root/Camera/GameSceneClone/Anchor_TopLeft/ScalingObject/PanelCharacters/TxtHelp");
		if(txtHelp != null ){
			Destroy(txtHelp);
		}
			
		tmpTxtHelp = Instantiate(opHelpTxtGO) as GameObject;
		tmpTxtHelp.name = "TxtHelp";
		tmpTxtHelp.transform.parent = targetGO.transform;
		tmpTxtHelp.transform.localPosition = new Vector3(365f,-500f,-100);
		tmpTxtHelp.transform.localScale = new Vector3(365,247,1);
		tmpTxtHelp.GetComponent<UISprite>().depth = 200 ;
		
		TweenScale myTween = tmpTxtHelp.GetComponent<TweenScale>();
		myTween.enabled = true;
		myTween.eventReceiver = this.gameObject ;
		// The callback is found by name, so myTweenFinish must keep that name.
		myTween.callWhenFinished = "myTweenFinish" ;
		
	}
	
	void OnDisable(){
	
	}
	
	public void myTweenFinish(){
		Debug.Log("------------ myTweenFinish ---------------");
		Destroy(tmpTxtHelp);
	}
	
	public void SetStartMate(int num){
		Transform playerTns = GameController.playerArrGO.transform;
		
		GameObject newMate ;
		
		if(num == 0 ){
			newMate = Instantiate( PrefabHolder.GetFugitiveGO0() ) as GameObject ;
		}
		else{
			// Member 0 always uses the first prefab. Others draw k from 0 to 59: 41 to 59 gives
			// the first prefab, 21 to 40 the second and 0 to 20 the third.
			int k = Random.Range(0, 60);
			if(k > 40){
				newMate = Instantiate( PrefabHolder.GetFugitiveGO0() ) as GameObject ;
			}else if(k > 20){
				newMate = Instantiate( PrefabHolder.GetFugitiveGO1() ) as GameObject ;
			}else{
				newMate = Instantiate( PrefabHolder.GetFugitiveGO2() ) as GameObject ;
			}
		}
		
		
		newMate.transform.parent = playerTns ;

		// num picks both the slot and the name PlayerN, and each call raises life by one.
		Transform MatePos = GameObject.Find("GameSceneClone/Anchor_TopLeft/ScalingObject/PanelCharacters/PlayerArrGO/MatePosArr/MatePos" + num).transform;
		Vector2 tmpMatePos = new Vector2(MatePos.localPosition.x, MatePos.localPosition.y);
		
		Character characterScript = newMate.GetComponent<Character>();
		characterScript.speedX = 0f;
		characterScript.speedY = 0f;
		characterScript.UpdateMove();
		newMate.SendMessage("SetStatusMate");
		newMate.collider.enabled = true;
		newMate.collider.isTrigger = true;
		
		GameController.lifeVal ++;
		newMate.name = "Player" + num;
		newMate.tag = "Player";
		
		newMate.transform.localPosition = new Vector3(tmpMatePos.x,tmpMatePos.y,0);
		newMate.transform.localScale = new Vector3(1.5f,1.5f,1.5f);
		
		// Swaps MateCollider for PlayerCollider directly, as MateCollider's TweenFinished does
		// after a join.
		Destroy(newMate.GetComponent<MateCollider>());
      	newMate.AddComponent<PlayerCollider>();
      	newMate.GetComponent<Fugitive>().SideWalk();
		
		
		Character tmpMove = newMate.GetComponent<Character>();
		
		tmpMove.randomStartAnimeVal = (int)(Random.Range(0,20));
		
		
		//TweenPosition
		TweenPosition t_ = newMate.AddComponent<TweenPosition>();
		t_.ignoreTimeScale = false;
		t_.duration = 1.4f;
		
		// Member 0 drops straight down. Others start -100 to 99 to the side and 1100 to 1199 high,
		// then fall to the slot over 1.4 s with ease-in.
		if(num == 0)
			t_.from.x = newMate.transform.localPosition.x;
		else
			t_.from.x = newMate.transform.localPosition.x + Random.Range(-100,100);
			
		t_.from.y = 1100.0f + Random.Range(0,100)  ;
		t_.to.x = newMate.transform.localPosition.x ;
		t_.to.y = newMate.transform.localPosition.y;
		t_.method = UITweener.Method.EaseIn;
		t_.enabled = true ;		
	}	
}
