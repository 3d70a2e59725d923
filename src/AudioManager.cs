using UnityEngine;

/// <summary>
/// Plays the effects while the stored "Sound" flag is 1, and the music while "Music" is 1; the
/// music follows the flag every frame, so a toggle in either scene stops or restarts it.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public AudioClip hurt, explosion1, explosion2, UIClick, CheckPoint;
    public AudioSource effects, music;

    void Update()
    {
        if (PlayerPrefs.GetInt("Music") == 1)
        {
            if (!music.isPlaying)
                music.Play();
        }
        else if (music.isPlaying)
        {
            music.Stop();
        }
    }

    public void Play(AudioClip clip)
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            effects.PlayOneShot(clip);
        }
    }
}
