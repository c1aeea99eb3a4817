/*
 * Sound-effect toggle button. Init sets the sprite from DataManager's stored setting. A click
 * flips both the sprite and the stored setting.
 */
using UnityEngine;

public class BtnSettingSE : MonoBehaviour {
	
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
		
		// State comes from the sprite name containing ON. Each sprite's scale must stay matched
		// between this method and SetSpriteImg.
		if(mySprite_.spriteName.IndexOf("ON") != -1){
			mySprite_.spriteName = "iconSEOFF";
			mySprite_.transform.localScale = new Vector3(132, 86, 1);
			dataManager_.SetIsSE(false);
		}else{
			mySprite_.spriteName = "iconSEON";
			mySprite_.transform.localScale = new Vector3(118, 94, 1);
			dataManager_.SetIsSE(true);
		}
	}
	
	private void SetSpriteImg(){
		if(dataManager_.GetIsSE() == true){
			// スプライト切り替え
			mySprite_.spriteName = "iconSEON"; // UIAtlas のスプライト名（画像ファイル名）で指定
			mySprite_.transform.localScale = new Vector3(118, 94, 1);
		}else{
			// スプライト切り替え
			mySprite_.spriteName = "iconSEOFF"; // UIAtlas のスプライト名（画像ファイル名）で指定
			mySprite_.transform.localScale = new Vector3(132, 86, 1);
		}
	}
}
