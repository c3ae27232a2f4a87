/*
 * Plays sounds as AudioSource components added to the single holder object given to
 * InitializeSoundManager, which must run before any Add call. There is one music source, a list of
 * effect sources and a list of looping special sounds that each keep their own source. The music
 * volume and the effects volume apply to every source of their kind at once. Update runs fade-ins
 * and fade-outs in real time and removes effects that have finished playing.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays the music loop, the effects and the vehicles' engine sounds on the camera object it is
/// given. Clips are read from Resources/Sounds; a volume of 0 means off.
/// </summary>
public class SoundManager : MonoBehaviour, ISound
{
	private GameObject soundHolder;
	private AudioSource music;
	private List<AudioSource> fxSounds = new List<AudioSource>();
	private List<SpecialSounds> specialSounds = new List<SpecialSounds>();
	private float fxVolume = 1;
	private float musicVolume = 1;
	private bool fadeIn;
	private bool fadeOut;
	// Volume change per second while fading.
	private float fadeSpeed = 1;

	public void InitializeSoundManager(GameObject _camera, float _fxVolume, float _musicVolume)
	{
		soundHolder = _camera;
		fxVolume = _fxVolume;
		musicVolume = _musicVolume;
	}

	AudioSource CreateSource(string sound, float volume, bool loop)
	{
		// With no holder set, this throws a NullReferenceException.
		AudioSource source = soundHolder.AddComponent<AudioSource>();
		source.clip = Resources.Load<AudioClip>("Sounds/" + sound);
		source.volume = volume;
		source.loop = loop;
		source.Play();
		return source;
	}

	public void AddLoopSound(string sound, bool _fadeIn = true, bool loop = true)
	{
		// Only one music source exists at a time. A pending fade-out is cancelled so that it does
		// not silence the new music.
		if (music != null)
			Destroy(music);
		fadeOut = false;
		fadeIn = _fadeIn;
		// When fading in, the music starts at 0 and rises by fadeSpeed per second. For example, a
		// volume of 1 is reached after 60 frames of 1/60 s.
		music = CreateSource(sound, _fadeIn ? 0 : musicVolume, loop);
	}

	public void AddFxSound(string _sound, bool loop = false)
	{
		fxSounds.Add(CreateSource(_sound, fxVolume, loop));
	}

	public void AddSpecialSound(SpecialSounds sound)
	{
		sound.audioSource = CreateSource(sound.name, fxVolume, true);
		specialSounds.Add(sound);
	}

	public void SetMusicVolume(float adjustPercent)
	{
		musicVolume = adjustPercent;
		if (music != null)
			music.volume = musicVolume;
	}

	public void SetFxVolume(float adjustPercent)
	{
		fxVolume = adjustPercent;
		foreach (AudioSource source in fxSounds)
			source.volume = fxVolume;
		foreach (SpecialSounds sound in specialSounds)
			sound.audioSource.volume = fxVolume;
	}

	public float GetMusicVolume()
	{
		return musicVolume;
	}

	public float GetFxVolume()
	{
		return fxVolume;
	}

	public void ChangeFxState()
	{
		// Any volume above 0 becomes 0 and 0 becomes 1, so a volume of 0.5 toggled twice comes
		// back as 1.
		SetFxVolume(fxVolume == 0 ? 1 : 0);
	}

	public void ChangeMusicState()
	{
		// Dropping the fade makes the new volume apply at once.
		fadeIn = false;
		SetMusicVolume(musicVolume == 0 ? 1 : 0);
	}

	public void StopSoundsWithFade()
	{
		fadeIn = false;
		fadeOut = true;
	}

	public void StopAllSounds()
	{
		StopMusic();
		StopFxSounds();
	}

	public void StopFxSounds()
	{
		foreach (AudioSource source in fxSounds)
			source.Stop();
		foreach (SpecialSounds sound in specialSounds)
			sound.audioSource.Stop();
	}

	public void StopMusic()
	{
		if (music != null)
			music.Stop();
	}

	public void DestroySpecialSound(SpecialSounds sound)
	{
		specialSounds.Remove(sound);
		Destroy(sound.audioSource);
	}

	public void DestroyAllSounds()
	{
		foreach (AudioSource source in fxSounds)
			Destroy(source);
		foreach (SpecialSounds sound in specialSounds)
			Destroy(sound.audioSource);
		fxSounds.Clear();
		specialSounds.Clear();
		if (music != null)
			Destroy(music);
	}

	void Update()
	{
		// Fades follow real time, so they go on while the game is paused.
		float step = fadeSpeed * Time.unscaledDeltaTime;
		if (fadeIn && music != null)
		{
			music.volume = Mathf.Min(music.volume + step, musicVolume);
			fadeIn = music.volume < musicVolume;
		}
		if (fadeOut)
		{
			bool silent = true;
			// The fade-out lowers every source together. When all of them reach 0 they are
			// stopped, and special sources stay at volume 0 until SetFxVolume runs.
			foreach (AudioSource source in AllSources())
			{
				source.volume = Mathf.Max(source.volume - step, 0);
				silent &= source.volume == 0;
			}
			if (silent)
			{
				fadeOut = false;
				StopAllSounds();
			}
		}
		// Effects that played to their end are removed.
		for (int i = fxSounds.Count - 1; i >= 0; i--)
		{
			if (!fxSounds[i].isPlaying)
			{
				Destroy(fxSounds[i]);
				fxSounds.RemoveAt(i);
			}
		}
	}

	/// <summary>
	/// Music comes first, then effects, then special sounds, read lazily from the live lists.
	/// </summary>
	IEnumerable<AudioSource> AllSources()
	{
		if (music != null)
			yield return music;
		foreach (AudioSource source in fxSounds)
			yield return source;
		foreach (SpecialSounds sound in specialSounds)
			yield return sound.audioSource;
	}
}
