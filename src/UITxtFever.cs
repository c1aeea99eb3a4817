using UnityEngine;

/// <summary>
/// Also writes the shared escape distance that the meter and text manager read.
/// </summary>
public class UITxtFever : MonoBehaviour {
	private UILabel uiLabel;
	// Use this for initialization
	void Start ()
	{
		uiLabel = GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Each rescue counts as two kills, and 60 points make 100. Example: 30 kills and 15
		// rescues give 100.
		GameController.escapeDistanceDsp = Mathf.Floor(((float)GameController.killEnemyCnt + ((float)GameController.rescueCnt * 2.0f)) / 60.0f * 100.0f);
		uiLabel.text = GameController.escapeDistanceDsp.ToString();
	}
}
