/*
 * Deactivates its GameObject and children on Start, then schedules their reactivation after
 * delayTime seconds.
 */
using UnityEngine;

/// <summary>
/// 用来设置延时激活的脚本
/// </summary>
public class Delay : MonoBehaviour
{
    public float delayTime = 1f;

    void Start()
    {
        gameObject.SetActiveRecursively(false);
        Invoke("DelayFunc", delayTime);
    }

    void DelayFunc()
    {
        gameObject.SetActiveRecursively(true);
    }
}
