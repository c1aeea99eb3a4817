using UnityEngine;

/// <summary>
/// Start is empty, so attaching this component changes nothing at runtime.
/// </summary>
public class WebViewStart : MonoBehaviour {
	
	private GameObject sceneManager_;
	
	// Use this for initialization
	void Start () {
	}
}
