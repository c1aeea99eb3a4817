/*
 * Sets the game status to TITLE when started and destroys its own object when Click is called.
 */
using UnityEngine;


/** ---------------- GameTitle ------------------
 **/

public class GameTitle : MonoBehaviour {
	// Use this for initialization
	private void Start () {
		GameData.currentStatus = GameData.gameStatus.TITLE;
		
	}
	
	private void Click(){
		Object.Destroy( this.gameObject );
	}
}
