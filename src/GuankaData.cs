/*
 * Stage table records. GuankaMonsterNumber lists up to three monster ID and count pairs per entry,
 * GuankaDiaoluo holds three reward ID and amount pairs, MonsterDate is one stat row, and
 * GuankaType is the saved per-stage state.
 */
using UnityEngine;

public struct GuankaMonsterNumber  {
	public int ID;
	public int Weizhi;
	public int Type;
	public int monsterID_1;
	public int monsterNumber_1;
	public int monsterID_2;
	public int monsterNumber_2;
	public int monsterID_3;
	public int monsterNumber_3;
}


public struct GuankaDiaoluo
{
    public int id;
    public string guankaName;
    public int jiangli1;
    public int jiangli1Num;
    public int jiangli2;
    public int jiangli2Num;
    public int jiangli3;
    public int jiangli3Num;


    public int monsterD;
    public int BoosD;

}
public struct MonsterDate  {
    public int GuankaID;
    public int MonsterAtk;
    public int MonsterArmor;
    public int MonsterHp;
    public float MonsterBaoJi;
    public float MonsterShanBi;
    public int XiaoGold;
    public int MaxGold;
    public int BossAtk;
    public int BossArmor;
    public int Bosshp;
    public float BossShanbi;
    public float BossBaoji;
    public int XiaoExp;
    public int BossExp;    
}

public struct GuankaType  {
    public int ID;
    /// <summary>
    /// GameData creates 99 of these with IDs 1 to 99. suo is true only for the first, and tongguan
    /// is false for all.
    /// </summary>
    public bool suo;
    public bool tongguan;
}
