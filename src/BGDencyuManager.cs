/*
 * Scrolls child tree objects upward by each frame's change in GameController.distance while the
 * status is GAME. A tree that passes its own scale height respawns at a random depth below the
 * view, and all trees move sideways when the scaling object's x scale changes.
 */
using UnityEngine;

public class BGDencyuManager : MonoBehaviour {

	[SerializeField]
	private Transform[] myTreeArr_;
	int	childLen;
	float oldDistance_;
	float oldScale_;

	// Use this for initialization
	void Start () {
		childLen = this.transform.childCount;
		myTreeArr_ = new Transform[childLen];
		for(int i = 0;i < childLen;i++){
			myTreeArr_[i] = this.transform.GetChild(i);
		}
		oldDistance_ = GameController.distance;

	}
	
	// Update is called once per frame
	void Update () {
		if(GameData.currentStatus != GameData.gameStatus.GAME)return;
		for(int i = 0;i < childLen;i++){
			myTreeArr_[i].localPosition -= new Vector3(0,oldDistance_ - GameController.distance,0);
			if(myTreeArr_[i].localPosition.y >= myTreeArr_[i].localScale.y ){
				// The new y lies between -1380 and -2180, because Random.Range(0f,800f) pushes it
				// up to 800 below -1380.
				myTreeArr_[i].localPosition = new Vector3(myTreeArr_[i].localPosition.x,-1280 - Random.Range(0f,800f) - 100,0);
			}

			if(oldScale_ != GameController.myScalingObject.transform.localScale.x){
				// x = 285 + 320·(1 − scale), so a scale of 0.5 gives 445; any scale above 1 would
				// give less than 285 and is clamped.
				float tmpPosX = 285 + (320 - 320 * GameController.myScalingObject.transform.localScale.x);
				if(tmpPosX < 285){
					tmpPosX = 285;
				}
				myTreeArr_[i].localPosition = new Vector3(tmpPosX,myTreeArr_[i].localPosition.y,0);
			}


		}
		if(oldScale_ != GameController.myScalingObject.transform.localScale.x){
			oldScale_ = GameController.myScalingObject.transform.localScale.x;
		}
		oldDistance_ = GameController.distance;
	}
}
