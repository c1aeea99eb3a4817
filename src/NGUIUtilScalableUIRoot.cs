/*
 * Keeps the UIRoot's manual height scaled to the screen aspect every frame, edit mode included, so
 * the virtual width stays at manualWidth.
 */
using UnityEngine;

[ExecuteInEditMode]
public class NGUIUtilScalableUIRoot : MonoBehaviour
{
	public int manualWidth	= 1280; 
	public int manualHeight	= 720; 
	
	private UIRoot uiRoot_;
	
	void Awake()
	{
		uiRoot_		  = GetComponent<UIRoot>(); 
	}
	
	void Update ()
	{
		int height					  = manualHeight;
		// A 1080x1920 screen gives ratio 3.16 and height 2275, which at that aspect is 1280 units
		// wide.
		float ratio					  = (float)(Screen.height * manualWidth) / (float)(Screen.width * manualHeight);
		height						  = (int)(height * ratio);

		if(uiRoot_.automatic)
		{
			uiRoot_.automatic		  = false; 
		}
		if(uiRoot_.manualHeight	!= height)
		{
			uiRoot_.manualHeight	= height; 
		}
		if(uiRoot_.minimumHeight > 0)
		{
			uiRoot_.minimumHeight	= height; 
		}
		if(uiRoot_.maximumHeight < int.MaxValue)
		{
			uiRoot_.maximumHeight	= int.MaxValue; 
		}
	}
}
