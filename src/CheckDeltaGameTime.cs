using UnityEngine;

//BGM,SE再生のずれ処理クラス
public class CheckDeltaGameTime : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
