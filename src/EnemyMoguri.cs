/*
 * An enemy that starts as a single underground frame with its collider off. At a stop point with a
 * positive stop time it halts, enables the collider and plays the surfacing frames, then walks at
 * the next stored speeds. myActionNum_ tracks the stage: 0 underground, 1 surfacing, then 2 and 3
 * once isWait clears.
 */
using UnityEngine;

public class EnemyMoguri : EnemyNormal {
	

	private int myActionNum_;	//自分の行動を指定
	
	
	[HideInInspector]private string[] scene_Walk;
	[HideInInspector]private string[] scene_goUnderGround;
	[HideInInspector]private string[] scene_isUnderGround;
	[HideInInspector]private string[] scene_forGround;
	
	
	private float oldDistance;
	
	protected override void Init () {
		base.Init ();
		
		scene_Walk = new string[20];
		scene_Walk[0] = "moguriWalk_0001";
		
		scene_goUnderGround = new string[43];
		scene_goUnderGround[0] = "moguriHori_0001";
		
		scene_isUnderGround = new string[1];
		scene_isUnderGround[0] = "moguriHelmet_0001";
		
		scene_forGround = new string[34];
		scene_forGround[0] = "moguriBack_0001";
		
		SetSpriteArray (scene_Walk);
		SetSpriteArray (scene_goUnderGround);
		SetSpriteArray (scene_isUnderGround);
		SetSpriteArray (scene_forGround);

		myActionNum_ = 0;
		spriteAnime.SetScene (scene_isUnderGround, true);
		collider.enabled = false;
	}
	

	protected override void CheckStopAndGo () {

		if (!isStopAndGo) {
			return;
		}
		
		Debug.Log ("---------myActionNum_ : " + myActionNum_);
		
		if (isWait) {	//待機中
			
			if( myActionNum_ == 1 ) {	//川から出現
				// While surfacing, y is shifted by the change in GameController.distance since the
				// last Update, which Update stores in oldDistance.
				float testF = (oldDistance - GameController.distance);
				Debug.Log ("oldDistance : " + testF );
				transform.localPosition -= new Vector3(0, testF, 0);
				// Surfacing ends at the last frame index of scene_forGround, 33 of its 34 frames.
				if(spriteAnime.imageCount >= scene_forGround.Length - 1){
					spriteAnime.SetScene (scene_Walk, true);
					
					speedX = stopAfterSpdXArr[stopCnt];
					speedY = stopAfterSpdYArr[stopCnt];
					UpdateMove();
					
					stopCnt ++;
					if(stopCnt >= stopPosYandSpdY.Length){
						isStopAndGo = false;
					}

					myActionNum_ = 2;
				}
			} else if( myActionNum_ == 2 ) {
				myActionNum_ = 3;
				isWait = false;
			}
			
			
		}else{
			// A stop fires when y passes stopPosYArr[stopCnt] in the direction of travel: below it
			// while moving down, or above it while moving up.
			if (transform.localPosition.y < stopPosYArr[stopCnt] && speedY < 0) {	//下方向
				UpdateStopAndGo ();
			} else if (transform.localPosition.y > stopPosYArr[stopCnt] && speedY > 0) {	//上方向
				UpdateStopAndGo ();
			}
		}
	}
	
	public override void Update () {
		base.Update();
		if (myActionNum_ == 0) {
			// Stage 0 forces the collider off every frame, even if other code enabled it.
			collider.enabled = false;;
		}
		oldDistance = GameController.distance;
		
	}
	
	protected override void UpdateStopAndGo () {
		Debug.Log ("------------------- stop And Go! ------------------------");
		if (stopTimeArr[stopCnt] > 0) {
			isWait = true;
			collider.enabled = true;
			speedX = 0;
			speedY = 0;
			UpdateMove ();
			spriteAnime.SetScene (scene_forGround, true);
			myActionNum_ = 1;
		} else {
			speedX = stopAfterSpdXArr[stopCnt];
			speedY = stopAfterSpdYArr[stopCnt];
			UpdateMove();
			
			stopCnt ++;
			if(stopCnt >= stopPosYandSpdY.Length){
				isStopAndGo = false;
			}
		}
		
	}
	
	
}
