using UnityEngine;

public class BtnAppCWall : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Public, so a UI button message can call it. It logs, then opens the AppC web view.
	/// </summary>
	public void AppCWallView(){
		Debug.Log("----------- AppCWallView -------------");
		AppC.ShowWebView();

	}
}
