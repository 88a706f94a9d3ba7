// A stand-in for the Unity engine: clips and sources. Nothing is heard; a source only keeps
// whether it is playing, by the clock, and at what volume.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		/// <summary>
		/// Seconds.
		/// </summary>
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			AudioClip clip = new AudioClip();
			clip.name = name;
			clip.length = (float)lengthSamples / frequency;
			return clip;
		}
	}

	public class AudioSource : Behaviour
	{
		private bool m_bPlaying;

		private float m_fStartTime;

		public AudioClip clip { get; set; }

		public bool loop { get; set; }

		public float volume { get; set; } = 1f;

		/// <summary>
		/// A clip that does not loop stops by itself once its length has passed.
		/// </summary>
		public bool isPlaying
		{
			get { return this.m_bPlaying && (this.loop || Time.time - this.m_fStartTime < this.clip.length); }
		}

		public void Play()
		{
			this.m_bPlaying = true;
			this.m_fStartTime = Time.time;
		}

		public void Stop()
		{
			this.m_bPlaying = false;
		}
	}
}
