// Unity stand-in: sounds nothing; prints each sound that starts or stops.
namespace UnityEngine
{
	public class AudioSource : Component
	{
		public AudioClip clip;

		public bool loop;

		public void Play()
		{
			Debug.Log($"Sound: {clip.name}{(loop ? " (loop)" : string.Empty)}");
		}

		public void PlayOneShot(AudioClip clip)
		{
			Debug.Log($"Sound: {clip.name}");
		}

		public void Stop()
		{
			Debug.Log($"Sound stopped: {clip.name}");
		}
	}
}
