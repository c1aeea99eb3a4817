/*
 * Holds scene references for an explosion, a panel and bomb UI.
 */
using UnityEngine;

public class ItemExplosion : MonoBehaviour {
	public GameObject explostion_go; 
	public Transform  target_panel; 
	public UILabel	  bombTxt; 
	public GameObject bombButtonGO; 
	// Use this for initialization
	void Start () {
	
	}
}
