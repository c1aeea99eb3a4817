/*
 * Handles a player bullet's trigger contacts. It does nothing after game over or against the
 * player, destroys enemy weapons it touches, and calls Shot(10) on an enemy's Character.
 */
using UnityEngine;

public class PlayerBullet : MonoBehaviour {
	
	
	
	public PlayerBullet(){
		
	}
	
	
	/// <summary>
	/// trigger
	/// </summary>
	/// <param name='collider'>
	/// Collider.
	/// </param>
	void OnTriggerEnter(Collider collider)
	{
		
		if (GameData.currentStatus == GameData.gameStatus.GAME_OVER) {
			return;
		}	
		
		if (collider.tag == "Player") {
			return;
		}

		if (collider.tag == "EnemyWeapon") {
			//弾ごと弾く処理 EnemyWeaponの削除
			Destroy(collider.gameObject);
			return;
		}
		
		if (collider.tag == "Enemy") {
			//enemykilled処理
			Character enemy = collider.GetComponent<Character>();
			enemy.Shot (10);
			return;
		}
	}
}
