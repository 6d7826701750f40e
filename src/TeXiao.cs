/*
 * Caches the ParticleSystem on the same GameObject in Start, then plays, pauses or stops it on
 * request.
 */
using UnityEngine;

public class TeXiao : MonoBehaviour
{
   
    private ParticleSystem system;
    void Start()
    {
        system = this.GetComponent<ParticleSystem>();
    }

    public void PlayTX()
    { 
        system.Play();
    }
    //暂停
    public void PauseTX()
    {
        system.Pause();
    }

    public void StopTX()
    {
        system.Stop();
    }


}
