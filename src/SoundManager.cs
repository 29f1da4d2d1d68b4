using UnityEngine;

/// <summary>
/// Plays the game's sound effects, looked up by clip name.
/// </summary>
public class SoundManager : MonoBehaviour
{
    [SerializeField]
    public AudioSource SFXSource;
    [SerializeField]
    public AudioClip[] SoundEffects;

    /// <summary>
    /// A name that matches no clip plays nothing.
    /// </summary>
    public void PlaySFX(string clipName)
    {
        foreach (AudioClip clip in SoundEffects)
        {
            if (clip.name == clipName)
            {
                SFXSource.PlayOneShot(clip);
                return;
            }
        }
    }
}
