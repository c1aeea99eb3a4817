/*
 * Scrolls the child cloud sprites vertically in step with GameController.distance, each at its own
 * speed, and wraps any that rise past the top back below the view. Start caches the children and
 * their speeds, and Update moves them only while the status is GAME.
 */
using UnityEngine;

public class BGCloudManager : MonoBehaviour {

	Transform[] myCloudArr_;
	int	childLen;
	float oldDistance_;
	float[] speedYVal_;

	// Use this for initialization
	void Start () {
		childLen = this.transform.childCount;
		myCloudArr_ = new Transform[childLen];
		speedYVal_ = new float[childLen];
		for(int i = 0;i < childLen;i++){
			myCloudArr_[i] = this.transform.GetChild(i);
			myCloudArr_[i].GetComponent<UISprite>().color = new Color(1,1,1,0.72f);
			// Random.Range with int arguments excludes the maximum, so rnd is 0, 0.1 or 0.2; for
			// example, a "Fast" cloud gets a factor of 0.9 to 1.1.
			float rnd = Random.Range(0,3) * 0.1f;
			if(myCloudArr_[i].name.IndexOf("Fast") != -1){
				speedYVal_[i] = 0.9f + rnd;
			}else if(myCloudArr_[i].name.IndexOf("Middle") != -1){
				speedYVal_[i] = 0.85f + rnd;
			}else{
				speedYVal_[i] = 0.75f + rnd;
			}
		}
		oldDistance_ = GameController.distance;

	}
	
	// Update is called once per frame
	void Update () {
		if(GameData.currentStatus != GameData.gameStatus.GAME)return;
		for(int i = 0;i < childLen;i++){
			myCloudArr_[i].localPosition -= new Vector3(0,(oldDistance_ - GameController.distance) * speedYVal_[i],0);
			if(myCloudArr_[i].localPosition.y > 0 + myCloudArr_[i].localScale.y ){
				myCloudArr_[i].localPosition = new Vector3(myCloudArr_[i].localPosition.x,-1280 - myCloudArr_[i].localScale.y,myCloudArr_[i].localPosition.z);
			}
		}
		oldDistance_ = GameController.distance;
	}
}
