/*
 * Zooms the stage by tweening its scale and x position together with NGUI tweeners. StartScale
 * replaces any tween components left from a previous call, records the current scale and the
 * target position in GameController, and starts both tweens. It then tells playerArrGO to run
 * StartScaling. When the scale tween ends, Finished removes both tweens, calls the optional
 * eventReceiver callback and sends StopScaling.
 */
using UnityEngine;

public class ScalingObject : MonoBehaviour
{
    private TweenScale myTweenScale = null;
    private TweenPosition myTweenPosition = null;

    float duration;
    float delay;

    Vector3 NowScale;
    Vector3 NowPosition;


    float ParentPositionX;

    public GameObject eventReceiver;
    public string callWhenFinished;

    private void Start()
    {


        duration = 2.5f;
        delay = 0.2f;

        NowPosition = Vector3.zero;

        // Captured once in Start; every position target is derived from this value.
        ParentPositionX = transform.parent.localPosition.x;

    }

    public void StartScale(float scale, float duration = 2.5f)
    {
		if (myTweenScale == null) {
			
			myTweenScale = gameObject.AddComponent<TweenScale>();
			
		} else {
			// The old tween is disabled first because Destroy only takes effect at the end of the
			// frame.
			myTweenScale.enabled = false;
			
			Destroy(myTweenScale);
			myTweenScale = gameObject.AddComponent<TweenScale>();
		}


		NowScale = new Vector3 (transform.localScale.x, transform.localScale.y, transform.localScale.z);


		// Stores the scale at the start of the tween, not the target scale.
		GameController.nowStageScale = NowScale.x;

		Debug.Log ("NowScale -- " + NowScale + "NowScale -- " + NowScale);
		Debug.Log ("NowScale -- " + NowScale);

		myTweenScale.ignoreTimeScale = false;
		myTweenScale.duration = duration;
		myTweenScale.delay = delay;
		myTweenScale.method = UITweener.Method.EaseInOut;

		myTweenScale.scale = NowScale;
		myTweenScale.from = NowScale;
		myTweenScale.to = ExVector3.New (scale);



		myTweenScale.eventReceiver = this.gameObject;
		// Only the scale tween reports completion. Both tweens share the same duration and delay,
		// so it finishes together with the position tween.
		myTweenScale.callWhenFinished = "Finished";

		myTweenScale.enabled = true;






		if (myTweenPosition == null) {	
			
			myTweenPosition = gameObject.AddComponent<TweenPosition>();
			
			NowPosition = new Vector3 (GameController.nowStagePosition,0,0);
			
		} else{   


			Destroy(myTweenPosition);
			myTweenPosition = gameObject.AddComponent<TweenPosition>();

			NowPosition = new Vector3 (transform.localPosition.x,0,0);
		}
		NowPosition = new Vector3 (transform.localPosition.x,0,0);






		myTweenPosition.ignoreTimeScale = false;
		myTweenPosition.duration = duration;
		myTweenPosition.delay = delay;
		myTweenPosition.method = UITweener.Method.EaseInOut;

		myTweenPosition.position = NowPosition;
		myTweenPosition.from = NowPosition;

		// The target x is ParentPositionX * (scale - 1). With ParentPositionX 100, a scale of 1.5
		// gives 50 and a scale of 1 gives 0.
		myTweenPosition.to = ExVector3.NewX(-ParentPositionX + ParentPositionX*scale);


		NowPosition = myTweenPosition.to;

		myTweenPosition.enabled = true;






		// Written before the tween runs, so GameController sees the destination at once.
		GameController.nowStagePosition = NowPosition.x;






		// player側
		GameController.playerArrGO.SendMessage ("StartScaling", scale);
		
    }

    private void Finished()
    {
        // あとかたずけ
		Destroy(myTweenScale);
		Destroy(myTweenPosition);
		
        if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
        {
            // コールバック
            eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
        }

        // player側
        GameController.playerArrGO.SendMessage ("StopScaling");
    }
    
    
    public void SetNowScale(float scaleFloat) { NowScale    = new Vector3(scaleFloat,scaleFloat,scaleFloat);    }
    public void SetNowPosition(float posFloat){ NowPosition = new Vector3(posFloat,posFloat,posFloat);          }

    public void ScalePause(bool isTween) { 
    	// Either tween may be absent, for example after Finished has destroyed both.
    	if(myTweenScale != null) {myTweenScale.enabled = isTween; }
    	if(myTweenPosition != null) {myTweenPosition.enabled = isTween; }

    }
}
