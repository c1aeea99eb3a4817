/*
 * Moves the board to layer 10 at local z -100. It then links the scene manager to GameRoot and
 * points btnNext's message target at the scene manager.
 */
using UnityEngine;

public class ResultBoard : MonoBehaviour {
	
	[SerializeField] private GameObject btnBriefing;
	
	void Start () {
		
		gameObject.layer = 10;
		gameObject.transform.localPosition = 
			new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, -100f);
		
		GameObject tmpSceneManager = GameObject.Find("SceneManager");
		// Falls back to dummySceneManager. If neither object exists, the wiring is skipped.
		if(tmpSceneManager == null){
			tmpSceneManager = GameObject.Find("dummySceneManager");
		}
		if(tmpSceneManager != null){
			//GameRootを関連付ける
			tmpSceneManager.GetComponent<SceneManager>().gameRootGO = GameObject.Find("GameRoot");
			transform.FindChild("btnNext").GetComponent<UIButtonMessage>().target = tmpSceneManager;
		}
	}
}
