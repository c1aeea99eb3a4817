/*
 * Shows the pause dialog through SetDialogGO on the SceneManager object, or on dummySceneManager
 * when no SceneManager is found.
 */
using UnityEngine;

public class PauseManager : MonoBehaviour {
    
    private SetDialogGO setDialogComp_;
    
    // Ｇａｍｅシーンで戻るボタンおしたとき
    public void SetPauseDialog() {

		GameObject sceneManager = GameObject.Find("SceneManager");
		
		if(sceneManager == null){
			sceneManager = GameObject.Find("dummySceneManager");
		}
		
		sceneManager.GetComponent<SetDialogGO>().DspPauseDialog();
		
		
    }
}
