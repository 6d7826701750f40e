/*
 * Sets every object in _object active or inactive together, according to the flag passed in.
 */
using UnityEngine;
using DG.Tweening;

public class MonsterScale : MonoBehaviour
{
    public GameObject[] _object;

    
    public void SetObjectScale( bool or )
    {
        for( int x = 0; x < _object.Length; x++ )
        {
            _object[x].SetActive( or );
        }
    }
}
