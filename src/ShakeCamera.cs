/*
 * On the camera: shake() shakes it for setShakeTime seconds; shakeLevel is the strength (a
 * hundredth of a unit per level).
 */
using UnityEngine;
using DG.Tweening;

public class ShakeCamera : MonoBehaviour
{
    public float shakeLevel = 15f;     // 震动幅度
    public float setShakeTime = 0.2f;  // 震动时间

    public void shake()
    {
        float s = shakeLevel * 0.01f;
        transform.DOShakePosition(setShakeTime, new Vector3(s, s, 0), 10, 90f, false);
    }
}
