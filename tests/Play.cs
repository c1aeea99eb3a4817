using System;
using System.IO;
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
	// Base of the job tests: each starts from an empty world, empty prefs and fresh plug-in
	// stand-ins, then boots the title scene as the host does. Helpers read what a player sees.
	// A test fails when a script threw on the way.
	public abstract class Play : IDisposable
	{
		protected Play() : this(true)
		{
		}

		protected Play(bool boot)
		{
			Clear();
			if (boot) {
				Host.Boot();
			}
		}

		public virtual void Dispose()
		{
			Assert.Empty(Engine.Errors);
		}

		protected static void Clear()
		{
			Engine.Reset();
			GoogleIAB.ResetStandIn();
			GoogleIABManager.ResetStandIn();
			AdMobAndroid.ResetStandIn();
			AppC.ResetStandIn();
			EasyAnalytics.ResetStandIn();
			ARTPlugin.ResetStandIn();
			DataManager.isDesbugMode = false;
			Debug.Quiet = true;
			// A new program starts out of feever; the static outlives Engine.Reset, though each run
			// also resets it.
			GameController.isFeever = false;
		}

		// The player quits and starts the program again: the saved prefs stay.
		protected static void Restart()
		{
			Application.Quit();
			string file = Path.GetTempFileName();
			PlayerPrefs.SaveFile(file);
			Clear();
			PlayerPrefs.LoadFile(file);
			File.Delete(file);
			Host.Boot();
		}

		protected static GameObject Find(string path)
		{
			return GameObject.Find(path);
		}

		protected static string Text(string path)
		{
			return Find(path).GetComponent<UILabel>().text;
		}

		protected static string SpriteName(string path)
		{
			return Find(path).GetComponent<UISprite>().spriteName;
		}

		protected static ZDatabase Save
		{
			get { return MonoSingleton<ZDatabase>.instance; }
		}

		protected static SoundManager Sound
		{
			get { return Find("SoundManager").GetComponent<SoundManager>(); }
		}

		// The SoundManager source playing that clip, or null.
		protected static AudioSource Playing(string clip)
		{
			foreach (AudioSource a in Find("SoundManager").GetComponents<AudioSource>()) {
				if (a.isPlaying && a.clip != null && a.clip.name == clip) {
					return a;
				}
			}
			return null;
		}
	}
}
