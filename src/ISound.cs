/*
 * Declares the contract for a sound manager. It covers setup with a camera object and starting
 * volumes, getting and setting music and effect volumes, toggling each channel, and starting,
 * stopping or destroying sounds.
 */
using UnityEngine;

public interface ISound
{
    void InitializeSoundManager(GameObject _camera, float _fxVolume, float _musicVolume);
    void SetMusicVolume(float adjustPercent);
    void SetFxVolume(float adjustPercent);
    float GetMusicVolume();
    float GetFxVolume();
    void ChangeFxState();
    void ChangeMusicState();
    /// <summary>
    /// Both flags default to on here, while AddFxSound defaults looping to off.
    /// </summary>
    void AddLoopSound(string sound, bool _fadeIn = true, bool loop = true);
    void AddFxSound(string _sound, bool loop = false);
    void AddSpecialSound(SpecialSounds sound);
    void StopSoundsWithFade();
    void StopAllSounds();
    void StopFxSounds();
    void StopMusic();
    void DestroySpecialSound(SpecialSounds sound);
    void DestroyAllSounds();
}
