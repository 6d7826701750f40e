/*
 * A fighter's stats. BattleManager fills life, MaxLife, Armor, Power, Baoji and ShanBi from the
 * tables; id, attDistance and AtkTime are set on the prefab. deadType stays true until the one
 * death is handled; Enemy is the target the AI found. HuDun and MaxHuDun hold the shield a buff
 * gives.
 */
using UnityEngine;

public class Soldier : BattleEntity
{
    public int id;
    public int MaxLife;
    public int Armor;
    public int Power;
    public float Baoji;
    public float ShanBi;
    public int HuDun;
    public int MaxHuDun;
    public float attDistance = 2f;   // 攻击距离
    public float AtkTime = 1f;       // 攻击间隔
    public bool deadType = true;
    public BattleEntity Enemy;
}
