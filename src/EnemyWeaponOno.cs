/*
 * Spinning weapon thrown by EnemyOno. On Start it removes its Sphere child and mirrors the weapon
 * sprite. Each frame, unless the game is over, it turns the whole object by 3 × attackSpeed_
 * degrees and the sprite by 20. It destroys itself when its angle lands within one step below 180.
 * For example, speed 2 gives a 6-degree step, ending between 174 and 180.
 */
using UnityEngine;

public class EnemyWeaponOno : MonoBehaviour
{

	[SerializeField]
	private float attackSpeed_;



	private GameObject weaponGO_;
	private Transform weaponSpriteGO_;
	private float weaponRotSpdZ_;
	private float deltaWeaponRotSpdZ_;




	void Start ()
	{
		weaponGO_ = this.gameObject;
		weaponSpriteGO_ = weaponGO_.transform.FindChild ("weapon");

		weaponRotSpdZ_ = 3.0f * attackSpeed_;
		deltaWeaponRotSpdZ_ = 0;

		Destroy(this.transform.FindChild ("Sphere").gameObject);

		if (weaponSpriteGO_ != null) {
			weaponSpriteGO_.transform.localScale = new Vector3(weaponSpriteGO_.transform.localScale.x * -1, weaponSpriteGO_.transform.localScale.y, 1);
		}

	}

	void Update ()
	{
		if (this.transform.localEulerAngles.z > 180-weaponRotSpdZ_) {
			if (this.transform.localEulerAngles.z < 180) {
				Destroy (this.gameObject);
			}
		
		}

		if( GameData.currentStatus == GameData.gameStatus.GAME_OVER ){
			return;
		}

		weaponGO_.transform.localEulerAngles = new Vector3 (0, 0, (weaponGO_.transform.localEulerAngles.z + weaponRotSpdZ_) % 360);


		if (weaponSpriteGO_ != null) {
			weaponSpriteGO_.localEulerAngles = new Vector3 (0, 0, (weaponSpriteGO_.localEulerAngles.z + 20) % 360);
		}

	}
}
