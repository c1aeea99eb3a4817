/*
 * An enemy carrying a hidden child object. Init hides the child. On death the child is detached to
 * the same parent, shown and moved 100 lower in y and z, and then the normal death runs.
 */
using UnityEngine;

public class EnemyFutago : EnemyBase {

	public GameObject childGO;
	private float childSpeedX;
	private float childSpeedY;
	public float deadMinTime = 0.5f;
	public float deadMaxTime = 1f;

	public float deadWaitTime;
	private float deadDeltaTime_;

	
	protected override void Init () {
		base.Init ();
		deadWaitTime = 0;
		childGO.SetActive(false);
	}
	
	public override void CharaDead () {
		childGO.transform.parent = transform.parent;
		childGO.SetActive(true);
		childGO.transform.localPosition = new Vector3(childGO.transform.localPosition.x, childGO.transform.localPosition.y - 100, childGO.transform.localPosition.z - 100);
		base.CharaDead ();
	}
	
}
