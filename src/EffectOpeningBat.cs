/*
 * Spawns the two opening bat prefabs under targetParentTns_ each time EffectOpening is called;
 * Start does nothing, and each call replaces the array with two new instances.
 */
using UnityEngine;

public class EffectOpeningBat : MonoBehaviour {
	[SerializeField] private Transform 		targetParentTns_;
	// オブジェクトのデータ
	private GameObject[]	openingBat;									// オープニング用の2つの渡すマーク
	// Use this for initialization
	void Start ()
	{
		
	}//end_Start

	public void EffectOpening()
	{
		// The y position is divided by the x scale of targetParentTns_'s parent, so a scale of 2
		// turns -942 into -471.
		float offsetX = targetParentTns_.transform.parent.transform.localScale.x;
		// 初期化
		openingBat = new GameObject[2] {
				Instantiate(PrefabHolder.GetOpeningBat()) as GameObject,
				Instantiate(PrefabHolder.GetOpeningBat()) as GameObject
				
		};
		openingBat [0].transform.parent = targetParentTns_.transform;
		openingBat [1].transform.parent = targetParentTns_.transform;
		
		openingBat [0].transform.localPosition = new Vector3 (160, -942f / offsetX, 0);
		openingBat [1].transform.localPosition = new Vector3 (570 , -942f / offsetX, 0);
		
		openingBat [0].transform.localEulerAngles = new Vector3 (270, 0, 0);
		openingBat [1].transform.localEulerAngles = new Vector3 (270, 0, 0);
		
		openingBat [0].transform.localScale = Vector3.one;
		openingBat [1].transform.localScale = Vector3.one;
		
		openingBat [0].SetActive (true);
		openingBat [1].SetActive (true);
	}
}
