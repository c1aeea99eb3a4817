using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace Example
{
	// Does the Unity player's part: builds the first scene, runs frames at 60 fps and delivers
	// input (a click as UICamera sends OnClick, a touch, the back key). The program and the tests
	// both drive the game through it.
	public static class Host
	{
		public static void Boot()
		{
			Engine.RegisterScene("GameScene", GameScene.Build);
			TitleScene.Build();
			Engine.Frame();
		}

		public static void BootSample()
		{
			SampleScene.Build();
			Engine.Frame();
		}

		// One typed command; returns what to print.
		public static string Execute(string line)
		{
			string[] w = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) {
				return "";
			}
			string arg = w.Length > 1 ? w[1].Trim() : "";
			float x, y;
			switch (w[0]) {
			case "click":
				return Click(arg);
			case "tap":
				string[] xy = arg.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				if (xy.Length != 2 || !Number(xy[0], out x) || !Number(xy[1], out y)) {
					return "usage: tap X Y";
				}
				Tap(x, y);
				return "tapped " + x + " " + y;
			case "back":
				Back();
				return "back";
			case "wait":
				if (!Number(arg, out x)) {
					return "usage: wait SECONDS";
				}
				Wait(x);
				return "waited " + x + " s";
			case "show":
				return Show();
			case "quit":
				Application.Quit();
				return "quit";
			}
			return "commands: click PATH | tap X Y | back | wait SECONDS | show | quit";
		}

		static bool Number(string s, out float f)
		{
			return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f);
		}

		// OnClick on the object at that path, as UICamera sends it; else the OnGUI button with
		// that label is pressed. Then one frame runs.
		public static string Click(string path)
		{
			GameObject go = GameObject.Find(path);
			if (go != null) {
				path = PathOf(go);
				go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
				Engine.Frame();
				return "clicked " + path;
			}
			if (GUI.Drawn.Contains("[" + path + "]")) {
				GUI.Press(path);
				Engine.Frame();
				return "pressed [" + path + "]";
			}
			return "nothing to click at " + path;
		}

		public static void Tap(float x, float y)
		{
			Engine.Tap(x, y);
			Engine.Frame();
		}

		// Pressed for one frame, then let go for one.
		public static void Back()
		{
			Engine.PressKey(KeyCode.Escape);
			Engine.Frame();
			Engine.Frame();
		}

		public static void Wait(float seconds)
		{
			Engine.Run(seconds);
		}

		// The active screens: a status line, then per screen (its first two path parts) each shown
		// label (path "text") and sprite (path [spriteName]), * on what takes a click, and the last
		// OnGUI texts. `click` takes the full path or its end (a unique name is enough).
		public static string Show()
		{
			StringBuilder sb = new StringBuilder();
			if (GameObject.Find("SceneManager") != null) {
				sb.AppendLine(Status());
			}
			string head = null;
			foreach (GameObject go in Engine.Objects) {
				if (go.transform.parent == null) {
					ShowTree(go, sb, ref head);
				}
			}
			List<string> gui = GUI.Drawn.FindAll(s => s.Length > 0);
			if (gui.Count > 0) {
				sb.AppendLine("gui: " + string.Join(" | ", gui).Replace("\r", "").Replace("\n", " / "));
			}
			return sb.ToString().TrimEnd();
		}

		static void ShowTree(GameObject go, StringBuilder sb, ref string head)
		{
			if (!go.activeInHierarchy) {
				return;
			}
			UIWidget w = go.GetComponent<UIWidget>();
			if (w != null && w.enabled) {
				string path = PathOf(go);
				string[] parts = path.Split(new[] { '/' }, 3);
				if (parts.Length == 3 && parts[0] + "/" + parts[1] != head) {
					head = parts[0] + "/" + parts[1];
					sb.AppendLine(head + "/");
				}
				sb.Append(parts.Length == 3 ? "  " + parts[2] : path);
				if (w is UILabel) {
					sb.Append(" \"").Append(((UILabel)w).text).Append('"');
				}
				else if (w is UISprite) {
					sb.Append(" [").Append(((UISprite)w).spriteName).Append(']');
				}
				sb.AppendLine(Clickable(go) ? " *" : "");
			}
			foreach (Transform child in go.transform) {
				ShowTree(child.gameObject, sb, ref head);
			}
		}

		// Game state, sound and ads: what a player hears and sees outside the widgets.
		static string Status()
		{
			StringBuilder sb = new StringBuilder("== " + GameData.currentStatus + ", timeScale " + Time.timeScale);
			List<string> sounds = new List<string>();
			foreach (AudioSource a in GameObject.Find("SoundManager").GetComponents<AudioSource>()) {
				string s = a.isPlaying && a.clip != null ? a.clip.name + " (vol " + a.volume + ")" : null;
				if (s != null && !sounds.Contains(s)) {
					sounds.Add(s);
					sb.Append(", ").Append(s);
				}
			}
			WebViewObject web = (WebViewObject)UnityEngine.Object.FindObjectOfType(typeof(WebViewObject));
			sb.Append(", banner ").Append(AdMobAndroid.BannerVisible ? "on" : "off");
			sb.Append(", web view ").Append(web != null && web.Visible ? "on" : "off");
			if (AppC.Visible != null) {
				sb.Append(", AppC ").Append(AppC.Visible);
			}
			List<string> views = EasyAnalytics.Instance.Views;
			if (views.Count > 0) {
				sb.Append(", view ").Append(views[views.Count - 1]);
			}
			if (Application.OpenedURLs.Count > 0) {
				sb.Append(", opened ").Append(Application.OpenedURLs[Application.OpenedURLs.Count - 1]);
			}
			return sb.ToString();
		}

		static readonly Dictionary<Type, bool> clickTypes = new Dictionary<Type, bool>();

		static bool Clickable(GameObject go)
		{
			foreach (MonoBehaviour m in go.GetComponents<MonoBehaviour>()) {
				Type t = m.GetType();
				bool c;
				if (!clickTypes.TryGetValue(t, out c)) {
					c = t.GetMethod("OnClick", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null;
					clickTypes[t] = c;
				}
				if (c) {
					return true;
				}
			}
			return false;
		}

		// The object's path from its UI camera down (the whole path when it has none).
		static string PathOf(GameObject go)
		{
			string path = go.name;
			for (Transform t = go.transform.parent; t != null; t = t.parent) {
				if (t.name == "Camera" && t.parent != null && t.parent.name == "UI Root") {
					break;
				}
				path = t.name + "/" + path;
			}
			return path;
		}
	}
}
