/*
 * Two table records: Exp pairs a level with an experience value, and Role_LvData holds a role's
 * stats for one level.
 */
using UnityEngine;
public struct Exp
{
    //Exp表里的数据 一个ID保存一堆数据
    public int _Lv;
    public int _Exp;
}

public struct Role_LvData {
    public int role_Lv;
    public int role_Exp;
    public int role_Atk;
    public int role_Armor;
    public int role_hp;
    public float role_BaoJi;
    public float role_ShanBi;

}
