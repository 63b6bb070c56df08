// Stand-in for the Unity engine's audio: nothing is heard; an AudioSource only keeps what it would
// play.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = clip != null;
		}

		public void Stop() {
			isPlaying = false;
		}
	}
}
