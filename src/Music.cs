/*
 * Plays one clip at a time through a single AudioSource. Each SetMusicN call swaps in entry type
 * of that role's clip array and restarts playback, cutting off the previous sound.
 */
using UnityEngine;

public class Music : MonoBehaviour
{
    public AudioSource movAudio;

    public AudioClip[] role1;
    public AudioClip[] role2;
    public AudioClip[] role3;
    public AudioClip[] role4;
    public AudioClip[] role5;
    public AudioClip run;
    public void SetMusic1(int type)
    {
        movAudio.clip = role1[type];
        movAudio.Play();
    }
    public void SetMusic2(int type)
    {
        movAudio.clip = role2[type];
        movAudio.Play();
    }
    public void SetMusic3(int type)
    {
        movAudio.clip = role3[type];
        movAudio.Play();
    }
    public void SetMusic4(int type)
    {
        movAudio.clip = role4[type];
        movAudio.Play();
    }
    public void SetMusic5(int type)
    {
        // type must lie inside role5. The pull, dash and slam skills use indices 2, 3 and 4.
        movAudio.clip = role5[type];
        movAudio.Play();
    }
    public void Setrun()
    {
        movAudio.clip = run;
        movAudio.Play();
    }

    public void SetStop()
    {
        movAudio.Stop();
    }



}
