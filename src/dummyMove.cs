using UnityEngine;

public class dummyMove : MonoBehaviour {
	
	float tmpForceX = 20.0f;
	
	// Use this for initialization
	void Start () {
		// Starts with a push to the right; velocity then reverses whenever x leaves 0 to 720.
		rigidbody.AddForce(20.0f ,0 ,0) ;
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(transform.localPosition.x < 0){
			tmpForceX *= -1 ;
			// Puts the object back just inside the bound so the flip happens once per crossing.
			transform.localPosition = new Vector3(1, transform.localPosition.y,0);
		}
		else if(transform.localPosition.x > 720){
			tmpForceX *= -1 ;
			transform.localPosition = new Vector3(719,transform.localPosition.y ,0);
			
		}
	}
	
	void FixedUpdate () {
			rigidbody.AddForce(tmpForceX , 0 ,0) ;
			
	}
}
