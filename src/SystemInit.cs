/*
 * Sets the frame rate, screen sleep and portrait orientation on Awake and finds a sound manager on
 * Start. Each second it refreshes a debug label with the frame count and game state, which OnGUI
 * draws.
 */
using UnityEngine;

public class SystemInit : MonoBehaviour
{
	void Awake()
	{
		Application.targetFrameRate = 60; 
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Screen.orientation = ScreenOrientation.Portrait;
	}
	
	private	int		count	= 0;
	private	float	t		= 0.0f;
	private string	info	= string.Empty;
	
	private SoundManager	soundManager_; 

	// Use this for initialization
	void Start ()
	{
		//ツール上実行用
		GameObject soundManager		  = GameObject.Find("SoundManager");
		if(soundManager == null)
		{
			soundManager			  = GameObject.Find("dummySoundManager");
		}
		// One of the two objects must exist, or GetComponent is called on null.
		soundManager_				  = soundManager.GetComponent<SoundManager>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		t += Time.deltaTime;
		count++;
		if (t >= 1.0f)
		{
			info = count + "fps , lf : "+ DataManager.lifeVal + 
				" st : " + GameData.currentStatus + 
				" tSc : " + ( Time.timeScale * 100 ) /100.0f + 
				"isAdOff : " + DataManager.isAdOff;
			t = 0.0f;
			count = 0;
		}
	}
	
	void OnGUI()
	{
		GUILayout.Label( info );
    }
}
