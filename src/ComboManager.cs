/*
 * Counts kills in a row on the GameController attached to the same object and feeds the fever
 * meter and points. Fever starts once the points reach GameController.GetFeeverMaxPt(). Each kill
 * also spawns a tilted combo effect under the top-left UI panel. ResetCombo zeroes the count.
 * Start must run before AddComboNum, because it caches the controller and the meter.
 */
using UnityEngine;

public class ComboManager : MonoBehaviour
{
	
	private int comboNum_;

	private Transform comboParent_;

	private GameController gameControllerComp_;

	private UIFeevermater meterCombo;

	void Start ()
	{
		gameControllerComp_ = GetComponent<GameController>();
		meterCombo = FindObjectOfType(typeof(UIFeevermater)) as UIFeevermater;
	}
	
	public void AddComboNum ()
	{
		gameControllerComp_.ComboVal ++;
		
		//一定数敵を倒すとフィーバー開始
		meterCombo.UpdateMater();
		GameController.feeverPt ++;
		// Fever can start on any later kill as well, since feeverPt is not reset here.
		if (GameController.feeverPt >= GameController.GetFeeverMaxPt()) {
			gameControllerComp_.StartFeever();
		}
		
		// Found on first use, once GameController.Start has renamed GameScene to GameSceneClone.
		if (comboParent_ == null) {
			comboParent_ = GameObject.Find ("GameRoot/UI Root/Camera/GameSceneClone/Anchor_TopLeft/PanelUI").transform;
		}
		GameObject _go = Instantiate (PrefabHolder.GetEffectCombo ()) as GameObject;
		
		_go.transform.parent = comboParent_;
		
		_go.transform.localPosition = new Vector3 (90, -80, -10f);
		_go.transform.localScale = new Vector3 (1, 1, 1);
		
		// Random tilt between -10 and 10 degrees around Z.
		_go.transform.localEulerAngles = new Vector3 (0, 0, Random.Range (-10f, 10f));
		
		
	}
	
	public void ResetCombo ()
	{
		gameControllerComp_.ComboVal = 0;
	}


}
