/*
 * Plain value record for one skill table row, with no behavior. It holds an ID, text and sprite
 * names, five MoShiID slots and numeric tuning values.
 */
using UnityEngine;

public struct SkillDate  {
    //技能编号
    public int ID;
    public string SkillName;
    public string SkillJieshao;
    public int SkillXiaoguo;
    public string SkillSpriteName;
    public float SkillLengque;
    public int MoShiID1;
    public int MoShiID2;
    public int MoShiID3;
    public int MoShiID4;
    public int MoShiID5;
    public float ShengJiXishu;
    public int MaxLV;
    public int Skillgold;
}
