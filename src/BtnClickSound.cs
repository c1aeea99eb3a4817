using UnityEngine;

public class BtnClickSound : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    /// <summary>
    /// Called by NGUI's OnClick message to play the shared click sound.
    /// </summary>
    void OnClick()
    {
        SoundManager.PlayOneShotClickSE();
    }
}
