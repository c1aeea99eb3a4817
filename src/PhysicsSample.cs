using UnityEngine;

/// <summary>
/// All message handlers are empty, so attaching this has no effect on physics.
/// </summary>
public class PhysicsSample : MonoBehaviour {

	/// <summary>
	/// トリガー判定
	/// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerEnter( Collider other ){
	}

	/// <summary>
	/// トリガー判定解除
	/// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerExit( Collider other ){
	}

	/// <summary>
	/// トリガー判定中
	/// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerStay( Collider other ){
	}

	/// <summary>
	/// コリジョン判定
	/// </summary>
	/// <param name="collision">Collision.</param>
	void OnCollisionEnter( Collision collision ){
	}

	/// <summary>
	/// コリジョン判定解除
	/// </summary>
	/// <param name="collisionInfo">Collision info.</param>
	void OnCollisionExit( Collision collisionInfo ) {
	}

	/// <summary>
	/// コリジョン判定中
	/// </summary>
	/// <param name="collisionInfo">Collision info.</param>
	void OnCollisionStay( Collision collisionInfo ){
	}
	
	void OnControllerColliderHit(ControllerColliderHit hit){
	}

	/// <summary>
	/// パーティクル用判定
	/// </summary>
	/// <param name="other">Other.</param>
	void OnParticleCollision(GameObject other) {
	}
}
