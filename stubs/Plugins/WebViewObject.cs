// Stand-in for the WebViewObject plug-in: loads nothing; it keeps the URL and visibility.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
	public string Url;
	public bool Visible;

	public void Init(Action<string> cb)
	{
		Debug.Log("[WebView] Init");
	}

	public void LoadURL(string url)
	{
		Debug.Log("[WebView] LoadURL " + url);
		Url = url;
	}

	public void SetMargins(int left, int top, int right, int bottom)
	{
		Debug.Log("[WebView] SetMargins " + left + " " + top + " " + right + " " + bottom);
	}

	public void SetVisibility(bool v)
	{
		Debug.Log("[WebView] SetVisibility " + v);
		Visible = v;
	}
}
