/*
 * Shows the speed-up banner when Time.timeScale is above 1 and the next-wave banner otherwise,
 * then triggers EffectOpening 0.75 seconds later.
 */
using UnityEngine;

public class StageTitle : MonoBehaviour {
	
	[SerializeField]
	private UISprite mySprite_;
	
	// Use this for initialization
	void Start () {
		
		
		
		if(Time.timeScale > 1.0f){

			mySprite_.spriteName = "bgSpeedUp";

		}else{

			mySprite_.spriteName = "bgNextWavel";

		}
		
		
		
		Invoke("StartEffectBat",0.75f);
		
	}
	
	
	void StartEffectBat(){
		
		GameObject.Find("GameController").GetComponent<EffectOpeningBat>().EffectOpening();
		
	}
	
	
	
}
