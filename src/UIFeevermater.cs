using UnityEngine;

/// <summary>
/// Drives a gauge bar: Start records the bar's full width and empties it, UpdateMater sets the
/// width from the combo, and Update drains it by 0.1 per frame.
/// </summary>
public class UIFeevermater : MonoBehaviour {
	
	[ SerializeField ] private Transform	materBG;
	[ SerializeField ] private Transform	materBar;
	private float							baseScaleX; 
	private GameController 					gameControllerComp_;
	
	// Use this for initialization
	void Start ()
	{
		baseScaleX									  = materBar.localScale.x; 
		GameObject gameCotroller					  = GameObject.Find("GameController");
		gameControllerComp_							  = gameCotroller.GetComponent<GameController>();
		materBar.localScale							  = new Vector3(0, materBar.localScale.y, 1);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(materBar.localScale.x > 0)
			materBar.localScale						  = new Vector3(materBar.localScale.x - 0.1f, materBar.localScale.y, materBar.localScale.z);
	}
	
	public void UpdateMater()
	{
		// Width is ComboVal over the max times the full width, capped below; combo 15 of 30 with
		// width 200 gives 100.
		materBar.localScale							  = new Vector3((float)gameControllerComp_.ComboVal / (float)GameController.GetFeeverMaxPt() * baseScaleX, materBar.localScale.y, materBar.localScale.z);
		
		if(materBar.localScale.x > baseScaleX)
			materBar.localScale						  = new Vector3(baseScaleX, materBar.localScale.y, materBar.localScale.z);
	}
}
