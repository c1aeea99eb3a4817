/*
 * Button handler whose ShowRanking opens the gamers view through AppC.Gamers.
 */
using UnityEngine;

public class BtnRanking : MonoBehaviour
{

	void Start ()
	{
	
	}
	
	void Update ()
	{
	}

	public void ShowRanking ()
	{
		AppC.Gamers.OpenGamersView(); 
	}



}
