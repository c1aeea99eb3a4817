/*
 * Copies DataManager's HighScore into this object's UILabel on Start and each time the object is
 * enabled.
 */
using UnityEngine;

public class DspHighScore : MonoBehaviour {
	[SerializeField] private GameObject dataManagerGO_;
	private int hiScoreVal_;
	
	// Use this for initialization
	void Start(){
		Init();
	}
	
	void OnEnable() {
		Init();
	}
	
	private void Init(){
		hiScoreVal_ = dataManagerGO_.GetComponent<DataManager>().HighScore;
    	GetComponent<UILabel>().text = hiScoreVal_.ToString();
	}
}
