/*
 * Shows a page from url_ in a WebViewObject band sized to the screen, which can be hidden or
 * destroyed on request and is destroyed at quit.
 */
using UnityEngine;

public class WebViewManager : MonoBehaviour {
	
	private WebViewObject webViewObj_;

	[SerializeField]
	private string url_;

	void Start () {	}

	public void Init() {
		
		//ネットワーク接続してなかったらそこで処理を終了
		if(Application.internetReachability == NetworkReachability.NotReachable){
			return;
		}

		webViewObj_ = gameObject.AddComponent<WebViewObject>();
		webViewObj_.Init(null);

		webViewObj_.LoadURL(url_);


		//サイズを計算する　横幅480基準
		float magniScale = Screen.width / 480f; //倍率

		// With a 480-pixel reference width, a 960×1600 screen gives a scale of 2 and a margin of
		// 1600 − 225 = 1375, leaving a 225-pixel band.
		int heightMargin = (int)(Screen.height - (112.5 * magniScale));//余白サイズとして

		webViewObj_.SetMargins(0, heightMargin, 0, 0);
		
		webViewObj_.SetVisibility(true);



	}

	public void DisableWebView(){
		
		if(webViewObj_ != null){
			webViewObj_.SetVisibility(false);
		}
	}

	void OnApplicationQuit () {
		DestroyWebView();
	}
	
	public void DestroyWebView() {
		// A no-op when Init returned early offline, since no WebViewObject was added.
		if (webViewObj_ == null) { return; }

		webViewObj_.SetVisibility(false);
		webViewObj_.CancelInvoke();
		Destroy(webViewObj_);	
	}
	
}
