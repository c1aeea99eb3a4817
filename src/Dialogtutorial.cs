/*
 * Records whether one tutorial dialog stays enabled. Start caches the DataManager (real or dummy),
 * and, when a GameController exists, adds a button message on the OK button that calls TutorialDsp
 * on it. SaveTutorialState stores the checkbox state under myTutorialNum_ and relies on Start
 * having run first.
 */
using UnityEngine;

/// <summary>
/// tutorialのStart時設定
/// </summary>
public class Dialogtutorial : MonoBehaviour
{
	[SerializeField] private int	myTutorialNum_;									// 自分のチュートリアルの識別番号(保存していく時に使う)
	
	private DataManager				dataManagerComp_;								// DataManagerのコンポーネント
	private int						isOnInt_;
	[SerializeField] private UICheckbox checkBoxUI_;								// このチュートリアルの設定アイコン
	[SerializeField] private GameObject btnOKSprite_;								// OKボタン

	// Use this for initialization
	void Start ()
	{
		GameObject tmpDataManagerGameObject = GameObject.Find ("DataManager");		// データマネージャー
		// 見つからなかったらダミーを使う
		if(tmpDataManagerGameObject == null)
		{
			tmpDataManagerGameObject = GameObject.Find ("dummyDataManager");	// 見つからなかったらダミーを使う
		}
		dataManagerComp_ = tmpDataManagerGameObject.GetComponent<DataManager>();

		// The checkbox counts as on only when its check sprite's alpha is exactly 1; any other
		// alpha is stored as 0.
		if(checkBoxUI_.checkSprite.color.a == 1)
		{
			isOnInt_ = 1;
		}
		else
		{
			isOnInt_ = 0;
		}

		GameObject tmpGameControllerGameObject = GameObject.Find ("GameController");		// ゲームコントローラー
		if(tmpGameControllerGameObject != null)
		{
			UIButtonMessage tmpUIButtonMessageComp = btnOKSprite_.AddComponent<UIButtonMessage> ();	// チュートリアルダイアログ表示状態変更
			tmpUIButtonMessageComp.target = tmpGameControllerGameObject;
			tmpUIButtonMessageComp.functionName = "TutorialDsp";
		}
	}
	
	/// <summary>
	/// チュートリアルの表示状態保存
	/// </summary>
	public void SaveTutorialState()
	{
		if(checkBoxUI_.checkSprite.color.a == 1)
		{
			isOnInt_ = 1;	// 表示ON
		}
		else
		{
			isOnInt_ = 0;	// 表示OFF
		}

		Debug.Log("Dialogtutorial isOnInt_ : " + isOnInt_);
		dataManagerComp_.SaveTutorialState(myTutorialNum_,isOnInt_);
	}
}
