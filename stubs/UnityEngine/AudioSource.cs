// Stand-in of UnityEngine.AudioSource: a sound that is heard prints "[sound] clip".
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		[System.NonSerialized] double endsAt = -1;

		public bool isPlaying { get { return endsAt >= 0 && (loop || Time.now < endsAt); } }

		public void Play()
		{
			if (clip == null) return;
			endsAt = Time.now + clip.length;
			Hear(clip);
		}

		public void Stop() { endsAt = -1; }

		public void PlayOneShot(AudioClip sound) { if (sound != null) Hear(sound); }

		void Hear(AudioClip sound)
		{
			// Prints the clip name instead of playing it; the volumes only decide whether it
			// prints.
			if (!AudioListener.pause && AudioListener.volume > 0f && volume > 0f) Debug.Log("[sound] " + sound.name);
		}
	}
}
