/*
 * Runs a per-object attack timer and shows its progress as a bar above the object. Start builds
 * the bar from the meter prefab and works out how fast it grows. Update advances the timer every
 * frame and stretches the value bar until waitTime is passed. It then resets the timer and calls
 * attackFire, which spawns a hit effect before calling BulletFire.
 */
using UnityEngine;

public class PlayerAttack : MonoBehaviour {
	
	
	[SerializeField]
	private GameObject bulletGO;
	
	private GameObject bulletGO_;
	
	private GameObject attackMeterRoot_;
	private Transform attackMeterBG_;
	private Transform attackMeterVal_;
	private float waitTime = 1.5f;
	/// <summary>
	/// Seconds since the last attack. Start seeds it with a random value in [0, waitTime], so
	/// objects created together don't all fire on the same frame.
	/// </summary>
	private float waitDeltaTime_;
	private float baseValX_;
	
	
	private GameObject effectHitRed_;
	
	// Use this for initialization
	void Start () {
		

		
		waitDeltaTime_ = Random.Range (0.0f,waitTime);
		
		attackMeterRoot_ = Instantiate (PrefabHolder.GetMeter ()) as GameObject;
		
		attackMeterRoot_.transform.parent = this.transform;	
		attackMeterRoot_.transform.localScale = new Vector3 (0.15f,0.15f,1.0f);
		
		attackMeterBG_  = attackMeterRoot_.transform.FindChild ("meterBG");
		attackMeterVal_ = attackMeterRoot_.transform.FindChild ("meterVal");
		
		
		attackMeterBG_.localPosition  = new Vector3(0.0f,350.0f,1.0f);
		attackMeterVal_.localPosition = new Vector3(0.0f,350.0f,1.0f);
		
		

		// ゲージの長さに応じてmeterの位置を調整
		float val = -attackMeterBG_.localScale.x / 2 * attackMeterRoot_.transform.localScale.x;

		
		// Shifts the root left by half the scaled background width. For example, a background x
		// scale of 200 gives -200 / 2 * 0.15 = -15.
		attackMeterRoot_.transform.localPosition  = new Vector3(val,0.0f,1.0f);
		
		
		// This is the width gained per second, so the value bar reaches the background width
		// exactly at waitTime. A width of 200 gives about 133.3 per second, which is 100 after
		// 0.75 s.
		baseValX_ = attackMeterBG_.localScale.x / waitTime;
		
	}
	
	
	
	// Update is called once per frame
	void Update () {
		
		
		waitDeltaTime_ += Time.deltaTime;
		
		if (waitDeltaTime_ > waitTime) {
			
			// On the firing frame the bar is not redrawn; it restarts from zero on the next frame.
			waitDeltaTime_ = 0.0f;
			
			attackFire();
		}
		else
		{
			
			attackMeterVal_.localScale = new Vector3(waitDeltaTime_ * baseValX_,attackMeterVal_.localScale.y,1.0f);
			
		}
		
	}
	
	
	void attackFire(){
		
		effectHitRed_ = (GameObject)Instantiate(PrefabHolder.GetEffectHitRed());
		
		effectHitRed_.transform.parent         = this.transform;	
		
		effectHitRed_.transform.localPosition  = new Vector3(0.0f,80.0f,0.0f);
		effectHitRed_.transform.localScale     = new Vector3(1.0f,1.0f,1.0f);
		effectHitRed_.transform.localEulerAngles  = new Vector3(-90.0f,0.0f,0.0f);
		
		BulletFire ();
	}
	
	void BulletFire(){
		
	}
}
