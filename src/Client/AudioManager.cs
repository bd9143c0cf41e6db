using UnityEngine;

/// <summary>
/// Plays the music and the sound effects. No sound clips ship, so nothing is heard; the switches
/// start from the settings the setting screen stores ("voice" and "sound", 1 = off).
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;

    /// <summary>
    /// Music on or off.
    /// </summary>
    public bool enableAudio = true;

    /// <summary>
    /// Sound effects on or off.
    /// </summary>
    public bool enableSound = true;

    void Awake()
    {
        instance = this;
        enableAudio = PlayerPrefs.GetInt("voice") != 1;
        enableSound = PlayerPrefs.GetInt("sound") != 1;
    }

    /// <summary>
    /// Plays a sound effect once.
    /// </summary>
    public void PlayAudio(string audioName)
    {
    }

    /// <summary>
    /// Starts the looping music.
    /// </summary>
    public void PlayBackAudio(string audioName)
    {
    }
}
