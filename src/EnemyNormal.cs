/*
 * Basic enemy that adds two optional movement patterns to EnemyBase, checked each physics step
 * while the enemy is in the area. One bounces between left and right X bounds given as percentages
 * of a 720-wide screen. The other is stop-and-go: it halts at listed Y positions, waits, then
 * resumes with new speeds. Init and ReInit snapshot the stage scale and position from
 * GameController and build the bounds and stop tables from them. On death it adds combo and life
 * bonuses to its points and sends the score to the GameController.
 */
using System;
using UnityEngine;


public class EnemyNormal : EnemyBase
{

	private float nowStageScale_;
	private float nowStagePos_;

	private float oldPosX;
	[SerializeField]
	public bool isReverse;
	[SerializeField]
	public int reversePosL;
	/// <summary>
	/// reversePosL and reversePosR are percentages of screen width, converted in InitReverseAction.
	/// </summary>
	[SerializeField]
	public int reversePosR;
	/// <summary>
	/// Bounds in this enemy's local space, computed from reversePosL and reversePosR.
	/// </summary>
	float reversePosL_;
	float reversePosR_;



	[SerializeField]
	private string comment1 = "---jig zag setting---";
	[SerializeField]
	private string comment2 = "---stop and go---";
	[SerializeField]
	private string comment3 = "-stopPosY,afterSpdX,afSpdY,wait-";
	[SerializeField]
	public bool isStopAndGo;
	/// <summary>
	/// Each entry reads "stopPosY,afterSpeedX,afterSpeedY,waitSeconds", and stopPosY is a
	/// percentage converted in InitStopAndGo.
	/// </summary>
	[SerializeField]
	public string[] stopPosYandSpdY;
	protected float[] stopPosYArr;
	protected float[] stopAfterSpdXArr;
	protected float[] stopAfterSpdYArr;
	protected float[] stopTimeArr;
	public bool isWait;
	public float waitDeltaTime;
	/// <summary>
	/// Index of the next stop entry, which advances as each stop is passed.
	/// </summary>
	public int stopCnt;


	private GameObject effectEnemyPt_;

	private bool isCollisionPlayer_;






	protected override void Init ()
	{
		base.Init ();

		nowStageScale_ = GameController.nowStageScale;
		nowStagePos_ = GameController.nowStagePosition;

		if (isReverse) {
			InitReverseAction ();
		}

		if (isStopAndGo) {
			InitStopAndGo ();
		}

		oldPosX = this.transform.localPosition.x;
	}

	public void ReInit ()
	{
		base.Init ();

		nowStageScale_ = GameController.nowStageScale;
		nowStagePos_ = GameController.nowStagePosition;

		// Unlike Init, this applies the current speeds before rebuilding the bounds and the stop
		// tables.
		UpdateMove ();
	
		if (isReverse) {
			InitReverseAction ();
		}

		if (isStopAndGo) {
			InitStopAndGo ();
		}

		oldPosX = this.transform.localPosition.x;
	
	}

	public override void Update ()
	{
		base.Update ();
		if (isCollisionPlayer_) {
			if (effectEnemyPt_ != null) {
				Destroy (effectEnemyPt_);
			}
		}
	}

	protected override void FixedUpdate ()
	{
		if (isInArea) {
			CheckReverseLR ();
			CheckStopAndGo ();
		}

		// Recorded before base.FixedUpdate, so on the next step CheckReverseLR compares the new x
		// with this one.
		oldPosX = this.transform.localPosition.x;
		base.FixedUpdate ();
	}



	private void InitStopAndGo ()
	{
		isWait = false;
		stopCnt = 0;

		int n = stopPosYandSpdY.Length;
		stopPosYArr = new float[n];
		stopAfterSpdXArr = new float[n];
		stopAfterSpdYArr = new float[n];
		stopTimeArr = new float[n];

		int cnt = 0;

		for (int i = 0; i < stopPosYandSpdY.Length; i++) {



			// The percentage scales a span of -1280 plus the sprite height times own scale,
			// divided by stage scale. For example, 50 with sprite y scale 80, own scale 1 and
			// stage scale 1 gives 0.5 * -1200 = -600.
			stopPosYArr [i] = float.Parse (stopPosYandSpdY [i].Split (new Char[] { ","[0] }) [0], System.Globalization.CultureInfo.InvariantCulture) / 100 * ((-1280f + this.mSprite.transform.localScale.y * transform.localScale.x) / nowStageScale_);
			stopAfterSpdXArr [i] = float.Parse (stopPosYandSpdY [i].Split (new Char[] { ","[0] }) [1], System.Globalization.CultureInfo.InvariantCulture);
			stopAfterSpdYArr [i] = float.Parse (stopPosYandSpdY [i].Split (new Char[] { ","[0] }) [2], System.Globalization.CultureInfo.InvariantCulture);
			stopTimeArr [i] = float.Parse (stopPosYandSpdY [i].Split (new Char[] { ","[0] }) [3], System.Globalization.CultureInfo.InvariantCulture);

			cnt++;
		}

	}

	protected virtual void CheckStopAndGo ()
	{
		if (!isStopAndGo) {
			return;
		}

		if (isWait) {
			waitDeltaTime += Time.deltaTime;
			// When the wait for the current stop runs out, the enemy takes that stop's
			// after-speeds and moves on. Passing the last entry turns the pattern off, so stopCnt
			// never indexes past the arrays.
			if (waitDeltaTime > stopTimeArr [stopCnt]) {
				isWait = false;

				waitDeltaTime = 0;

				speedX = stopAfterSpdXArr [stopCnt];
				speedY = stopAfterSpdYArr [stopCnt];

				UpdateMove ();

				stopCnt++;

				if (stopCnt >= stopPosYandSpdY.Length) {
					isStopAndGo = false;
				}
			}
		} else if (this.transform.localPosition.y < stopPosYArr [stopCnt] && speedY < 0) {
			// A stop triggers only while falling (speedY < 0) and below the current stop's Y.
			UpdateStopAndGo ();
		}
	
	}



	protected virtual void UpdateStopAndGo ()
	{
		// A positive wait time halts the enemy and leaves the countdown to CheckStopAndGo. Zero or
		// less applies the after-speeds at once and advances to the next stop.
		if (stopTimeArr [stopCnt] > 0) {

			isWait = true;

			speedX = 0;
			speedY = 0;
			UpdateMove ();

		} else {

			speedX = stopAfterSpdXArr [stopCnt];
			speedY = stopAfterSpdYArr [stopCnt];

			UpdateMove ();

			stopCnt++;

			if (stopCnt >= stopPosYandSpdY.Length) {
				isStopAndGo = false;
			}
		
		}
	
	}




	private void InitReverseAction ()
	{

		// Maps the percentage into the scaling object's space. For example, 25 with scale 2 gives
		// 720 / 2 * 0.25 = 90, and the object's x offset divided by its scale is then subtracted.
		reversePosL_ = (float)720 / ((GameController.myScalingObject.transform.localScale.x)) * ((float)reversePosL / 100);
		reversePosR_ = (float)720 / ((GameController.myScalingObject.transform.localScale.x)) * ((float)reversePosR / 100);

		reversePosL_ -= GameController.myScalingObject.transform.localPosition.x / GameController.myScalingObject.transform.localScale.x;
		reversePosR_ -= GameController.myScalingObject.transform.localPosition.x / GameController.myScalingObject.transform.localScale.x;


		Debug.Log ("-------reversePosL_ : " + reversePosL_);
	}

	private void CheckReverseLR ()
	{
		if (!isReverse) {
			return;
		}

		// The enemy flips only when it is past a bound and still heading outward, so an enemy that
		// already turned back is not flipped again.
		if (this.transform.localPosition.x < reversePosL_ && speedX < 0 || this.transform.localPosition.x > reversePosR_ && speedX > 0) {

			speedX *= -1;

			float posX = 0;
			if (this.transform.localPosition.x < reversePosL_) {
				// The enemy is placed back inside by the last step's distance. For example, bound
				// 100, previous x 105 and current x 95 give 110.
				posX = reversePosL_ + (oldPosX - this.transform.localPosition.x);
			} else if (this.transform.localPosition.x > reversePosR_) {
				posX = reversePosR_ + (oldPosX - this.transform.localPosition.x);
			}
			this.transform.localPosition = new Vector3 (posX, this.transform.localPosition.y, this.transform.localPosition.z);

			float tmpX = 0;
			// Leftward motion uses positive sprite x scale and rightward motion uses negative, so
			// the sprite faces its direction.
			if (speedX < 0) {
				tmpX = Mathf.Abs (this.transform.localScale.x);
			} else {
				tmpX = -Mathf.Abs (this.transform.localScale.x);
			}
			mSprite.transform.localScale = new Vector3 (tmpX, this.transform.localScale.y, this.transform.localScale.z);

			UpdateMove ();
		}
	}












	/// <summary>
	/// Clears wall and enemy hit flags and turns off both movement patterns.
	/// </summary>
	protected void InitProperty ()
	{
		isWallHit = false;
		isForEnemyHitOn = false;
		isReverse = false;
		isStopAndGo = false;
	}



	public override void CharaDead ()
	{
		base.CharaDead ();

		int _combo = gameControllerGO_.GetComponent<GameController>().ComboVal;
		int _bonus = (DataManager.scoreBonus <= 0) ? 1 : DataManager.scoreBonus;
		int _score = myPt;

		int _bonusCombo = 20;
		{
			// The first 20 combo steps add 5 each, and later ones add 1. Life then scales the
			// total by lifeVal / 20 + 1. For example, 100 points, combo 25 and life 10 give (100 +
			// 100 + 5) * 1.5 = 307.
			_score += Mathf.Min (_bonusCombo, _combo) * 5;
			if (_combo > _bonusCombo) {
				_score += ((_combo - _bonusCombo) * 1);
			}
		}

		_score = (int)(_score * (((float)GameController.lifeVal / 20f) + 1));

		// Enemies tagged "Mate" send no score.
		if (tag != "Mate")
			gameControllerGO_.SendMessage ("UpdateScore", _score);
		
	}

	protected override void OnTriggerEnter (Collider collider)
	{
		base.OnTriggerEnter (collider);

		// Player-tagged colliders count as contact unless their name contains "PlayerArea". Update
		// then destroys effectEnemyPt_.
		if (collider.gameObject.tag == "Player" && collider.gameObject.name.IndexOf ("PlayerArea") == -1) {
			isCollisionPlayer_ = true;
		}
	}
}
