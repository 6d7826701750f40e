/*
 * Destroys its own GameObject DestoryTime seconds after the object starts.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 自动销毁特效
/// </summary>
public class AutoDestory_Effect : MonoBehaviour {

    [Header("自动销毁时间")]
    public float DestoryTime;


    private void Start()
    {
        Destroy(gameObject, DestoryTime);
    }


}
