/*
 * Enemy whose movement is adjusted each physics step before UpdateMove. It can hold still below
 * waitPosY for waitTime and then continue at its configured speedY. It can also copy the player's
 * x, drift left by 1% of its vertical distance to the player, or close 10% of the vertical gap to
 * the player.
 */
using UnityEngine;

public class EnemyWaitDash : EnemyBase
{

	[SerializeField]
	private bool isWaitDash;

	[SerializeField]
	private float beforeSpeedY;
	private float afterSpeedY;

	[SerializeField]
	private float waitTime;

	private float waitDeltaTime_;

	[SerializeField]
	private float waitPosY;

	[SerializeField]
	private bool isPresetPlayerPosX;

	[SerializeField]
	private bool isTargetY;
	[SerializeField]
	private bool isTargetPlayerX;
	[SerializeField]
	private bool isTargetPlayerY;
	
	private GameObject playerGO;

	protected override void Init(){
		base.Init();

		afterSpeedY = speedY;
		waitDeltaTime_ = 0;
	}

	protected override void FixedUpdate(){


		if (this.playerGO == null) {
			// Found on first use, and used only when one of the player options is set.
			this.playerGO = GameObject.Find ("GameSceneClone/Anchor_TopLeft/ScalingObject/PanelCharacters/Player");
		}

		if (isWaitDash) {

			// Below waitPosY the enemy stands still and the wait accumulates. Above it, the enemy
			// moves at beforeSpeedY.
			if (this.transform.localPosition.y < waitPosY) {
				waitDeltaTime_ += Time.deltaTime;
				speedY = 0;
			} else {
				speedY = beforeSpeedY;
			}

			if (waitDeltaTime_ > waitTime) {
				isWaitDash = false;
				speedY = afterSpeedY;
			}
		}


		if (isPresetPlayerPosX) {
			this.transform.localPosition = new Vector3 (playerGO.transform.localPosition.x, this.transform.localPosition.y, this.transform.localPosition.z);
		}

		if (isTargetPlayerX) {
			// For example, a vertical distance of 300 moves the enemy 3 units left each step.
			float _tmpX = Mathf.Abs (this.transform.localPosition.y - playerGO.transform.localPosition.y) * 0.01f;

			Debug.Log ("----------tmpX : " + _tmpX);

			this.transform.localPosition -= new Vector3(_tmpX,0,0);
		}
		if (isTargetPlayerY) {
			this.transform.localPosition += new Vector3(0, (playerGO.transform.localPosition.y - this.transform.localPosition.y) * 0.1f, 0);
		}


		UpdateMove();
		base.FixedUpdate();
	}
}
