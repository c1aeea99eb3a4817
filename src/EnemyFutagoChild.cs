/*
 * Holds a child enemy idle for deadWaitTime seconds. Until then Update only adds deltaTime and
 * FixedUpdate does nothing. After that the collider turns on and the normal update and physics
 * run.
 */
using UnityEngine;

public class EnemyFutagoChild : EnemyBase {

	public float deadMinTime = 0.5f;
	public float deadMaxTime = 1f;
	
	public float deadWaitTime;
	private float deadDeltaTime_;
	
	private bool isChildStart_;

	protected override void Init () {
		base.Init ();
		collider.enabled = false;
		isChildStart_ = false;
	}
	
	
	public override void Update () {
		if (!isChildStart_) {
			deadDeltaTime_ += Time.deltaTime;
			if(deadWaitTime < deadDeltaTime_){
				collider.enabled = true;
				isChildStart_ = true;
				deadDeltaTime_ = 0;
			}
		} else {
			base.Update();
		}
	}
	
	protected override void FixedUpdate () {
		if (isChildStart_) {
			base.FixedUpdate();
		}
	}
	
}
