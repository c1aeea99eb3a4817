using UnityEngine;

public class dummyMove : MonoBehaviour {
	
	float tmpForceX = 20.0f;
	
	// Use this for initialization
	void Start () {
		// Starts with a push to the right; past 0 or 720 the force turns back inward.
		rigidbody.AddForce(20.0f ,0 ,0) ;
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(transform.localPosition.x < 0){
			tmpForceX = Mathf.Abs(tmpForceX) ;
			// Puts the object back just inside the bound; the force points inward until it is back.
			transform.localPosition = new Vector3(1, transform.localPosition.y,0);
		}
		else if(transform.localPosition.x > 720){
			tmpForceX = -Mathf.Abs(tmpForceX) ;
			transform.localPosition = new Vector3(719,transform.localPosition.y ,0);
			
		}
	}
	
	void FixedUpdate () {
			rigidbody.AddForce(tmpForceX , 0 ,0) ;
			
	}
}
