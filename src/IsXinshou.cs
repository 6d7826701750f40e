/*
 * Shows one entry of _object and hides the rest, or hides a single entry.
 */
using UnityEngine;
using DG.Tweening;

public class IsXinshou : MonoBehaviour
{
    public GameObject[] _object;

    public void SetXianshi(int key)
    {
        // Only indices 0–2 are visited, so any other key hides all three.
        for(int x = 0; x < 3; x++ )
        {
            if(x == key)
            {
                _object[x].SetActive(true);
            }
            else
            {
                _object[x].SetActive(false);
            }
        }
    }

    public void SetXianshi2( int key )
    {
        _object[key].SetActive( false );
    }
}
