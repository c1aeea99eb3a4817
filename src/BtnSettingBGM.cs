/*
 * Background-music toggle button. Init sets the sprite from DataManager's stored setting. A click
 * flips both the sprite and the stored setting.
 */
using UnityEngine;

public class BtnSettingBGM : MonoBehaviour {
	
	[SerializeField] UISprite mySprite_;
	
	public GameObject dataManagerGO;
	DataManager dataManager_;
	
	void Start() {
		Init();
	}
	
	void Awake() {
		Init();
	}
	
	public void Init(){
		dataManager_ = dataManagerGO.GetComponent<DataManager>();
		SetSpriteImg();
	}
	
	void OnClick() {
		
		// The current state is read from the sprite name, so any name containing ON counts as on.
		// Each sprite has its own scale, which must stay paired with it here and in SetSpriteImg.
		if(mySprite_.spriteName.IndexOf("ON") != -1){
			mySprite_.spriteName = "iconSoundOFF";
			mySprite_.transform.localScale = new Vector3(134, 106, 1);
			dataManager_.SetIsBGM(false);
			
		}else{
			mySprite_.spriteName = "iconSoundON";
			mySprite_.transform.localScale = new Vector3(96, 114, 1);
			dataManager_.SetIsBGM(true);
		}
	}
	
	private void SetSpriteImg(){
		if(dataManager_.GetIsBGM() == true){
			// スプライト切り替え
			mySprite_.spriteName = "iconSoundON"; // UIAtlas のスプライト名（画像ファイル名）で指定
			mySprite_.transform.localScale = new Vector3(96, 114, 1);
		}else{
			// スプライト切り替え
			mySprite_.spriteName = "iconSoundOFF"; // UIAtlas のスプライト名（画像ファイル名）で指定
			mySprite_.transform.localScale = new Vector3(134, 106, 1);
		}
	}
}
