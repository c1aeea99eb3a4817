/*
 * Places this object 8 units to the right of the target label's right edge at start: label x 100,
 * scale 20 and relativeSize 3 give x 168.
 */
using UnityEngine;

/// <summary>
/// リザルト画面用のスクリプト
/// </summary>
public class ResultTxtTai : MonoBehaviour
{
	[SerializeField] private UILabel				targetNumSprite_;
	// Use this for initialization
	void Start ()
	{
		Debug.Log("-- targetNumSprite_.relativeSize.x : " + targetNumSprite_.relativeSize.x);
		transform.localPosition = new Vector3(targetNumSprite_.transform.localPosition.x + targetNumSprite_.transform.localScale.x * targetNumSprite_.relativeSize.x + 8
		                                      ,transform.localPosition.y,transform.localPosition.z);
	}
}
