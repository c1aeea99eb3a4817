using UnityEngine;

public class ForWebJump : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Public button handler. It logs, then opens the fixed page with Application.OpenURL.
	/// </summary>
	public void ForWebJumpFunc(){
		Debug.Log("----------------ForWebJumpFunc----------------------");
		Application.OpenURL("http://www.studio.example/index.html");
	}
}
