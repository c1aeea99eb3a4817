using UnityEngine;

/// <summary>
/// Attaching this script to any object will make it adjust the viewport of the specified camera
/// to always match the location of the target panel. This is great as it allows you to attach widgets
/// to this object, and they will appear on top of 3D objects.
/// </summary>

[AddComponentMenu("NGUI/UI/Viewport Camera")]
[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
public class UIViewport : MonoBehaviour
{
	
	public Camera sourceCamera;
	public Transform topLeft, bottomRight;
	public float fullSize = 1.0f;
	
	Camera mCam;
	
	void Start ()
	{
		mCam = camera;
		if (sourceCamera == null) {
			sourceCamera = Camera.main;
		}
	}
	
	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null) {
			Vector3 tl = sourceCamera.WorldToScreenPoint (topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint (bottomRight.position);
			
			// Viewport rects are normalized from the bottom-left, so y comes from bottomRight.
			// Example: tl=(100,500), br=(300,200) on a 400x600 screen gives (0.25, 0.33, 0.5,
			// 0.5).
			Rect rect = new Rect (tl.x / Screen.width, br.y / Screen.height, (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);
			// At full screen height (rect.height 1) the size equals fullSize.
			float size = fullSize * rect.height;
			
			// Writes only on change, so steady frames leave the camera untouched.
			if (rect != mCam.rect) {
				mCam.rect = rect;
			}
			if (mCam.orthographicSize != size) {
				mCam.orthographicSize = size;
			}
		}
	}
}
