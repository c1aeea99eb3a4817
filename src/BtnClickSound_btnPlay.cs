/*
 * Plays the play button's click sound each time this object gets OnClick.
 */
using UnityEngine;

public class BtnClickSound_btnPlay : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    void OnClick()
    {
        SoundManager.PlayOneShotClickSE_btnPlay();
    }
}
