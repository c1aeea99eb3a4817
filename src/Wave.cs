/*
 * Sets up one wave of child characters. Start scales their speeds, destroys inactive children and
 * reads the wave-time mode. Update destroys the wave once it has no children.
 */
using UnityEngine;

//ひとつのWave関連のセット管理クラス
public class Wave : MonoBehaviour {

	Character[] characters;
	float speedCorrection; //スピードの修正値
	
	//コールバック
	public GameObject 		callback_tartget;
	public string 			callback_method; 
	private bool			isWaveTimeMode;
	// Use this for initialization
	void Start () {
		characters 				= gameObject.GetComponentsInChildren<Character>();
		
		foreach( Character c in characters) {
			// SetSpeed must run before Start: left at 0 the factor is 0 and every active character
			// stops; values above 2 are capped at 2.
			c.speedX 			*= Mathf.Min(2f, speedCorrection);
			c.speedY 			*= Mathf.Min(2f, speedCorrection);
		}
		
		var Waves = new System.Collections.Generic.List<GameObject>();
    	for (int i = 0; i < transform.childCount; i++) {
			if(transform.GetChild(i).gameObject.activeSelf == false) {
				Waves.Add(transform.GetChild(i).gameObject);
			}
		}
		
		for ( int i = 0; i < Waves.Count; i++ ) {
			Destroy(Waves[i]);
		}
		
		isWaveTimeMode 		= GameObject.Find("GameController").GetComponent<GameController>().GetIsWaveTimeMode();
	}
	
	public void SetSpeed(float num)
	{
		speedCorrection = num;
	}
	
	// Update is called once per frame
	void Update () {
		
		//もし、子供がいなくなったら、終わり
		if( transform.childCount == 0 ) {
			Destroy( gameObject );
		}
		
	}
	
	/// <summary>
	/// Only stores the target and method name.
	/// </summary>
	public void SetCallBack( GameObject _callback_tartget, string _callback_method ) {
		callback_tartget	= _callback_tartget ;
		callback_method 	= _callback_method ;
		
	}
	
}
