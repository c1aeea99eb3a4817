/*
 * Homes a coin on a target by turning its forward axis toward it at a capped rate and moving along
 * it, while also scrolling with the course distance. The target switches to GameController's
 * current player whenever that changes. The coin is destroyed after magnetTime seconds or once
 * mSpriteTns is unset.
 */
using UnityEngine;

public class MagnetCoin : MonoBehaviour {
	
	public GameObject _target;
	public GameObject Target {
		get { return _target; }
		set { _target = value; }
	}
	
    public Transform mSpriteTns;
	private GameObject myNowPlayer;
	public float inAreaPosY = 0.0f;
	
	public float mySpeed = 2.5f;
	public float oldDistance = 0.0f;
	
	public float magnetTime = 0.0f;
	private float _rotSpeed = 180f;
	private float deltaTime_ = 0.0f;
	// Use this for initialization
	void Start () {
		// Outside fever, the speed is scaled once by the time scale at start.
		if(!GameController.isFeever)
			mySpeed *= Time.timeScale;
		myNowPlayer = GameController.nowPlayer;
		// The height below which homing stops during fever. For example, a stage scale of 2 puts
		// it at -600.
		inAreaPosY = -1200.0f / GameController.nowStageScale ;
		oldDistance = GameController.distance;
	}
	
	// Update is called once per frame
	void Update () {
		deltaTime_ += Time.deltaTime;
		
		// Destroy takes effect only at the end of the frame, so the rest of Update still runs this
		// frame.
		if(deltaTime_ > magnetTime || mSpriteTns == null){
			Destroy(gameObject);
		}

		
		if(_target == null) return;
		
		if(GameController.nowPlayer != myNowPlayer){
			myNowPlayer = GameController.nowPlayer;
			_target = myNowPlayer;
		}
		
		// Shifts the coin by how far the distance moved since the last frame, so it scrolls with
		// the course.
		gameObject.transform.localPosition -= new Vector3(0 , oldDistance - GameController.distance, 0);
		
		oldDistance = GameController.distance;


        if(gameObject.transform.localPosition.y < inAreaPosY && GameController.isFeever == true )
			return;

		// locationToMove までのベクトルを算出する.
		Vector3 locationToMove = _target.transform.position - gameObject.transform.position;

		// 現状で向いている方向を算出する.
		Vector3 currentlyVec = gameObject.transform.TransformDirection(Vector3.forward);

		// 角度を算出する.
		float angle = Vector3.Angle( currentlyVec, locationToMove );

		// this の回転速度を算出する.
		float rotSpeed = _rotSpeed * Time.deltaTime;

		// this が向くべき方向の角度を算出する.
		Quaternion q = Quaternion.LookRotation( locationToMove );

		// When the remaining angle fits this frame's turn budget, the coin snaps to face the
		// target. Otherwise Slerp covers rotSpeed/angle of the gap; for example, 3 degrees of a 30
		// degree gap gives t = 0.1. The z rotation and z position are then flattened.
		if ( angle <= rotSpeed )
		{ // this が向くべき方向の角度より, rotSpeed が上回っているのなら
		    gameObject.transform.rotation = q;
		}
		else
		{
		   // 角度から回転割合を算出する.
		   float t = rotSpeed / angle;

		   // t づつ回転する.
		   gameObject.transform.rotation = Quaternion.Slerp( gameObject.transform.rotation, q, t );
			gameObject.transform.localEulerAngles = new Vector3(gameObject.transform.localEulerAngles.x, gameObject.transform.localEulerAngles.y, 0);
		}
		gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, 0 );
	
        gameObject.transform.position += (gameObject.transform.TransformDirection(Vector3.forward) * mySpeed * Time.deltaTime);
		
	}
}
