/*
 * Plain value record for one monster table row, with a prefab path, a scale and three stat
 * coefficients.
 */
using UnityEngine;

public struct MonsterInfo
{
    public int ID;//编号
    public string name;//名字
    public string path;//预制路径
    public float scale;//缩放大小
    public float atkCoefficient;//攻击系数
    public float armorCoefficient;//护甲系数
    public float hpCoefficient;//生命系数

}
