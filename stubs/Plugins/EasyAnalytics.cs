// Stand-in for the EasyAnalytics (Google Analytics) plug-in: sends nothing; it keeps the views and logs the events.
using System.Collections.Generic;
using UnityEngine;

public class EasyAnalytics
{
	static EasyAnalytics instance;

	public static EasyAnalytics Instance
	{
		get
		{
			if (instance == null) {
				instance = new EasyAnalytics();
			}
			return instance;
		}
	}

	public string TrackingId;
	public readonly List<string> Views = new List<string>();

	public void trackerWithTrackingId(string trackingId)
	{
		Debug.Log("[EasyAnalytics] trackerWithTrackingId " + trackingId);
		TrackingId = trackingId;
	}

	public void sendView(string screenName)
	{
		Debug.Log("[EasyAnalytics] sendView " + screenName);
		Views.Add(screenName);
	}

	public void sendEventWith(string category, string action, string label, int value)
	{
		Debug.Log("[EasyAnalytics] sendEventWith " + category + " " + action + " " + label + " " + value);
	}

	/// <summary>
	/// Test only: a fresh tracker with nothing recorded.
	/// </summary>
	public static void ResetStandIn()
	{
		instance = null;
	}
}
