/*
 * Stop-and-go enemy that attacks while halted, with myActionNum_ tracking phases 0 to 4. After
 * attackWaitTime it plays the ready animation, then the attack animation. It then spawns a weapon
 * under the player container, sized to the vertical gap to it. After attackAfterWaitTime it leaves
 * using the first stop's after-speeds. Unlike the base class, it also stops when rising past a
 * stop Y.
 */
using UnityEngine;

public class EnemyOno : EnemyNormal
{
	[HideInInspector]
	public string[] scene_ready;
	[HideInInspector]
	public string[] scene_attack;

	public float attackSpeed;
	private int myActionNum_;
	private bool isRedyAnimeCheck;

	private bool isAttack;

	[SerializeField]
	private float attackWaitTime;

	private float attackWaitDeltaTime_;
	[SerializeField]
	private float attackAfterWaitTime;

	[SerializeField]
	private GameObject weaponGO;

	private GameObject weaponGO_;
	private Transform weaponSpriteGO;

	private bool isWeaponThrow_;

	private float baseSpeedX;
	private float baseSpeedY;


	protected override void Init ()
	{
		base.Init ();

		scene_ready = new string[6];
		scene_ready [0] = "kyoubouReady_0001";


		scene_attack = new string[16];
		scene_attack [0] = "kyoubouAttack_0001";

		SetSpriteArray (scene_ready);
		SetSpriteArray (scene_attack);

		isWeaponThrow_ = false;
		attackWaitDeltaTime_ = 0;

		baseSpeedX = speedX;
		baseSpeedY = speedY;

	}


	protected override void CheckStopAndGo ()
	{
		if (st == status.DEAD) {
			return;
		}

		if (isWait) {
			waitDeltaTime += Time.deltaTime;


			if (myActionNum_ == 0) {

				attackWaitDeltaTime_ += Time.deltaTime;
				if (attackWaitDeltaTime_ > attackWaitTime) {
					Debug.Log ("---------isRedy------------");
					spriteAnime.imageCount = 0;
					myActionNum_ = 1;
					spriteAnime.SetScene (scene_ready, true);
				}

			} else if (myActionNum_ == 1) {

				// Switches to the attack scene once the ready animation reaches its last frame.
				if (spriteAnime.imageCount >= scene_ready.Length - 1) {
					spriteAnime.SetScene (scene_attack, true);
					myActionNum_ = 2;
					attackWaitDeltaTime_ = 0;
					isWeaponThrow_ = false;
				}

			} else if (myActionNum_ == 2) {

				if (st == status.DEAD) {
					return;
				}

				if (isWeaponThrow_) {
					return;
				}

				// This phase runs once: it spawns the weapon and moves straight to phase 3.
				attackWaitDeltaTime_ = 0;
				myActionNum_ = 3;
				Debug.Log ("---------2 myActionNum_ : " + myActionNum_);

				weaponGO_ = Instantiate (weaponGO) as GameObject;
				weaponGO_.transform.parent = GameController.playerArrGO.transform;

				float _scaleX = this.transform.localScale.x;
				weaponGO_.transform.localScale = new Vector3 (_scaleX, _scaleX, 1);

				float _distX = this.transform.localPosition.x - GameController.playerArrGO.transform.localPosition.x;
				// _distX is this enemy's x relative to the player container, and _distY is how far
				// the container lies above it.
				float _distY = GameController.playerArrGO.transform.localPosition.y - this.transform.localPosition.y;

				Transform _collider = weaponGO_.transform.FindChild ("Sphere");
				// The sphere's diameter is half the vertical gap, so a gap of 400 gives 200. The
				// weapon then sits _distY below the container origin, raised by 100 times the
				// enemy's scale.
				_collider.localScale = new Vector3 (_distY / 2, _distY / 2, 20);

				weaponGO_.transform.localPosition = new Vector3 (_distX, -_distY + _collider.localScale.x / 2 * _scaleX, 0);

				weaponSpriteGO = weaponGO_.transform.FindChild ("weapon");
				weaponSpriteGO.localPosition = new Vector3 (0, _distY / 4, 0);

				// EnemyWeaponOno spins from this 180 degrees and destroys itself when it comes
				// back near 180.
				weaponGO_.transform.localEulerAngles = new Vector3 (0, 0, 180);
			}
			else if (myActionNum_ == 3) {

				attackWaitDeltaTime_ += Time.deltaTime;
				if ( attackWaitDeltaTime_ > attackAfterWaitTime ) {
					attackWaitDeltaTime_ = 0;

					// Always uses entry 0's speeds, whatever stopCnt is.
					speedX = stopAfterSpdXArr [0];
					speedY = stopAfterSpdYArr [0];

					UpdateMove ();

					myActionNum_ = 4;
				}

			}

		} else if (this.transform.localPosition.y < stopPosYArr [stopCnt] && speedY < 0) {
			UpdateStopAndGo ();
		} else if (this.transform.localPosition.y > stopPosYArr [stopCnt] && speedY > 0) {
			UpdateStopAndGo ();
		}

	}


	protected override void OnTriggerEnter (Collider collider)
	{
		base.OnTriggerEnter (collider);
		// Reacts only after the weapon has left this enemy's trigger (OnTriggerExit sets the
		// flag), while the weapon exists and the enemy is in phase 3.
		if ( isWeaponThrow_ == false ) {
			return;
		}
		
		if ( weaponGO_ == null ){
			return;
		}
		
		if ( myActionNum_ != 3 ) {
			return;
		}
		
		if ( collider.tag == "EnemyWeapon" ) {
			Debug.Log ("OnTriggerEnter");
			// A hit from an EnemyWeapon removes the thrown weapon and restarts from the ready
			// animation. Zeroing attackAfterWaitTime makes the next phase 3 end on its first
			// frame.
			Destroy(weaponGO_);
			myActionNum_ = 1;
			isWait = true;
			isWeaponThrow_ = false;
			spriteAnime.imageCount = 0;
			spriteAnime.SetScene(scene_ready,false);
			
			attackAfterWaitTime = 0;
		}
	}

	void OnTriggerExit()
	{
		// Any trigger exit marks the weapon as thrown.
		if (!isWeaponThrow_) {
			isWeaponThrow_ = true;
		}
	}










}
