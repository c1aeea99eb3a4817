/*
 * Jitters this object around the local position it had at Start.
 */
using UnityEngine;

public class EyeRandomMove : MonoBehaviour {
	private Vector2 baseEyePosV2_;
	private float checkTime_;
	private float waitDeltaTime_;
	
	[SerializeField] private int randomRangeMax_ = 10;
	
	void Start () {
		baseEyePosV2_ = new Vector2(transform.localPosition.x, transform.localPosition.y);
		checkTime_ = 0.05f;
	}
	
	void Update () {
		
		waitDeltaTime_ += Time.deltaTime;
		// New offsets are drawn once more than 0.05 s has built up. The int Random.Range excludes
		// its maximum, so with randomRangeMax_ 10 each axis moves 0 to 9 from the base, never
		// negative.
		if(waitDeltaTime_ > checkTime_){
			waitDeltaTime_ = 0f;
			int randomValx = UnityEngine.Random.Range(0, randomRangeMax_);
			int randomValy = UnityEngine.Random.Range(0, randomRangeMax_);
			transform.localPosition = new Vector3(randomValx + baseEyePosV2_.x, randomValy + baseEyePosV2_.y, transform.localPosition.z);
		}
	}
}
