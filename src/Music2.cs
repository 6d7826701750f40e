/*
 * Plays entry type of music2 on its AudioSource, replacing whatever clip was playing.
 */
using UnityEngine;

public class Music2 : MonoBehaviour
{
    

	public AudioSource movAudio;

    public AudioClip[] music2;


    public void SetMusic(int type)
    {
        movAudio.clip = music2[type];
        movAudio.Play();

    }
}
