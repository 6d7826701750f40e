/*
 * Describes the save-game state, and its constructor builds a fresh game. A new game has 3000
 * gold, player level 1 and role 1001 selected. It also has five role slots with only the first
 * unlocked, 99 stages with only stage 1 open, an empty 48-slot bag and 144 achievement entries.
 * Fields are public and set directly by callers, and the constructor holds the only logic.
 */
using UnityEngine;

using AchievementNamespace;

using ItemNamespace;
public class GameData
{
    /// <summary>
    /// The constructor never sets key, so a new GameData has a null key.
    /// </summary>
    public string key;
    //----------------设置------------------------

    public bool found;
    //----------------角色属性---------------------
    public int gold;
    public int zuan;
    public int player_lv;
    public int player_exp;
    public Role_Info[] roleinfo;//角色信息
    public bool Xinshou;//播放新手开关
    public bool Xinshou2;//播放光剑附体教程
    public bool roleType;//是否开启换角色
    public bool tiyan_key;//体验开关
    public bool shouchong_key;//首充开关
    //----------------角色上次使用属性--------------
    public int player_roleID;//1001  1300
    public RoleData[] roledata;//角色数据   角色选择  经验等级  
    //----------------关卡属性-----------------------

    public float GuankaCoefficient;//关卡难度
    public int GuankaID;
    public GuankaType[] guanka;
    //----------------背包属性-----------------------
    public int[] itemID = new int[48];//玩家背包
    public int[] itemNum = new int[48];//玩家背包数量
    //--------------成就属性-------------------------
    public AchievementSaveInfo[] achievementSaveInfo = new AchievementSaveInfo[144];//玩家保存成就数据   144个
    //--------------商店属性--------------------------
    public int oldTime_day;
    public int oldTime_month;
    public int oldTime_year;
    public GameData()
    {

        //-------------设置-------------------------
        found = false;
        //--------------角色-----------------------
        gold = 3000;
        zuan = 0;
        player_lv = 1;
        player_exp = 0;

        Xinshou = false;
        Xinshou2 = false;
        tiyan_key = true;
        shouchong_key = true;
        roleType=false;

        // Role_Info is a struct, so new Role_Info[5] already holds default entries. The loop
        // writes those defaults explicitly and leaves the strings null.
        roleinfo = new Role_Info[5];

        for (int i = 0; i < 5; i++)
        {
            roleinfo[i].role_id = 0;
            roleinfo[i].role_Spritename = null;
            roleinfo[i].role_name = null;
            roleinfo[i].role_Atk = 0;
            roleinfo[i].role_Armor = 0;
            roleinfo[i].role_hp = 0;
            roleinfo[i].role_hprecover = 0;
            roleinfo[i].role_speed = 0;
            roleinfo[i].role_skillID_1 = 0;
            roleinfo[i].role_skillID_2 = 0;
            roleinfo[i].role_skillID_3 = 0;
            roleinfo[i].role_gold = 0;
            roleinfo[i].role_Lvsuo = 0;
            roleinfo[i].role_BaoJi = 0;
            roleinfo[i].role_ShanBi = 0;
            roleinfo[i].role_Gongji = 0;
            roleinfo[i].role_Fangyu = 0;
            roleinfo[i].role_Shengming = 0;
            roleinfo[i].role_BaoJiXishu = 0;
            roleinfo[i].role_ShanBiXishu = 0;
            roleinfo[i].role_SkillXishu_1 = 0;
            roleinfo[i].role_SkillXishu_2 = 0;
            roleinfo[i].role_SkillXishu_3 = 0;

        }
        player_roleID = 1001;

        //--------------关卡------------------------
        GuankaID = 1;
        roledata = new RoleData[5];
        // Every role starts at level 1 with skill levels of 1 and no experience. Role_suo is true
        // only for index 0.
        for (int i = 0; i < 5; i++)
        {
            roledata[i].Role_exp = 0;
            roledata[i].Role_lv = 1;
            roledata[i].SkillLV_1 = 1;
            roledata[i].SkillLV_2 = 1;
            roledata[i].SkillLV_3 = 1;
            if (i == 0)
            {
                roledata [i].Role_suo = true;
            }
            else
            {
                roledata [i].Role_suo = false;
            }


        }
        guanka = new GuankaType[99];
        // Stage IDs run from 1 to 99, one above the array index. Only stage 1 has suo set, and no
        // stage has tongguan.
        for (int i = 0; i < 99; i++)
        {
            guanka[i].ID = i+1;
            if(i==0)
            {
                guanka[i].suo = true;
            }
            else
            {
                guanka[i].suo = false;
            }
            guanka[i].tongguan = false;
        }


        GuankaCoefficient = 1;

        //--------------背包--------------------------
        for (int i = 0; i < itemID.Length; i++)
        {
            itemID[i] = -1;
            itemNum[i] = -1;
        }

        //------------成就----------------------------
        for (int i = 0; i < achievementSaveInfo.Length; i++)
        {
            achievementSaveInfo[i].id = i+1;
            achievementSaveInfo[i].completeNum = 0;
            achievementSaveInfo[i].isComplete =1;
        }
        //------------购买----------------------------
        oldTime_day = 0;
        oldTime_month = 0;
        oldTime_year = 0;
    }
}
