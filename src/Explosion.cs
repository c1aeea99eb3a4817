/*
 * Explosion effect. It hands its clips to SoundManager.PlayOneShot as soon as it is created, and
 * destroys itself when Finish is called. On trigger contact it hits Enemy-tagged colliders.
 */
using UnityEngine;

/// <summary>
/// ボムの爆発関連クラス
/// </summary>
public class Explosion : MonoBehaviour {
	
	/// <summary> 効果音 </summary>
	public AudioClip[] clips;
	
	void Awake(){
		// 爆発
		//--------------------------------------------------
		// SE 再生
		//--------------------------------------------------
		SoundManager.PlayOneShot(clips);
	}

	//--------------------------------------------------
	// アニメーション終了時
	//--------------------------------------------------
	void Finish(){
		// オブジェクトを削除
		Destroy(gameObject);
	}
	
	//--------------------------------------------------
	// 当たり判定
	//--------------------------------------------------
	void OnTriggerEnter(Collider other){
		Damage(other);
	}
	
	
	void Damage(Collider collider){
		// 敵と衝突
		if(collider.tag != "Enemy"){
			return;
		}
		// 対象の Character 取得
		Character ch = collider.GetComponent<Character>();
		if(ch == null){
			return;
		}
		// 相対ベクトル
		ch.Explosion(100f, Vector3.zero, 1000f);
		// ダメージ処理
		ch.Damage(GameData.weapons.BOMB, 1000000f);

	}
	
}
