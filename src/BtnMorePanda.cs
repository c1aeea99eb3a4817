using UnityEngine;

public class BtnMorePanda : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Public button handler. It hands the fixed link to Application.OpenURL.
	/// </summary>
	public void MorePanda(){
		Debug.Log("-----------btn MorePanda -------------");
		//Web 画面ローンチ用
		Application.OpenURL("http://panda.studio.example/?utm_source=APP011&utm_medium=more&utm_campaign=ZOMBIE");
	}
}
