using UnityEngine;

public class PlayerBulletExitArea : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	void OnTriggerEnter (Collider other){
		
		// Only objects tagged "bullet" are removed when they leave the area; everything else
		// passes through.
		if (other.tag == "bullet") {
			Destroy(other.gameObject);
		}
		
	}
}
