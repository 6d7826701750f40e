/*
 * Orders the AOI's GameObjects by their distance to the transform it was made with, nearest first.
 */
using UnityEngine;
using System.Collections;

public class BattleEntityCompareByDist : IComparer
{
    private Transform _transform;

    public BattleEntityCompareByDist(Transform transform)
    {
        _transform = transform;
    }

    public int Compare(object x, object y)
    {
        float dx = Vector3.Distance(_transform.position, (x as GameObject).transform.position);
        float dy = Vector3.Distance(_transform.position, (y as GameObject).transform.position);
        return dx.CompareTo(dy);
    }
}
