using UnityEngine;

/// <summary>
/// Grows a distance meter from the escape distance. Start shrinks both bars to 0.01 and ensures a
/// fully opaque UIPanel. Update widens the real bar until it reaches 80, then hides the animated
/// bar and stops.
/// </summary>
public class UIMeterDistance : MonoBehaviour
{
	[ SerializeField ] private Transform	animateMeter;
	private UISprite						animateMeterUISprite; 
	[ SerializeField ] private Transform	realMeter;			//画面上0.01
	
	private float					baseX;						//80
	private bool					isAnime;
	private float					maxDistance;
	UIPanel              			myPanel    					= null;
	
	void	Start()
	{
		animateMeterUISprite		  = animateMeter.GetComponent<UISprite>(); 
		baseX						  = 80;
		Debug.Log("------------------realMeter.localScale.x : " + realMeter.localScale.x);
		animateMeter.localScale		  = new Vector3(0.01f, animateMeter.localScale.y, animateMeter.localScale.z);
		realMeter.localScale		  = new Vector3(0.01f, realMeter.localScale.y, realMeter.localScale.z);
		isAnime						  = true; 
		maxDistance					  = 3000; 
		
		myPanel           				   = GetComponent<UIPanel>();
        if (!myPanel) 
		{
            myPanel       				   = this.gameObject.AddComponent<UIPanel>();
        }
        myPanel.alpha     				   = 1;																			//これでパネルの透明度をできる
	}
	
	void	Update()
	{
		if(isAnime)
		{
			// The stop test reads the scale set on an earlier frame, so the bar hides one frame
			// after reaching 80.
			if(baseX <= realMeter.localScale.x)
			{
				animateMeterUISprite.enabled = false;
				isAnime						  = false; 
			}else
			{
				animateMeterUISprite.enabled = true;
				//maxDistanceに到達したときにbaseXに到達するようにのtestXを求める
				float testX				  = (GameController.escapeDistanceDsp / maxDistance) * baseX + 0.01f;
				realMeter.localScale		  = new Vector3(testX, realMeter.localScale.y, realMeter.localScale.z);
			}
		}
	}
}
