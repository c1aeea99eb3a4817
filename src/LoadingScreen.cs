/*
 * Turns the loading sprite about its z axis by -100 degrees per second of frame time.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour
{
	[SerializeField] UISprite loadingImg;
	float deltaTime_;

	void Start()
	{
	}

	void Update()
	{
		loadingImg.transform.localEulerAngles += new Vector3( 0, 0, -Time.deltaTime * 100 );
	}
}
