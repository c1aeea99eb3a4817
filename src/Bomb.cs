using UnityEngine;

/// <summary>
/// ボムのシステムクラス
/// </summary>
public class Bomb : MonoBehaviour {

	/// <summary>
	/// Holds bomb settings only. Nothing in this class reads explosionRadius or explosionPower.
	/// </summary>
	public  Camera mCamera;

	// ボム発射前提条件：
	// タッチ位置（Vector3型）（カメラ位置から最終的にどこに飛んで行くかをマウス（カーソル）位置を装置平面に射影した位置を使用して算出している
	public Transform target_bomb;
	
	// 直撃判定ライン
	public float explosionRadius = 0.8f;
	
	// 爆発力設定
	public float explosionPower = 500f;
}
