/*
 * Enemy that enters from the side at beforeSpeedX, stops once past x 380, waits waitTime, then
 * moves only vertically at afterSpeedY. If it starts outside 0 to 720 on its entry side, its
 * collider stays off until it crosses back in.
 */
using UnityEngine;

public class EnemyWaitDashSide : EnemyBase
{

	[SerializeField]
	private bool isWaitDashX;

	[SerializeField]
	private float beforeSpeedX;

	[SerializeField]
	private float afterSpeedY;

	[SerializeField]
	private float waitTime;

	private float waitDeltaTime_;

	private bool isSetDisableCollider;

	protected override void Init(){
		base.Init();

		waitDeltaTime_ = 0;

		isSetDisableCollider = false;

		// A positive beforeSpeedX means entry from the left (x < 0), and a negative one means
		// entry from the right (x > 720).
		if (beforeSpeedX > 0) {
			if (this.transform.localPosition.x < 0) {
				this.transform.collider.enabled = false;
				isSetDisableCollider = true;
			}
		} else {
			if (this.transform.localPosition.x > 720) {
				this.transform.collider.enabled = false;
				isSetDisableCollider = true;
			}
		}

	}

	protected override void FixedUpdate(){

		if (isSetDisableCollider) {
			if (beforeSpeedX > 0) {
				if (this.transform.localPosition.x > 0) {
					this.transform.collider.enabled = true;
					isSetDisableCollider = false;
				}
			} else {
				if (this.transform.localPosition.x < 720) {
					this.transform.collider.enabled = true;
					isSetDisableCollider = false;
				}
			}
		}

		if (isWaitDashX) {

			bool _isWait = false;

			if (beforeSpeedX > 0) {
				if (this.transform.localPosition.x > 380f) {
					_isWait = true;
				}
			} else {
				if (this.transform.localPosition.x < 380f) {
					_isWait = true;
				}
			}

			if (_isWait) {
				waitDeltaTime_ += Time.deltaTime;
				speedX = 0;
			} else {
				// Before reaching 380 the enemy moves horizontally only.
				speedX = beforeSpeedX;
				speedY = 0;
			}

			// The wait time grows only while stopped, so the wait counts from arrival at 380.
			if (waitDeltaTime_ > waitTime) {
				isWaitDashX = false;
				speedX = 0;
				speedY = afterSpeedY;
			}
		}

		UpdateMove();
		base.FixedUpdate();
	}
}
