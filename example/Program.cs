using System;
using System.IO;
using UnityEngine;

namespace Example
{
	// The start: `dotnet run --project example [-- --sample] [-- --offline]`, then typed commands
	// (see Host.Execute), one a line, until `quit` or the end of input.
	public static class Program
	{
		public static int Main(string[] args)
		{
			bool sample = Array.IndexOf(args, "--sample") >= 0;
			string dir = Directory.Exists("example") ? "example" : ".";
			// The player's data, or the sample's own (git-ignored *.prefs).
			string prefs = Path.Combine(dir, sample ? "sample.prefs" : "player.prefs");
			if (File.Exists(prefs)) {
				PlayerPrefs.LoadFile(prefs);
			}
			if (Array.IndexOf(args, "--offline") >= 0) {
				Application.internetReachability = NetworkReachability.NotReachable;
			}
			if (sample) {
				Host.BootSample();
			}
			else {
				Host.Boot();
			}
			string line;
			while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) {
				string result = Host.Execute(line);
				if (result.Length > 0) {
					Console.WriteLine(result);
				}
			}
			if (!Engine.QuitRequested) {
				Application.Quit();
			}
			PlayerPrefs.SaveFile(prefs);
			return 0;
		}
	}
}
