/*
 * A coin that scrolls with the course distance each frame and ties its sprite depth to its height.
 * CaptureCoin plays a sound, counts the coin, spawns a get-coin animation and a pickup effect in
 * its place, and removes it. ExitArea removes it only once isInArea is set, which DropCoin does
 * when it lands.
 */
using UnityEngine;

public class StayCoin : MonoBehaviour {
	
	public AudioClip capAudioClips = null ;
    private UISprite mSprite;
    public bool isInArea ; 
	
	private float myMoveValX ;
	private float myMoveValY ;
	
	private float targetX = 360.0f;
	
	private float deltaTime_ ;
	private float tmpScaleX ;
	private Transform parentTns;
	private Transform parentParentTns;
	private float oldDistance = 0.0f;
	
	// Use this for initialization
	void Start () {
		if(GameController.isFeever){
			parentTns = this.transform.parent;
			parentParentTns = transform.parent.transform.parent;
			
			Debug.Log("parentTns : " + parentTns);
			Debug.Log("parentParentTns : " + parentParentTns);
		}
			mSprite = transform.FindChild("coinSprite").GetComponent<UISprite>();
			// Lower coins draw in front. At y = -300 the start depth is 310, and Update resets it
			// to 300 - 200 = 100.
			mSprite.depth = (int)(-this.transform.localPosition.y) + 10 ;
			
			tmpScaleX = (targetX - this.transform.localPosition.x) / targetX;
			oldDistance = GameController.distance;
		
	}
	
	// Update is called once per frame
	void Update () {
			transform.localPosition -= new Vector3(0 , oldDistance - GameController.distance , 0);
			mSprite.depth = (int)(-this.transform.localPosition.y) - 200;
			oldDistance = GameController.distance;
	}
	
	public void CaptureCoin(){
		Debug.Log("-------- Coin CaptureCoin ------");
		SoundManager.PlayOneShot(capAudioClips);
		GameController.capCoinCnt ++ ;
		// The shared count stops at 999; later captures still play the sound and spawn the
		// effects.
		if(GameController.capCoinCnt > 999) GameController.capCoinCnt = 999 ;
		
		GameObject getCoin = Instantiate(PrefabHolder.GetCoinGO()) as GameObject ;
        // The get-coin copies this coin's parent, position, scale and sprite depth, so it appears
        // exactly in its place.
        getCoin.transform.parent = this.transform.parent;
    	getCoin.transform.localPosition = this.transform.localPosition;
		getCoin.transform.localScale = this.transform.localScale ;
        UISprite tmpMSprite = getCoin.transform.FindChild("Animation/coinSprite").GetComponent<UISprite>();
        tmpMSprite.depth = mSprite.depth;
		
		GameObject effectPickStart = Instantiate(PrefabHolder.GetEffectPickStart()) as GameObject ;
		effectPickStart.transform.parent = this.transform.parent;
		effectPickStart.transform.localPosition = this.transform.localPosition;
		
		Destroy(gameObject, 0.01f);
	}
	
	public void ExitArea(){
		Debug.Log ("-------- coin --  ExitArea ---- ");
		if(isInArea)
			Destroy (gameObject, 0.01f);
	}
}
