/*
 * At Start, moves each listed particle system's start delay earlier by time seconds.
 */
using UnityEngine;

public class TestL : MonoBehaviour
{

    public ParticleSystem[] lizi;

    public float time;

    void Start()
    {
        for (int i = 0; i < lizi.Length; i++)
        {
            lizi[i].startDelay -= time;
        }
    }
}
