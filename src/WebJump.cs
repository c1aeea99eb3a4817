/*
 * Opens the inspector-set URL_ through Application.OpenURL on WebJumpFunc.
 */
using UnityEngine;

public class WebJump : MonoBehaviour {

	[SerializeField]
	private string url_;


	public void WebJumpFunc() {

		Application.OpenURL (url_);
		
	}
}
