/*
 * Role_Info holds one role's table stats, and RoleData wraps it with per-player progress: level,
 * experience, the Role_suo flag and three skill levels.
 */
using UnityEngine;


public struct Role_Info {
	public int role_id;
	public string role_Spritename;
	public string role_name;
	public int role_Atk;
	public int role_Armor;
	public int role_hp;
	public float role_hprecover;
	public int role_speed;
	public int role_skillID_1;
	public int role_skillID_2;
	public int role_skillID_3;
	public int role_gold;
	public int role_Lvsuo;
	
	public float role_BaoJi;
	public float role_ShanBi;

	public float role_Gongji;
	public float role_Fangyu;
	public float role_Shengming;
	public float role_BaoJiXishu;
	public float role_ShanBiXishu;
	/// <summary>
	/// Skills multiply role_Atk by one of these: Skill5_1 uses _1, Skill5_2 _2 and Skill5_3
	/// _3.
	/// </summary>
	public float role_SkillXishu_1;
	public float role_SkillXishu_2;
	public float role_SkillXishu_3;

}

public struct RoleData  {
    public Role_Info data;
    public int Role_lv;
    public int Role_exp;
    public bool Role_suo;

    public int SkillLV_1;
    public int SkillLV_2;
    public int SkillLV_3;


}
