/*
 * Ghost enemy driven by a state machine in Update. WALK lasts isOnTime. FOROFF fades alpha from
 * 0.8 toward 0.1, disabling the collider below 0.4. OFF waits isOffTime, then applies isOffSpeedY.
 * FORON fades back in, re-enabling the collider above 0.4. ATTACK then applies attackSpeedY and
 * stays. When the base status is ATTACK, FixedUpdate also pushes the rigidbody.
 */
using UnityEngine;

public class EnemyYurei : EnemyBase
{

	private enum yureiStatus
	{
		OFF,
		ON,
		FOROFF,
		FORON,
		WALK,
		ATTACK,
	}

	private yureiStatus myYureiSt_;




	// 出現時間
	public float isOnTime;
	private float isOnDeltaTime;
	public float forOffAnimeTime;
	private float forOffAnimeDeltaTime;


	// 消える時間
	public float isOffTime;
	private float isOffDeltaTime;
	public float isOffSpeedY = -12f;

	public float forOnAnimeTime;
	private float forOnAnimeDeltaTime;

	[SerializeField]
	private float attackSpeedY = -12*2;

	private Color myColor;
	private UIWidget myUIWidget;

	private float alphaAnimeVal;

	private float baseAlpha = 0.8f;




	protected override void Init ()
	{
		base.Init ();

		myUIWidget = this.mSprite.GetComponent<UIWidget> ();
		myColor = myUIWidget.color;

		myColor.a = baseAlpha;
		myUIWidget.color = myColor;

		// Alpha change per second. For example, forOffAnimeTime 2 gives 0.4 per second, reaching
		// the 0.1 floor after 1.75 seconds. The fade-in reuses this rate.
		alphaAnimeVal = baseAlpha / forOffAnimeTime;

		isOffDeltaTime = 0;
		isOnDeltaTime = 0;
		forOffAnimeDeltaTime = 0;
		forOnAnimeDeltaTime = 0;

		myYureiSt_ = yureiStatus.WALK;
	}

	public override void Update ()
	{
		if (myYureiSt_ == yureiStatus.WALK) {
			isOnDeltaTime += Time.deltaTime;

			if (isOnDeltaTime > isOnTime) {
				isOnDeltaTime = 0;
				myYureiSt_ = yureiStatus.FOROFF;
			}
		} else if (myYureiSt_ == yureiStatus.FOROFF) {
			forOffAnimeDeltaTime += Time.deltaTime;

			myColor = myUIWidget.color;
			myColor.a = baseAlpha - alphaAnimeVal * forOffAnimeDeltaTime;
			if (myColor.a < 0.1f) {
				myColor.a = 0.1f;
			}
			myUIWidget.color = myColor;

			if (myColor.a < 0.4f) {
				this.collider.enabled = false;
			}

			if (forOffAnimeDeltaTime > forOffAnimeTime) {
				forOffAnimeDeltaTime = 0;
				myYureiSt_ = yureiStatus.OFF;
			}
		} else if (myYureiSt_ == yureiStatus.OFF) {
			isOffDeltaTime += Time.deltaTime;

		
			if (isOffDeltaTime > isOffTime) {
				myYureiSt_ = yureiStatus.FORON;
				isOffDeltaTime = 0;

				speedY = isOffSpeedY;

				UpdateMove ();
			}
		} else if (myYureiSt_ == yureiStatus.FORON) {
			forOnAnimeDeltaTime += Time.deltaTime;

			myColor = myUIWidget.color;
	
			myColor.a = alphaAnimeVal * forOnAnimeDeltaTime + 0.1f;
			if (myColor.a > baseAlpha) {
				myColor.a = baseAlpha;
			}
			myUIWidget.color = myColor;

			if (myColor.a > 0.4f) {
				collider.enabled = true;
			}

			if (forOnAnimeDeltaTime > forOnAnimeTime) {
				myYureiSt_ = yureiStatus.ATTACK;
				forOnAnimeDeltaTime = 0;
				// Turns the collider on even if alpha never passed 0.4 during the fade-in.
				this.collider.enabled = true;

				speedY = attackSpeedY;

				UpdateMove ();
			}
		}

		base.Update ();
	}

	protected override void FixedUpdate ()
	{
		base.FixedUpdate ();

		if (st == status.ATTACK) {
			rigidbody.AddForce (new Vector3 (speedX_adjust, speedY_adjust, 0));
		}

	}
}
