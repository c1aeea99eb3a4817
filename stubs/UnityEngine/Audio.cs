// Stand-in for the Unity engine's audio, plain: clips have a name and a length, sources keep
// their play time and state. Nothing is heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; private set; }
		/// <summary>
		/// Unity gives AudioClip no public constructor and makes clips with AudioClip.Create; here
		/// a clip is built directly from a name and a length.
		/// </summary>
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public float time;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play() { if (clip != null) isPlaying = true; }
		public void Stop() { isPlaying = false; time = 0; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { Debug.Log("[Audio] SE " + (clip == null ? "null" : clip.name) + " volume " + volume); }

		void Advance(float dt)
		{
			if (!isPlaying || clip == null) return;
			time += dt * pitch;
			if (time < clip.length) return;
			if (loop && clip.length > 0) { while (time >= clip.length) time -= clip.length; }
			else { isPlaying = false; time = 0; }
		}

		internal static void AdvanceAll(List<GameObject> world, float dt)
		{
			foreach (GameObject go in world.ToArray()) {
				if (!go.activeInHierarchy) continue;
				foreach (AudioSource s in go.GetComponents<AudioSource>()) s.Advance(dt);
			}
		}
	}
}
