/*
 * Shows the stored high score in a label, taking DataManager from a "DataManager" object or else
 * from "dummyDataManager".
 */
using UnityEngine;

public class DialogHiScore : MonoBehaviour
{
	[SerializeField]
	private UILabel hiScoreLabel_;

	void Start ()
	{
		GameObject _dataManager;
		_dataManager = GameObject.Find ("DataManager");
		if (_dataManager == null) {
			_dataManager = GameObject.Find ("dummyDataManager");
		}

		hiScoreLabel_.text = _dataManager.GetComponent<DataManager>().HighScore.ToString();
	}
}
