/*
 * Enemy placed at defPosX, defPosY with its collider off, moving at beforeSpeedY. When isRevDashY
 * is set and it rises above revPosY, it switches to its configured speedY and enables the
 * collider.
 */
using UnityEngine;

public class EnemyRevDash : EnemyBase
{

	[SerializeField]
	private bool isRevDashY;

	[SerializeField]
	private float revPosY;

	[SerializeField]
	private float defPosX;
	[SerializeField]
	private float defPosY;

	[SerializeField]
	private float beforeSpeedY;
	private float afterSpeedY;

	protected override void Init(){
		base.Init();

		// The inspector speedY is kept as the speed used after the turn.
		afterSpeedY = speedY;

		speedY = beforeSpeedY;
		UpdateMove();
		this.transform.collider.enabled = false;

		this.transform.localPosition = new Vector3(defPosX,defPosY,1);
	}

	protected override void FixedUpdate(){
		if (isRevDashY) {
			if (this.transform.localPosition.y > revPosY) {
				isRevDashY = false;
				speedY = afterSpeedY;
				this.transform.collider.enabled = true;
			}
		}

		UpdateMove();
		base.FixedUpdate();
	}
}
