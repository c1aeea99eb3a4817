using UnityEngine;

/// <summary>
/// Counts combos on the GameController and spawns a popup for each.
/// </summary>
public class ComboManager : MonoBehaviour
{
	
	private int comboNum_;

	private Transform comboParent_;

	private GameController gameControllerComp_;

	private UIFeevermater meterCombo;

	void Start ()
	{
		gameControllerComp_ = GetComponent<GameController>();
		comboParent_ =  GameObject.Find ("GameRoot/UI Root/Camera/GameScene/Anchor_TopLeft/PanelUI").transform;
	}
	
	public void AddComboNum ()
	{
		gameControllerComp_.ComboVal ++;
		
		GameObject _go = Instantiate (PrefabHolder.GetEffectCombo ()) as GameObject;
		
		_go.transform.parent = comboParent_;
		
		_go.transform.localPosition = new Vector3 (90, -80, -10f);
		_go.transform.localScale = new Vector3 (1, 1, 1);
		
		// Each popup tilts randomly by up to 10 degrees.
		_go.transform.localEulerAngles = new Vector3 (0, 0, Random.Range (-10f, 10f));
		
		
	}
	
	public void ResetCombo ()
	{
		gameControllerComp_.ComboVal = 0;
	}


}
