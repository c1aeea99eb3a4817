/*
 * Scales the parent uniformly by how much taller the screen is than an 800:480 ratio. A screen
 * 1280 high and 720 wide gives 1.778 / 1.667, about 1.067.
 */
using UnityEngine;

public class ImgScaling : MonoBehaviour {
	
	void Start () {
		//画面の幅、高さの拡大率から、背景画像の拡大率を算出し代入する。
		float baseLeatio = (800f / 480f); //縦：横の比率
		float screenRatio = (float)Screen.height / (float)Screen.width;
		float flgScreenRatio = screenRatio / baseLeatio;
		
		Transform test = transform.parent;
		test.localScale = new Vector3(test.localScale.x * flgScreenRatio, test.localScale.y * flgScreenRatio, test.localScale.z * flgScreenRatio );
	}
}
