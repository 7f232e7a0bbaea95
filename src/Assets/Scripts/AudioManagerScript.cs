/*
 * Plays or stops, in one call, every AudioSource held in the audios array, which the caller fills
 * before use.
 */
using UnityEngine;

public class AudioManagerScript : MonoBehaviour {

    public AudioSource[] audios;

    public void startAudios()
    {
        foreach (AudioSource audio in audios)
        {
            audio.Play();
        }
    }

    public void stopAudios()
    {
        foreach (AudioSource audio in audios)
        {
            audio.Stop();
        }
    }
}
