using UnityEngine;

/// <summary>
/// Cycles a UISprite through imageSprites at framerate frames per second.
/// </summary>
public class SpriteAnimation : MonoBehaviour
{

	private	 int				imageMax; 						// loop max image
	public	 int				imageCount;						// now image count
	public string[]				imageSprites; 					// image String
	
	private float				frame;			  				// frame
	
	private float				frameCount;						// counter var frame
	
	//sprite name to sprite object name
	private UISprite			mSprite;
	private	int					framerate = 5; 			  	 	// animationのFrame
	
	private bool				isLoop;				

	// Use this for initialization
	void Awake ()
	{
		isLoop			    = true; 
		mSprite			    = gameObject.GetComponent<UISprite>();
		// frame is still 0 here, so the first Update advances the image right away.
		frameCount			= frame;

		SetFramerate( framerate ); 
	}
	
	// set animation image sprites
	public void SetScene( string[] sprites ) {
		
		// The array is only referenced, so later changes to the caller's array change the
		// animation.
		if ( imageSprites != sprites ) {
			imageSprites	= sprites;
		}
		
		imageMax			= imageSprites.Length;
		imageCount			= 0;
		
		// With an empty array nothing is shown, and UpDateImage does nothing as well.
		if ( imageMax == 0) return;		//エラーチェック: 2014/10/28いらない説
		
		string tmp			= imageSprites[imageCount];
		if( tmp != null) 
			ChangeImage( imageSprites[imageCount] );
		
		
	}
	
	// set animation image sprites
	public void SetScene( string[] sprites , bool _isLoop) {
		SetScene( sprites );
		isLoop	 = _isLoop;
	}
	
	// set Framerate
	public void SetFramerate( int _framerate) {
		framerate		 	= _framerate;
		frame				= 1f / framerate;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if( GameData.currentStatus == GameData.gameStatus.GAME_OVER )
		{
			return;
		}
		// ゲームポーズ処理
		if( GameController.isPause)
		{
			return;
		}
		
		// frame update
		frameCount		-=	Time.smoothDeltaTime;
		if ( frameCount  <= 0 ) {
			frameCount	+=	frame;
			UpDateImage();
		}
	}
	
	private void UpDateImage() {
		// A single image does not animate.
		if ( imageMax <= 1) return;
		
		ChangeImage( imageSprites[imageCount] );
		imageCount++;
		if ( isLoop ) {
			imageCount %= imageMax;
		} else {
			// Without looping the count is held at the last index, so the last image repeats.
			if ( imageCount > imageMax - 1) imageCount = imageMax - 1;
		}
	}
	
	private void ChangeImage( string _spriteName) {
		mSprite.spriteName = _spriteName;
		// MakePixelPerfect resizes the sprite to each image's size.
		mSprite.MakePixelPerfect();
	}
}
