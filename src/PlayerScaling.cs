/*
 * Keeps the player and mate markers at fixed on-screen offsets while an ancestor transform is
 * scaled. InitScaling records the base positions, finds the mate markers and places everything for
 * a given scale. StartScaling and StopScaling then switch on and off a per-frame Update that
 * repeats the placement using the ancestor's current x scale. InitScaling has to run before
 * scaling starts, because Update reads parent_ and the arrays that InitScaling fills.
 */
using UnityEngine;

public class PlayerScaling : MonoBehaviour {
	
	
	private bool isScaling_;
	
	private Transform parent_;
	
	// 必要な Transform //
	 private float basePosY;
	 private float[] basePlayerPosY;
	 private Transform[] matePosArr;
	 private float[] mateBasePosX;
	 private float[] mateBasePosY;
	 private float[] playerBasePosX;
	 private float[] playerBasePosY;	
	
	private GameObject[] playerGOArr;
	
	private int matePosGOCnt = 0;
	
	
	
	//*********************************************************//
	private void Update () {
		
		if (isScaling_ == false) {return;}
		
		
		//親の localScale.x で値を逆算して展開
		
        
        transform.localPosition = new Vector3 (transform.localPosition.x,basePosY / parent_.localScale.x,transform.localPosition.z);
		
        
        
        // matePosArr[] は InitScaling の時に取得 // 
        for (int i = 0; i < matePosArr.Length; i++) {
			
        	// Dividing by the ancestor's scale cancels it out. A base y of 100 under a scale of 2
        	// becomes 50 locally, which renders at the original 100. The x scale is used for both
        	// axes.
        	matePosArr[i].localPosition = new Vector3(mateBasePosX[i] / parent_.localScale.x,mateBasePosY[i] / parent_.localScale.x, matePosArr[i].localPosition.z);

            //localPosition の変更だけでは 描画されていない Player に同期できていないので直接Find で取得して設定
            GameObject targetPlayer = GameObject.Find("GameSceneClone/Anchor_TopLeft/ScalingObject/PanelCharacters/PlayerArrGO/Player"+i);
			
            // Player objects are looked up by path every frame; a missing PlayerN is skipped.
            if (targetPlayer != null) {
            	targetPlayer.transform.localPosition = new Vector3(targetPlayer.transform.localPosition.x,mateBasePosY[i] / parent_.localScale.x,matePosArr[i].localPosition.z);
            }
        
        }
       
    }//private void Update () {
    
    //*********************************************************//
    
    
    /// <summary>
    /// Tweenを開始する時送り Settingで最初の位置を登録
    /// </summary>
    public void InitScaling(float scaleFlaot) {
		
		// parent_ is the grandparent, the transform whose scale Update compensates for.
		parent_ = this.transform.parent.transform.parent; // 親を取得
		
		SetBasePosY ();
		
		
		// 子供の数からMateのPlayerの個数を調べる
		
		matePosGOCnt = 0;
		
		Transform matePosParent = GameObject.Find ("GameSceneClone/Anchor_TopLeft/ScalingObject/PanelCharacters/PlayerArrGO/MatePosArr").transform;
			
		// Counting the children whose names contain MatePos sets the array size. The lookup below
		// then expects them to be named MatePos0 upward with no gaps.
		for(int i=0;i < matePosParent.childCount; i++){
				
			Transform PosChild = matePosParent.GetChild(i);
				
			// 名前に MatePosが含まれているのが ほしい味方配置用のTransformである
			if(PosChild.name.IndexOf("MatePos")!= -1){matePosGOCnt++;}
		}
			
		matePosArr    = new Transform[matePosGOCnt];
		mateBasePosX  = new float[matePosGOCnt];
		mateBasePosY  = new float[matePosGOCnt];
		
		
		for(int i=0;i < matePosArr.Length ;i++){
			
			matePosArr[i] = GameObject.Find ("GameSceneClone/Anchor_TopLeft/ScalingObject/PanelCharacters/PlayerArrGO/MatePosArr/MatePos"+i).transform;

			
			
			mateBasePosX[i] = matePosArr[i].localPosition.x;
			mateBasePosY[i] = matePosArr[i].localPosition.y;
				
		}		
		
		
		transform.localPosition = new Vector3 (transform.localPosition.x,basePosY / scaleFlaot,transform.localPosition.z);
		
        
        // 味方の配置
        for (int i = 0; i < matePosArr.Length; i++) {
			
            matePosArr[i].localPosition = new Vector3(mateBasePosX[i] / scaleFlaot,mateBasePosY[i] / scaleFlaot, matePosArr[i].localPosition.z);
            
        }
		
	} // public void InitScaling() {
	
      
  

    public void StartScaling(float scaleFlaot)
    {
        isScaling_ = true;
    }

    public void StopScaling()
    {
        isScaling_ = false;
    }
    
    
    public void SetBasePosY(){
		
		basePosY = transform.localPosition.y;
		
	}
}
