/*
 * Fetches the BGM and SE button components and runs their Init from both Awake and Start, so each
 * re-reads its setting and resets its sprite.
 */
using UnityEngine;

public class SettingManager : MonoBehaviour {
	
	[SerializeField] GameObject btnBGM_;
	BtnSettingBGM btnBGMComp_;
	
	[SerializeField] GameObject btnSE_;
	BtnSettingSE btnSEComp_;
	
	
	void Start(){ Init();}
	
	void Awake(){Init();}
	
	private void Init(){
		btnBGMComp_ = btnBGM_.GetComponent<BtnSettingBGM>();
		btnBGMComp_.Init();
		
		btnSEComp_ = btnSE_.GetComponent<BtnSettingSE>();
		btnSEComp_.Init();
	}
	
}
