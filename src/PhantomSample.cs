using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A sound loaded by name, played through its own Unity audio source. Fades run on the clock:
/// a fade-in starts the sound silent and brings it to full volume, and a fade-out takes it to
/// silence and then stops it. The game steps every running fade once a frame (UpdateFades). The
/// sound art is missing, so each sample is a blank clip made at load time.
/// </summary>
public class PhantomSample
{
	/// <summary>
	/// The samples whose fade is running; a sample leaves when its fade ends or it is played or
	/// stopped.
	/// </summary>
	protected static List<PhantomSample> s_FadingSamples = new List<PhantomSample>();
	
	protected AudioSource m_pSource;
	
	protected float m_fFadeStartTime;
	protected float m_fFadeDuration;
	protected float m_fFadeStartVolume;
	protected float m_fFadeEndVolume;
	protected bool m_bFading;
	
	public PhantomSample()
	{
	}
	
	public void LoadSound(string name)
	{
		this.LoadSound(name, 0);
	}
	
	/// <summary>
	/// A non-zero iStream streams the sound as it plays instead of loading it whole, as music is.
	/// </summary>
	public void LoadSound(string name, int iStream)
	{
		this.m_pSource = new GameObject(name).AddComponent<AudioSource>();
		this.m_pSource.clip = AudioClip.Create(name, 1, 1, 44100, iStream != 0);
	}
	
	public void Play()
	{
		this.m_bFading = false;
		this.m_pSource.loop = false;
		this.m_pSource.volume = 1.0f;
		this.m_pSource.Play();
	}
	
	/// <summary>
	/// Plays the sound over and over until it is stopped or faded out.
	/// </summary>
	public void Loop()
	{
		this.m_bFading = false;
		this.m_pSource.loop = true;
		this.m_pSource.volume = 1.0f;
		this.m_pSource.Play();
	}
	
	/// <summary>
	/// A sample with no sound loaded yet has nothing to stop.
	/// </summary>
	public void Stop()
	{
		this.m_bFading = false;
		if (this.m_pSource != null)
			this.m_pSource.Stop();
	}
	
	/// <summary>
	/// Starts the sound from silence, reaching full volume after durationMS.
	/// </summary>
	public void SetFadeIn(float durationMS)
	{
		this.m_pSource.Play();
		this.StartFade(0.0f, 1.0f, durationMS);
	}
	
	/// <summary>
	/// Takes the sound from its volume now to silence over durationMS, then stops it.
	/// </summary>
	public void SetFadeOut(float durationMS)
	{
		this.UpdateFade();
		this.StartFade(this.m_pSource.volume, 0.0f, durationMS);
	}
	
	/// <summary>
	/// iChannel names the channel of a sound that plays on several; every sample here has one, so
	/// the answer is the same for any channel.
	/// </summary>
	public bool IsPlaying(int iChannel)
	{
		this.UpdateFade();
		return this.m_pSource.isPlaying;
	}
	
	/// <summary>
	/// Steps every running fade to the time now.
	/// </summary>
	public static void UpdateFades()
	{
		for (int i = s_FadingSamples.Count - 1; i >= 0; i--)
		{
			s_FadingSamples[i].UpdateFade();
			if (!s_FadingSamples[i].m_bFading)
				s_FadingSamples.RemoveAt(i);
		}
	}
	
	protected void StartFade(float fStartVolume, float fEndVolume, float durationMS)
	{
		if (!s_FadingSamples.Contains(this))
			s_FadingSamples.Add(this);
		this.m_bFading = true;
		this.m_fFadeStartTime = PhantomUtil.PhantomGetTimeMS();
		this.m_fFadeDuration = durationMS;
		this.m_fFadeStartVolume = fStartVolume;
		this.m_fFadeEndVolume = fEndVolume;
		this.UpdateFade();
	}
	
	/// <summary>
	/// Sets the volume for the time now; a fade-out that has ended stops the sound.
	/// </summary>
	protected void UpdateFade()
	{
		if (!this.m_bFading)
		{
			return;
		}
		float fElapsed = PhantomUtil.PhantomGetTimeMS() - this.m_fFadeStartTime;
		if (fElapsed >= this.m_fFadeDuration)
		{
			this.m_bFading = false;
			this.m_pSource.volume = this.m_fFadeEndVolume;
			if (this.m_fFadeEndVolume <= 0.0f)
			{
				this.m_pSource.Stop();
			}
			return;
		}
		this.m_pSource.volume = this.m_fFadeStartVolume + (this.m_fFadeEndVolume - this.m_fFadeStartVolume) * fElapsed / this.m_fFadeDuration;
	}
}
