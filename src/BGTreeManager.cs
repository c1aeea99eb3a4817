/*
 * Scrolls trees the same way as the other tree manager, but they wrap from y 320 back to -1280. On
 * a scale change, each tree moves outward on its own side: right if its x is positive, left
 * otherwise.
 */
using UnityEngine;

public class BGTreeManager : MonoBehaviour {

	Transform[] myTreeArr_;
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
			if(myTreeArr_[i].localPosition.y >= 320){
				myTreeArr_[i].localPosition = new Vector3(myTreeArr_[i].localPosition.x,-1280,myTreeArr_[i].localPosition.z);
			}

			if(oldScale_ != GameController.myScalingObject.transform.localScale.x){
				if(myTreeArr_[i].localPosition.x > 0){
					// Right side: 250 + 160·(1 − scale), never below 250; a scale of 0.5 gives
					// 330.
					float tmpPosX = 250 + (160 - 160 * GameController.myScalingObject.transform.localScale.x);
					if(tmpPosX < 250){
						tmpPosX = 250;
					}
					myTreeArr_[i].localPosition = new Vector3(tmpPosX,myTreeArr_[i].localPosition.y,0);

				}else{
					// Left side mirrors the right: -230 − 160·(1 − scale), never above -230; a
					// scale of 0.5 gives -310.
					float tmpPosX = -230 - (160 - 160 * GameController.myScalingObject.transform.localScale.x);
					if(tmpPosX > -230){
						tmpPosX = -230;
					}
					myTreeArr_[i].localPosition = new Vector3(tmpPosX,myTreeArr_[i].localPosition.y,0);
				}
			}

		}
		// oldScale_ is updated only after the loop so that every tree sees the same change.
		// Because it starts at 0, the first GAME frame repositions all trees.
		if(oldScale_ != GameController.myScalingObject.transform.localScale.x){
			oldScale_ = GameController.myScalingObject.transform.localScale.x;
		}
		oldDistance_ = GameController.distance;
	}
}
