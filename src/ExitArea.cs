/*
 * Reacts to objects entering and leaving this trigger area, dispatching by tag. Entering enemies
 * or mates are flagged as in the area and start moving, and entering coins are flagged. Leaving
 * coins, fever end markers and bullets each get their own handling.
 */
using UnityEngine;

/// <summary>
/// Character がこの範囲から何かあったときのスクリプト
/// </summary>
public class ExitArea : MonoBehaviour {
	
	// Character がダメージを受けた時の音
    public AudioClip[] damage_clips;
    public GameObject GetCoin_go;
    public Transform GetCoin_panel;

    void OnTriggerEnter(Collider collider)
    {
        // タグはEnemy
        if (collider.tag == "Enemy" || collider.tag == "Mate")
        {
            collider.GetComponent<Character>().isInArea = true;
            collider.GetComponent<Character>().StartSpeedX();
        }
        else if (collider.tag == "Coin")
        {
			// コインのisInAreaを設定
            collider.GetComponent<StayCoin>().isInArea = true;
        }
    }// end_OnTriggerEnter

    /// <summary>
    /// フィールド外へ出て行ったら
    /// </summary>
    /// <param name='other'>
    /// Other.
    /// </param>
	void OnTriggerExit (Collider other)
	{
		if( other.tag == "Coin")
		{
			Debug.Log("-------- coin --  ExitArea ---- ");
			other.SendMessage("ExitArea");
		}
        else if (other.tag == "FeeverEnd")
        {
            other.GetComponent<FeeverEnd>().SendMessage("FeeverEndFunc");
        }
		// バレットだったら
		else if(other.tag == "bullet")
		{
			Destroy(other.gameObject);	// 削除するだけ
		}

		// This runs after the tag checks whatever the tag, so every leaving object with a
		// Character component gets ExitArea.
		Character characterCmp = other.collider.gameObject.GetComponent<Character>();
		if (characterCmp)
		{
			characterCmp.ExitArea();
		}
	}//end_OnTriggerExit

}
