using UnityEngine;

public class ZombieWave : MonoBehaviour
{
	void Start()
	{
		// Places the wave at z = -100 under its parent.
		transform.localPosition	  = new Vector3(0, 0, -100); 
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public void DestoryGO()
	{
		Destroy (this.gameObject);
	}
}
