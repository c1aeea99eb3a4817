// Stand-in for the ART (ad tracking) plug-in: sends nothing; it keeps the LTV points it was given.
using System.Collections.Generic;
using UnityEngine;

public class ARTPlugin : MonoBehaviour
{
	/// <summary>
	/// Every sendLtv call, in order, from any instance.
	/// </summary>
	public static readonly List<(int ltvId, int price)> SentLtvs = new List<(int ltvId, int price)>();

	public bool Initialized;

	public void Init()
	{
		Debug.Log("[ART] Init");
		Initialized = true;
	}

	public void sendLtv(int ltvId, int price)
	{
		Debug.Log("[ART] sendLtv " + ltvId + " " + price);
		SentLtvs.Add((ltvId, price));
	}

	/// <summary>
	/// Test only: forgets what was sent.
	/// </summary>
	public static void ResetStandIn()
	{
		SentLtvs.Clear();
	}
}
