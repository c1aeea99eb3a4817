// Stand-in for the AppC ad and ranking plug-in: shows nothing; it keeps which views were asked for.
using System.Collections.Generic;
using UnityEngine;

public static class AppC
{
	public enum CutinView
	{
		Top,
		Left,
	}

	/// <summary>
	/// Every view asked for, in order: "WebView", "Cutin:Left", "CutinFinish:Top", "GamersView".
	/// </summary>
	public static readonly List<string> Shown = new List<string>();

	/// <summary>
	/// The view on screen now, or null when all are hidden.
	/// </summary>
	public static string Visible;

	public static void ShowWebView()
	{
		Show("WebView");
	}

	public static void ShowCutinView(CutinView view)
	{
		Show("Cutin:" + view);
	}

	public static void ShowCutinViewFinish_Android(CutinView view)
	{
		Show("CutinFinish:" + view);
	}

	public static void HideAllViews()
	{
		Debug.Log("[AppC] HideAllViews");
		Visible = null;
	}

	static void Show(string view)
	{
		Debug.Log("[AppC] show " + view);
		Shown.Add(view);
		Visible = view;
	}

	public static class Gamers
	{
		public static bool Started;

		public static void Start()
		{
			Debug.Log("[AppC] Gamers.Start");
			Started = true;
		}

		public static void OpenGamersView()
		{
			Show("GamersView");
		}

		public static void SetLeaderBoard(int leaderboardId, int score)
		{
			Debug.Log("[AppC] Gamers.SetLeaderBoard " + leaderboardId + " " + score);
		}
	}

	/// <summary>
	/// Test only: nothing shown, nothing sent.
	/// </summary>
	public static void ResetStandIn()
	{
		Shown.Clear();
		Visible = null;
		Gamers.Started = false;
	}
}
