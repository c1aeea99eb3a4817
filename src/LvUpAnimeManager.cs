/*
 * Plays a level-up dialog. Start blacks out the panda sprite, hides the stars and text and plays
 * the sound, and Update fades the panda to full brightness. Timed Invoke calls then start the
 * panda animation with the stars after 0.4 s and show the text 0.2 s later. DestroyDialog removes
 * the whole dialog object.
 */
using UnityEngine;

public class LvUpAnimeManager : MonoBehaviour {
	
	[SerializeField] private GameObject		wipeCircleGO 						  						= null;
	[SerializeField] private GameObject		pandaSpriteGO						  						= null;
	private UISprite						pandaSprite_							  					= null;
	[SerializeField] private GameObject[]	starArr_															= null;
	[SerializeField] private GameObject		lvUpTxtGO_							  						= null;
	[SerializeField] private AudioClip		lvUpAudioClip_												= null;

	private UISpriteAnimation				pandaSpriteAnime_											= null;
	private bool							isPandaAnime																=false;
	/// <summary>
	/// Brightness applied to all three colour channels during the fade; it starts at 0 to match the
	/// black set in Start.
	/// </summary>
	private float							colorFloat																  = 0;

	void Start () 
	{
		pandaSpriteAnime_				  											  = pandaSpriteGO.GetComponent<UISpriteAnimation>();
		pandaSpriteAnime_.enabled		  											  = false;
		pandaSprite_					  										  	  = pandaSpriteGO.GetComponent<UISprite>();
		pandaSprite_.color				  										      = new Color(0, 0, 0, 255);
		// Invoke looks the method up by name, so renaming Step1 or LvUpTxtStart silently breaks
		// the sequence.
		Invoke("Step1", 0.4f);
		isPandaAnime					  											  = true;
		for(int i = 0, length = starArr_.Length; i < length; i++)
		{
			starArr_[i].SetActive(false);
		}
		lvUpTxtGO_.SetActive(false);
		
		//SE 
		SoundManager.PlayOneShot(lvUpAudioClip_);
	}
	
	// Update is called once per frame
	void Update () {
		if(isPandaAnime)
		{
			// The channels reach full (1) within about 10 frames, which ends the fade.
			colorFloat					  											  += 0.1f;
			pandaSprite_.color				  										   = new Color(colorFloat, colorFloat, colorFloat, 255); 
			if(pandaSprite_.color.r >= 1)
			{
				isPandaAnime				  										   = false; 
			}
		}
	}
	
	private void Step1()
	{
		pandaSpriteAnime_.enabled												  = true;
		for(int i = 0, length = starArr_.Length; i < length; i++)
		{
			starArr_[i].SetActive(true);
		}
		Invoke("LvUpTxtStart", 0.2f);
	}
	
	private void LvUpTxtStart()
	{
		lvUpTxtGO_.SetActive(true);
	}
	
	// Dialogの削除
    public void DestroyDialog() 
	{
        Destroy(gameObject); 
    }
}
