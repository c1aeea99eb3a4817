/*
 * Spawns a stay-coin under the characters panel when started. On Finish it places that coin at
 * this object's spot, sets it in area and removes itself. ExitArea removes both the coin and
 * itself.
 */
using UnityEngine;

public class DropCoin : MonoBehaviour {
	
	private GameObject tmpCoinGO;
	
	// Use this for initialization
	void Start () {
		tmpCoinGO = Instantiate(PrefabHolder.StayCoinGO()) as GameObject;
		tmpCoinGO.transform.parent = GameController.PanelCharacters.transform;
	}
	
	private void Finish(){
		// The coin goes to this object's x and y with z 0, and its scale is reset to 1.
		tmpCoinGO.transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y,0);
		tmpCoinGO.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
		StayCoin stayCoin = tmpCoinGO.GetComponent<StayCoin>();
		stayCoin.isInArea = true;
		Destroy(gameObject);
	}
	
	public void ExitArea(){
		Debug.Log ("-------- coin --  ExitArea ---- ");
		Destroy (tmpCoinGO);
		Destroy (gameObject);
	}
}
