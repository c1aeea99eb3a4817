/*
 * Keeps the ad-removal buttons matched to DataManager.isAdOff. Update redraws only when the flag
 * differs from the value cached by the last CheckBtnAD.
 */
using UnityEngine;

public class BtnADManager : MonoBehaviour {
	
	[SerializeField] private GameObject btnPurchaseAD_;
	[SerializeField] private GameObject btnOffPurchaseAD_;
	
	[SerializeField] private GameObject btnRestoreAD_;
	
	private bool isOldBtnADCheck;
	
	
	// Use this for initialization
	void Start () {
		CheckBtnAD();
	}
	
	// Update is called once per frame
	void Update () {
		if(isOldBtnADCheck != DataManager.isAdOff){
			CheckBtnAD();
		}
	}
	
	private void CheckBtnAD(){
		if(DataManager.isAdOff){
			btnPurchaseAD_.SetActive(false);
			btnOffPurchaseAD_.SetActive(true);
			// The restore button is only hidden here; the other branch leaves it as it was.
			btnRestoreAD_.SetActive(false);
		}else{
			btnPurchaseAD_.SetActive(true);
			btnOffPurchaseAD_.SetActive(false);
		}
		isOldBtnADCheck = DataManager.isAdOff;
	}
	
}
