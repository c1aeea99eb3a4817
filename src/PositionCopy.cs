using UnityEngine;

public class PositionCopy : MonoBehaviour {

	public Transform targetTns ;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
				if( targetTns == null ) return ;
		// Follows the target in x and y and keeps z at -2 to draw in front of it.
		gameObject.transform.localPosition = new Vector3 (targetTns.localPosition.x , targetTns.localPosition.y, -2.0f) ;
	}
}
