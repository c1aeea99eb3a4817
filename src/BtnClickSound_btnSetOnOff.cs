/*
 * Plays the on/off setting button's click sound on every OnClick this object gets.
 */
using UnityEngine;

public class BtnClickSound_btnSetOnOff : MonoBehaviour
{
    void OnClick()
    {
        SoundManager.PlayOneShotClickSE_btnSetOnOff();
    }
}
