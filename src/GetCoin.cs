/*
 * Plays its coin clips through SoundManager when spawned. It then removes itself a hundredth of a
 * second after Finish or ExitArea is called.
 */
using UnityEngine;

public class GetCoin : MonoBehaviour {
	
	[SerializeField]public AudioClip[] coin_clips = null;
    // Use this for initialization
	void Start () {
		SoundManager.PlayOneShot(coin_clips);
	}

	private void Finish(){
		Destroy (gameObject, 0.01f);
	}

	public void ExitArea(){
		Debug.Log ("-------- coin --  ExitArea ---- ");
		Destroy (gameObject, 0.01f);
	}
}
