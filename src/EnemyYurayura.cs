using UnityEngine;

/// <summary>
/// Swaying enemy that picks a new speed every turnWaitTime seconds. Its x speed is the negation of
/// a value between baseSpeedX and 1.2 times it, and its y speed is 0.5 to 1.1 times baseSpeedY. It
/// then picks the next interval between turnMinTime and turnMaxTime and plays the left or right
/// sway animation by the sign of speedX_adjust. Walls and other enemies flip its x speed and
/// restart the timer.
/// </summary>
public class EnemyYurayura : EnemyBase
{
	public bool scene_yuraL_serial;
	public string[] scene_yuraL;
	public bool scene_yuraR_serial;
	public string[] scene_yuraR;

	public int scene_yura_fps = 30;
	public float turnMinTime = 0.5f;
	public float turnMaxTime = 1.0f;

	private float baseSpeedX;
	private float baseSpeedY;

	public float turnWaitTime;
	private float turnDeltaTime_;

	public float turnAfterSpeedY;

	protected override void Init ()
	{
		base.Init ();

		baseSpeedX = speedX;
		baseSpeedY = speedY;

		turnWaitTime = 0;
		turnWaitTime = Random.Range(0.2f,0.5f);
		// The first turn comes after 0.1 seconds.
		turnWaitTime = 0.1f;

		SetSpriteArray(scene_yuraL);
		SetSpriteArray(scene_yuraR);
		
	}

	public override void Update ()
	{
		turnDeltaTime_ += Time.deltaTime;

		if (turnWaitTime < turnDeltaTime_) {
			turnDeltaTime_ = 0;
			
			speedX = -Random.Range(baseSpeedX,baseSpeedX * 1.2f);
			speedY = Random.Range(baseSpeedY * 0.5f,baseSpeedY * 1.1f);
			
			turnWaitTime = Random.Range(turnMinTime, turnMaxTime);
			
			UpdateMove();

			CheckAim();

		}
		
		base.Update ();
	}

	private void CheckAim(){
		if (speedX_adjust < 0) {
			spriteAnime.SetFramerate (scene_yura_fps);
			spriteAnime.SetScene (scene_yuraL, true);
		} else {
			spriteAnime.SetFramerate (scene_yura_fps);
			spriteAnime.SetScene (scene_yuraR, true);
		}
		
	}

	protected override void OnTriggerEnter (Collider collider)
	{
		// This does not call the base handler; only wall and enemy contacts are handled.
		if (collider.name == "WallLeft" || collider.name == "WallRight"
		    || collider.tag == "Enemy" ) {

			Debug.Log("---- collider : "+collider.name + " : "+speedX+" : "+speedY);
			
			speedX *= -1;
			
			UpdateMove();
			CheckAim();
			
			turnDeltaTime_ = 0;
		}
	}

	protected override void FixedUpdate ()
	{
		base.FixedUpdate ();

		// In the OTHER status, the adjusted speeds are also applied as a force each step.
		if ( st == status.OTHER ) {
			rigidbody.AddForce(new Vector3(speedX_adjust,speedY_adjust,0));
		}

	}
}
