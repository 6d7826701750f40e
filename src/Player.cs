using UnityEngine;
using AchievementNamespace;
using System.Collections.Generic;
using System;

public class Player : MonoBehaviour
{
    public GameDataManager data;
    private static Player instance = null;
    public GameObject _object_xinshou;
    public AudioSource _Music;
    public AudioListener _Listener;
    public bool StopMusic;
    public float musicSize;
	public int monsterHp = 100;
    public bool skill1;
    public bool skill2;
    public bool skill3;
    public bool skillRole;
    public string loadingname;
    public bool skillhurt;
    public bool Skill_Tiaozhan;
    public bool GameButtonCole;
    public int gold;
    public int zuan;
    public int player_lv;
    public int player_exp;
    public bool expType;
    public Exp[] lv_exp = new Exp[100];
    public bool roleType;
    public int GengHuanID;
	public int player_roleID;
	public Role_Info[] roleinfo = new Role_Info[5];
    public RoleData[] Roledata = new RoleData[5];
    public Role_LvData[] wlwdata = new Role_LvData[100];
    public int CurveGuanKaID;
    public int Player_Position;
    public bool orMnum;
    public int[] monsterPosition1 = new int[3];
    public int[] monsterPosition2 = new int[5];
    public int[] monsterPosition3 = new int[3];
    public int[] monsterPosition4 = new int[5];
    public int[] monsterPosition5 = new int[8];
    public int[] monsterPosition6 = new int[5];
    public int[] monsterPosition7 = new int[3];
    public int[] monsterPosition8 = new int[5];
    public int[] monsterPosition9 = new int[3];
    public MonsterDate[] monsterdate = new MonsterDate[99];
    public SkillDate[] skilldate = new SkillDate[15];
    public MonsterInfo[] monsterinfo = new MonsterInfo[9];
    public float GuankaCoefficient = 1;
    public int GuankaID;
    public int UpGuankaID;
    public int MoniGold;
    public int MoniExp;
    public GuankaDiaoluo[] guankadate = new GuankaDiaoluo[99];
    public GuankaMonsterNumber[] monsternum = new GuankaMonsterNumber[396];
    public GuankaType[] guanka = new GuankaType[99];
    public bool Xinshou;
    public bool Xinshou2;
    public BuffTxT[] buff = new BuffTxT[43];
    public int[] GameItem = new int[3];
    public bool GameBackTexiao;
    public float buff_ZhengShang = 0;
    public float buff_ZhengGong = 0;
    public bool buff_WuDi = false;
    public float buff_ZhengFang;
    public float buff_HpUP;
    public float buff_TimeHp;
    public bool buff_TimeHpBool;
    public float buff_hp;
    public float buff_HuDun;
    public bool buff_HuDunBool;
    public float buff_fanshang;
    public int[] buffID = new int[3];
    public int[] buffNumber = new int[3];
    public bool buffButton = true;
    public ItemDate[] itemDate = new ItemDate[43];
    public GoodsInfo[] shopDate = new GoodsInfo[42];
    public bool zuanIsChance;
    public List<ItemDate> itemList = new List<ItemDate>();
    public int[] itemID = new int[48];
    public int[] itemNum = new int[48];
    public int[] selected = new int[3];
    public int choice = -1;

	public bool isBattle = false;

    public int oldTime_day;
    public int oldTime_month;
    public int oldTime_year;
    public int CurDay_Net;
    public int CurMouth_Net;
    public int CurYear_Net;
    public bool Boss_ShuaXin;
    public bool GameHitButton;
    public bool gameMusic;
    public int GameBuffUseNumber;
    public int MonsterShuaXin;

    public AchievementDate[] achievementDate = new AchievementDate[144];
    public AchievementSaveInfo[] achievementSaveInfo = new AchievementSaveInfo[144];

    public int Xinshou_key;
    public bool IsGameJiangli;
    public bool _danji;
    public bool tiyan_key;
    public ShopItem item_key;
    public bool shouchong_key;

    public bool isPlayGame = true;
    
    private void Awake()
    {
        instance = this;
        DontDestroyOnLoad(instance);
    }

    public static Player GetInstance()
    {
        if (instance == null)
        {
            Debug.LogError("can not get the player instance!");
        }

        return instance;
    }

    // Use this for initialization
    void Start()
    {
        LoadPlayer();

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        InvokeRepeating("GCCollection", 10f, 10f);

    }

    void GCCollection()
    {
        System.GC.Collect();
        Debug.Log("GCCollection...");
    }

    private void LoadPlayer()
    {
        data.Load();

        monsterHp = 100;

        skill1 = false;
        skill2 = false;
        skill3 = false;
        skillhurt = false;
        skillRole = true;
        Boss_ShuaXin = true;
        gameMusic = false;

        Xinshou_key = 0;
        tiyan_key = data.gameData.tiyan_key;
        shouchong_key = data.gameData.shouchong_key;
        IsGameJiangli = true;
        _danji = false;
        Xinshou = data.gameData.Xinshou;
        Xinshou2 = data.gameData.Xinshou2;
        if (!Xinshou)
        {
            _object_xinshou.SetActive(true);
        }
        else
        {
            _object_xinshou.SetActive(false);
        }
        MoniGold = 0;
        MoniExp = 0;

        gold = data.gameData.gold;
		zuan = data.gameData.zuan;
        player_lv = data.gameData.player_lv;
        player_exp = data.gameData.player_exp;
        roleType = data.gameData.roleType;
        for( int x = 0; x < 5; x++ )
        {
            roleinfo[x] = data.gameData.roleinfo[x];
            Roledata[x].data = data.gameData.roledata[x].data;
            Roledata[x].Role_exp = data.gameData.roledata[x].Role_exp;
            Roledata[x].Role_lv = data.gameData.roledata[x].Role_lv;
            Roledata[x].Role_suo = data.gameData.roledata[x].Role_suo;
            Roledata[x].SkillLV_1 = data.gameData.roledata[x].SkillLV_1;
            Roledata[x].SkillLV_2 = data.gameData.roledata[x].SkillLV_2;
            Roledata[x].SkillLV_3 = data.gameData.roledata[x].SkillLV_3;
        }

        Player_Position = 0;
        musicSize = 1;
        player_roleID = data.gameData.player_roleID;
        GengHuanID = 0;

        UpGuankaID = 0;
        CurveGuanKaID = 0;
        GameBackTexiao = false;

        GuankaID = data.gameData.GuankaID;
        GuankaCoefficient = data.gameData.GuankaCoefficient;

        GameHitButton = true;

        for( int x = 0; x < 99; x++ )
        {
            guanka[x] = data.gameData.guanka[x];
        }

        monsterPosition1[0] = 1;
        monsterPosition1[1] = 3;
        monsterPosition1[2] = 4;

        monsterPosition2[0] = 0;
        monsterPosition2[1] = 2;
        monsterPosition2[2] = 3;
        monsterPosition2[3] = 4;
        monsterPosition2[4] = 5;

        monsterPosition3[0] = 1;
        monsterPosition3[1] = 4;
        monsterPosition3[2] = 5;

        monsterPosition4[0] = 0;
        monsterPosition4[1] = 1;
        monsterPosition4[2] = 4;
        monsterPosition4[3] = 6;
        monsterPosition4[4] = 7;

        monsterPosition5[0] = 0;
        monsterPosition5[1] = 1;
        monsterPosition5[2] = 2;
        monsterPosition5[3] = 3;
        monsterPosition5[4] = 5;
        monsterPosition5[5] = 6;
        monsterPosition5[6] = 7;
        monsterPosition5[7] = 8;

        monsterPosition6[0] = 1;
        monsterPosition6[1] = 2;
        monsterPosition6[2] = 4;
        monsterPosition6[3] = 7;
        monsterPosition6[4] = 8;

        monsterPosition7[0] = 3;
        monsterPosition7[1] = 4;
        monsterPosition7[2] = 7;

        monsterPosition8[0] = 3;
        monsterPosition8[1] = 4;
        monsterPosition8[2] = 5;
        monsterPosition8[3] = 6;
        monsterPosition8[4] = 8;

        monsterPosition9[0] = 4;
        monsterPosition9[1] = 5;
        monsterPosition9[2] = 7;

        buff_ZhengShang = 0;
        buff_ZhengGong = 0;
        buff_WuDi = false;
        buff_ZhengFang = 0;
        buff_HpUP = 0;
        buff_TimeHp = 0;
        buff_TimeHpBool = false;
        buff_hp = 0;
        buff_HuDun = 0;
        buff_HuDunBool = false;
        buff_fanshang = 0;

        for( int x = 0; x < selected.Length; x++ )
        {
            selected[x] = 0;
        }

        Invoke("InitItem", 0.5f);

        for( int x = 0; x < achievementSaveInfo.Length; x++ )            // 初始化成就
        {
            achievementSaveInfo[x].id = data.gameData.achievementSaveInfo[x].id;
            achievementSaveInfo[x].completeNum = data.gameData.achievementSaveInfo[x].completeNum;
            achievementSaveInfo[x].isComplete = data.gameData.achievementSaveInfo[x].isComplete;
        }

        oldTime_day = data.gameData.oldTime_day;
        oldTime_month = data.gameData.oldTime_month;
        oldTime_year = data.gameData.oldTime_year;

        CurDay_Net = 0;
        CurMouth_Net = 0;
        CurYear_Net = 0;  

        Invoke( "SetOnlineTimeLength", 60 );

        GameBuffUseNumber = 0;
        MonsterShuaXin = 0;
    }

    public void XinShouDate()                         // 初始化新手数据
    {
        Load();
        
        gold = 3000;
        data.gameData.gold = gold;

        player_lv = 1;
        player_exp = 0;

        data.gameData.player_lv = player_lv;
        data.gameData.player_exp = player_exp;

        Roledata[0].Role_lv = 1;
        Roledata[0].Role_exp = 0;
        Roledata[0].SkillLV_1 = 1;
        Roledata[0].SkillLV_2 = 1;
        Roledata[0].SkillLV_3 = 1;

        data.gameData.roledata[0] = Roledata[0];

        for( int x = 0; x < achievementSaveInfo.Length; x++ )            // 新手引导后 成就初始化
        {
            data.gameData.achievementSaveInfo[x].completeNum = 0;
            data.gameData.achievementSaveInfo[x].isComplete = 1;

            achievementSaveInfo[x].completeNum = 0;
            achievementSaveInfo[x].isComplete = 1;
        }

        Save();
    }

    public void Set_Music( bool play ) // 设置背景音乐
    {
        if( play == true )
        {
            _Music.Play();
        }
        else
        {
            _Music.Stop();
        }
    }

    public void SetXinShou()
    {
        Load();
        Xinshou = true;
        data.gameData.Xinshou = true;
        Save();
    }

    public void SetXinShou2()           // 第二次战斗的新手引导     
    {
        Load();
        Xinshou2 = true;
        data.gameData.Xinshou2 = true;
        Save();
    }

    public void SetTiyanLibao()        // 设置 体验礼包
    {
        Load();
        tiyan_key = false;
        data.gameData.tiyan_key = false;
        Save();
    }

    public void SetShouChongLibao()
    {
        Load();
        shouchong_key = false;                        // 首冲礼包结束
        data.gameData.shouchong_key = false;
        Save();
    }

    public int GetWLWexp( int lv )
    {
        int num = 0;

        for( int x = 0; x < 100; x++ )
        {
            if( lv == wlwdata[x].role_Lv )
            {
                num = wlwdata[x].role_Exp;
                break;
            }
        }

        return num;
    }

    public void SetGuanKaType( int id )         // 设置关卡的 状态
    {
        Load();

        if( id == 99 )
        {
            guanka[98].tongguan = true;
            data.gameData.guanka[98].tongguan = true;
            Save();
            return;
        }

        for( int x = 0; x < 99; x++ )
        {
            if( guanka[x].ID == id )
            {
                guanka[x].tongguan = true;
                guanka[x+1].suo = true;
                
                data.gameData.guanka[x].tongguan = true;
                data.gameData.guanka[x+1].suo = true;
            }
        }
        Save();
    }

    public void SetRoleID(int id)               //设置招募英雄
    {
        Load();
        player_roleID = id;
        data.gameData.player_roleID = id;
        Save();
    }

    public void SetRoleType()                   //设置角色类型已解锁
    {
        roleType = true;
        data.gameData.roleType = true;
        Save();
    }

    public void InitRoleData( int i, Role_Info info )
    {
        data.gameData.roleinfo[i] = info;
        Roledata[i].data = info;
        data.gameData.roledata[i].data = info;
    }

    private void SetWLWDate( int lv, int key ) // 设置 属性
    {
        Load();
        for( int x = 0; x < 100; x++ )
        {
            if( wlwdata[x].role_Lv == lv )
            {
                Roledata[key].data.role_Atk = (int)( wlwdata[x].role_Atk * Roledata[key].data.role_Gongji );
                data.gameData.roledata[key].data.role_Atk = Roledata[key].data.role_Atk;

                Roledata[key].data.role_Armor = (int)( wlwdata[x].role_Armor * Roledata[key].data.role_Fangyu );
                data.gameData.roledata[key].data.role_Armor = Roledata[key].data.role_Armor;

                Roledata[key].data.role_hp = (int)( wlwdata[x].role_hp * Roledata[key].data.role_Shengming );
                data.gameData.roledata[key].data.role_hp = Roledata[key].data.role_hp;
            }
        }
        Save();
    }

    public void SetRoleData(int type,int key, int Number = 0)
    {
        switch(type)                            //设置角色属性
        {
            case 1:                         
                Roledata[key].data.role_Atk += Number;
                data.gameData.roledata[key].data.role_Atk += Number;
                break;
            case 2:
                Roledata[key].data.role_Armor += Number;
                data.gameData.roledata[key].data.role_Armor += Number;
                break;
            case 3:
                Roledata[key].data.role_hp += Number;
                data.gameData.roledata[key].data.role_hp += Number;
                break;
            case 4:
                Roledata[key].Role_suo = true;
                data.gameData.roledata[key].Role_suo = true;
                Save();
                break;
            case 5:
                if(Roledata[key].Role_lv <= 99)
                {
                    Roledata[key].Role_lv += Number;
                    data.gameData.roledata[key].Role_lv += Number;
                }
                break;
            case 6:
                if( Roledata[key].Role_lv <= 99 )
                {
                    Roledata[key].Role_exp = Number;
                    data.gameData.roledata[key].Role_exp = Number;

                }
                break;
            case 7:
                SetWLWDate( Roledata[key].Role_lv, key );
                break;
        }

        if(type == 4)
        {
            AchievementStatic.instance.Set(AchievementType.UnlockRole, key+1001);
        }else if(type == 5)
        {
            
        }
    }                                      

    public void SetGuankaCoefficient()
    {
        Load();
        GuankaCoefficient = GuankaCoefficient + 0.5f;
        data.gameData.GuankaCoefficient = data.gameData.GuankaCoefficient + 0.5f;
        Save();
    }

    public void SetGuankaID( int id )
    {
        Load();

        if(id == 100)            //判断是否是第二圈
        {
            GuankaID = 1;
            data.gameData.GuankaID = 1;
            Save();

            InfoGuankaSuo();       //初始化关卡
            SetGuankaCoefficient();
        }
        else
        {
            GuankaID = id;
            data.gameData.GuankaID = id;
        }
        Save();
    }

    private void InfoGuankaSuo()
    {
        Load();
        for(int x = 0; x < 99; x++)
        {
            if(x == 0)
            {
                guanka[x].suo = true;
                data.gameData.guanka[x].suo = true;
            }
            else
            {
                guanka[x].suo = false;
                data.gameData.guanka[x].suo = false;
            }
            guanka[x].tongguan = false;
            data.gameData.guanka[x].tongguan = false;
        }

        Save();
    }

    public void AddGold(int gold_num)               // 增加 金币
    {
        data.gameData.gold += gold_num;
        gold = gold + gold_num;
    }

    public void AddGold2( int gold_num ) 
    {
        data.gameData.gold += gold_num;
        gold = gold + gold_num;

        Save();
    }

    public void ChengjiuGold( int gold_num )
    {
        AchievementStatic.instance.Set( AchievementType.GetGoldNum, gold_num );
    }

    public bool UseGold(int num)                     // 使用金币
    {
        if((gold - num) >= 0)
        {
            gold = gold - num;
            data.gameData.gold = gold;
            Save();
            return true;
        }
        return false;
    }

    public void AddZuan(int zuan_num)               //增加 钻石
    {
        Load();
        data.gameData.zuan += zuan_num;
        zuan = zuan + zuan_num;
        zuanIsChance = true;
        Save();
    }

    public bool UseZuan(int Zuan_num)               // 使用钻石
    {
        Load();
        if( (zuan - Zuan_num) >= 0)
        {
            data.gameData.zuan -= Zuan_num;
            zuan = zuan - Zuan_num;
            Save();
            zuanIsChance = true;
            return true;
        }
        return false;
    }

    public int ReturnExp(int lv)                     // 获得角色经验值
    {
        int ex = 0;
        for(int x = 0; x < lv_exp.Length; x++)
        {
            if(lv_exp[x]._Lv == lv)
            {
                ex = lv_exp[x]._Exp;
                break;
            }
        }
        return ex;
    }

    public void SetPlayerLv(int LvNumber = 1)              //设置角色等级
    {
        if(player_lv <= 99)
        {
            player_lv = player_lv + LvNumber;
            data.gameData.player_lv = data.gameData.player_lv + LvNumber;
            AchievementStatic.instance.Set( AchievementType.PlayerLevel, player_lv );
        }
    }
    public void SetExpNumber( int expNumber )              
    {
        player_exp = expNumber;
        data.gameData.player_exp = expNumber;
    }

    // 获得经验
    public bool AddExp(int num)                            
    {
        if(player_lv >= 100)
        {
            return false;
        }
        int newExp = player_exp + num;
        int LevelExp = ReturnExp( player_lv ); // 升级需要的经验

        if( newExp > LevelExp ) // 超出当前等级的经验值
        {
            SetExpNumber( newExp - LevelExp );
            SetPlayerLv( 1 );
            return true;
        }
        else if( newExp == LevelExp )
        {
            SetExpNumber( 0 );
            SetPlayerLv( 1 );
            return true;
        }
        else
        {
            SetExpNumber( newExp );
        }
        return false; // 未升级
    }

	private float GetSkillXishu(int id)
    {
        float value = 0;
        for(int x = 0; x < 15; x++)
        {
            if(skilldate[x].ID == id)
            {
                value = skilldate[x].ShengJiXishu;
                return value;
            }
        }
        return value;
    }

    public void SetSkillLv( int key,int type,int Skillid )          // 技能 等级 提升
    {
        if(type == 1)
        {
            Roledata[key].SkillLV_1++;
            Roledata[key].data.role_SkillXishu_1 = Roledata[key].data.role_SkillXishu_1 + GetSkillXishu(Skillid);
            data.gameData.roledata[key].SkillLV_1 = Roledata[key].SkillLV_1;
            data.gameData.roledata[key].data.role_SkillXishu_1 = Roledata[key].data.role_SkillXishu_1;
        }else if(type == 2)
        {
            Roledata[key].SkillLV_2++;
            Roledata[key].data.role_SkillXishu_2 = Roledata[key].data.role_SkillXishu_2 + GetSkillXishu(Skillid);
            data.gameData.roledata[key].SkillLV_2 = Roledata[key].SkillLV_2;
            data.gameData.roledata[key].data.role_SkillXishu_2 = Roledata[key].data.role_SkillXishu_2;
        }
        else
        {
            Roledata[key].SkillLV_3++;
            Roledata[key].data.role_SkillXishu_3 = Roledata[key].data.role_SkillXishu_3 + GetSkillXishu(Skillid);
            data.gameData.roledata[key].SkillLV_3 = Roledata[key].SkillLV_3;
            data.gameData.roledata[key].data.role_SkillXishu_3 = Roledata[key].data.role_SkillXishu_3;
        }

        Save();
    }

    public void AddWLWExpLv_10( int key ) // 增加 10级 英雄等级 
    {
        Load();
        if( Roledata[key].Role_lv < 90 )
        {
            Roledata[key].Role_lv = Roledata[key].Role_lv + 10;
            data.gameData.roledata[key].Role_lv = data.gameData.roledata[key].Role_lv + 10;
            Save();
        }
        else
        {
            Roledata[key].Role_lv = 100;
            data.gameData.roledata[key].Role_lv = 100;
            Save();
        }
        SetWLWDate( Roledata[key].Role_lv, key );
    }

    public bool AddWLWExp( int key, int num )// 经验系统 
    {
        if( Roledata[key].Role_lv >= 100 )
        {
            return false;
        }
        int newExp = Roledata[key].Role_exp + num;
        int LevelExp = GetWLWexp( Roledata[key].Role_lv + 1 );

        if( newExp > LevelExp ) // 超出当前等级的经验值
        {
            SetRoleData( 6, key, newExp - LevelExp );
            SetRoleData( 5, key, 1 );
            SetRoleData( 7, key, 0 );
            return true;
        }
        else if( newExp == LevelExp )
        {
            SetRoleData( 6, key, 0 );
            SetRoleData( 5, key, 1 );
            SetRoleData( 7, key, 0 );
            return true;
        }
        else
        {
            SetRoleData( 6, key, newExp );
            return false; // 未升级
        }
    }

    public void Load()
    {
        data.Load();
    }

    public void Save()
    {
        data.Save();
    }

    public void Savedata()
    {
        Load();
        data.gameData.player_lv = player_lv;
        data.gameData.player_exp = player_exp;

        data.gameData.gold = gold;

        data.gameData.GuankaID = GuankaID;
        data.gameData.roledata = (RoleData[])Roledata.Clone();

        int roleIndex = player_roleID - 1001;
        data.gameData.roledata[roleIndex].data = Roledata[roleIndex].data;
        data.gameData.roledata[roleIndex].Role_exp = Roledata[roleIndex].Role_exp;
        data.gameData.roledata[roleIndex].Role_lv = Roledata[roleIndex].Role_lv;

        AchievementStatic.instance.Set( AchievementType.RoleLevel, Roledata[roleIndex].Role_lv );
        for( int i = 0; i < achievementSaveInfo.Length; i++ )
        {
            data.gameData.achievementSaveInfo[i] = achievementSaveInfo[i];
        }

        Save();
    }

    private void InitItem()          // 初始化物品
    {
        for( int i = 0; i < itemID.Length; i++ )
        {
            itemID[i] = data.gameData.itemID[i];
            itemNum[i] = data.gameData.itemNum[i];
        }
        ListAddItem();
    }

    private void ListAddItem() // 添加到 列表
    {
        itemList.Clear();
        for( int i = 0; i < itemID.Length; i++ )
        {
            if( itemID[i] == -1 )
            {
                break;
            }
            for( int j = 0; j < itemDate.Length; j++ )
            {
                if( itemDate[j].ID == itemID[i] )
                {
                    itemList.Add( itemDate[j] );
                    break;
                }
            }
        }
    }

    public bool CheckItem() // 判断列表是否已满
    {
        if( itemList.Count >= 48 )
        {
            return true;
        }
        return false;
    }

    public void AddItem( int itemId, int itemNum )// 获得 物品
    {
        data.Load();
        for( int i = 0; i < itemDate.Length; i++ )
        {
            if( itemDate[i].ID == itemId )
            {
                if( itemList.Contains( itemDate[i] ) ) // 已拥有
                {
                    for( int j = 0; j < itemID.Length; j++ )
                    {
                        if( itemID[j] == itemId )
                        {
                            for( int k = j; k < itemID.Length - 1; k++ ) // 判断最后一个相同的物品位置
                            {
                                if( itemID[j + 1] == itemId )
                            {
                                j++;
                            }
                            else if( itemID[j + 1] != itemId )
                            {
                                break;
                            }
                        }
                        this.itemNum[j] += itemNum;
                        data.gameData.itemNum[j] = this.itemNum[j];
                        if( this.itemNum[j] > 99 && !CheckItem() ) // 大于99个
                        {
                            InsertEmptySlot( j );
                            // 直接作为新物品处理
                            itemID[j] = itemID[j + 1];
                            this.itemNum[j + 1] = this.itemNum[j + 1] - 99;
                            this.itemNum[j] = 99;
                            ListAddItem();

                            data.gameData.itemID[j] = itemID[j];
                            data.gameData.itemID[j + 1] = itemID[j + 1];
                            data.gameData.itemNum[j + 1] = this.itemNum[j + 1];
                            data.gameData.itemNum[j] = this.itemNum[j];
                        }
                        else if( this.itemNum[j] > 99 && CheckItem() ) // 大于99个
                        {
                            this.itemNum[j] = 99;
                            data.gameData.itemNum[j] = this.itemNum[j];
                        }
                        break;
                    }
                }
                }
                else // 新物品
                {
                    if( CheckItem() ) // 列表已满
                        return;
                    itemList.Add( itemDate[i] );
                    for( int j = 0; j < itemID.Length; j++ )
                    {
                        if( itemID[j] == -1 )
                        {
                            itemID[j] = itemId;
                            this.itemNum[j] = itemNum;

                            data.gameData.itemID[j] = itemID[j];
                            data.gameData.itemNum[j] = this.itemNum[j];
                            break;
                        }
                    }
                }
                break;
            }
        }
        data.Save();
    }

    private void InsertEmptySlot( int index )
    {
        for( int i = index; i < itemID.Length; i++ )
        {
            if( itemID[i] == -1 )           // 发现 空物品
            {
                for( int j = i; j > index; j-- )
                {
                    int id = itemID[j];      // 替换
                    itemID[j] = itemID[j - 1];
                    itemID[j - 1] = id;

                    int num = itemNum[j];
                    itemNum[j] = itemNum[j - 1];
                    itemNum[j - 1] = num;

                    int savedId = data.gameData.itemID[j];      // 替换数据
                    data.gameData.itemID[j] = data.gameData.itemID[j - 1];
                    data.gameData.itemID[j - 1] = savedId;

                    int savedNum = data.gameData.itemNum[j];
                    data.gameData.itemNum[j] = data.gameData.itemNum[j - 1];
                    data.gameData.itemNum[j - 1] = savedNum;
                }
                break;
            }
        }
    }

    public void UseItem( int itemId, int itemNum = 1 ) // 使用物品
    {
        data.Load();

        for( int i = 0; i < itemID.Length; i++ )
        {
            if( itemID[i] == itemId )           // 找到相同ID
            {
                this.itemNum[i] -= itemNum;
                data.gameData.itemNum[i] = this.itemNum[i];

                if( this.itemNum[i] <= 0 )
                {
                    itemID[i] = -1;
                    this.itemNum[i] = -1;
                    data.gameData.itemID[i] = itemID[i];
                    data.gameData.itemNum[i] = this.itemNum[i];

                    Sort();

                    for( int j = 0; j < itemDate.Length; j++ )
                    {
                        if( itemDate[j].ID == itemId )
                        {
                            itemList.Remove( itemDate[j] );
                            break;
                        }
                    }
                }
                break;
            }
        }
        data.Save();
    }

    public int FingItemNum( int itemId )
    {
        for( int i = 0; i < itemID.Length; i++ )
        {
            if( itemID[i] == itemId )
            {
                return itemNum[i];
            }
        }
        return 0;
    }

    private void Sort() // 清除空物品
    {
        for( int i = 0; i < itemID.Length - 1; i++ )
        {
            if( itemID[i] == -1 && itemID[i + 1] != -1 )
            {
                itemID[i] = itemID[i + 1];
                itemID[i + 1] = -1;
                data.gameData.itemID[i] = data.gameData.itemID[i + 1];
                data.gameData.itemID[i + 1] = -1;
            }
        }
        for( int i = 0; i < itemNum.Length - 1; i++ )
        {
            if( itemNum[i] == -1 && itemNum[i + 1] != -1 )
            {
                itemNum[i] = itemNum[i + 1];
                itemNum[i + 1] = -1;
                data.gameData.itemNum[i] = data.gameData.itemNum[i + 1];
                data.gameData.itemNum[i + 1] = -1;
            }
        }
    }

    public void AchievementStateSet( int id, int isComplete )
    {
        for( int i = 0; i < achievementSaveInfo.Length; i++ ) // 成就id
        {
            if( achievementSaveInfo[i].id == id )
            {
                achievementSaveInfo[i].isComplete = isComplete;
                data.gameData.achievementSaveInfo[i].isComplete = achievementSaveInfo[i].isComplete;
                break;
            }
        }
    }

    public bool KillMonster( int i )
    {
        bool achievementIsComplete = false;
        achievementSaveInfo[i].completeNum += 1;
        data.gameData.achievementSaveInfo[i].completeNum = achievementSaveInfo[i].completeNum;
        if( achievementSaveInfo[i].completeNum >= achievementDate[i].number && ( achievementSaveInfo[i].isComplete == 1 ) )
        {
            achievementSaveInfo[i].isComplete = 2;
            data.gameData.achievementSaveInfo[i].isComplete = achievementSaveInfo[i].isComplete;
            achievementIsComplete = true;
        }

        if( achievementIsComplete )
        {
            return true;
        }
        return false;
    }

    public bool LevelChange( int i, int lv )
    {
        bool achievementIsComplete = false;
        if( achievementSaveInfo[i].completeNum < lv )
        {
            achievementSaveInfo[i].completeNum = lv;
        }
        if( achievementSaveInfo[i].completeNum >= achievementDate[i].number && ( achievementSaveInfo[i].isComplete == 1 ) )
        {
            achievementSaveInfo[i].isComplete = 2;
            data.gameData.achievementSaveInfo[i].isComplete = achievementSaveInfo[i].isComplete;
            achievementIsComplete = true;
        }

        if( achievementIsComplete )
        {
            return true;
        }
        return false;
    }

    public bool Compare( int i, int num )
    {
        bool achievementIsComplete = false;
        achievementSaveInfo[i].completeNum = num;

        data.gameData.achievementSaveInfo[i].completeNum = achievementSaveInfo[i].completeNum;
        if( achievementSaveInfo[i].completeNum == achievementDate[i].number && ( achievementSaveInfo[i].isComplete == 1 ) )
        {
            achievementSaveInfo[i].isComplete = 2;
            data.gameData.achievementSaveInfo[i].isComplete = achievementSaveInfo[i].isComplete;
            achievementIsComplete = true;
        }

        if( achievementIsComplete )
        {
            return true;
        }
        return false;
    }

    public bool GetGold( int i, int num )
    {
        bool achievementIsComplete = false;
        achievementSaveInfo[i].completeNum += num;
        data.gameData.achievementSaveInfo[i].completeNum = achievementSaveInfo[i].completeNum;
        if( achievementSaveInfo[i].completeNum >= achievementDate[i].number && ( achievementSaveInfo[i].isComplete == 1 ) )
        {
            achievementSaveInfo[i].isComplete = 2;
            data.gameData.achievementSaveInfo[i].isComplete = achievementSaveInfo[i].isComplete;
            achievementIsComplete = true;
        }

        if( achievementIsComplete )
        {
            return true;
        }

        return false;
    }

    public void UpdataTime()
    {
        data.Load();
        oldTime_day = CurDay_Net;
        oldTime_month = CurMouth_Net;
        oldTime_year = CurYear_Net;

        data.gameData.oldTime_day = oldTime_day;
        data.gameData.oldTime_month = oldTime_month;
        data.gameData.oldTime_year = oldTime_year;
        data.Save();
    }

    public void UpdateAchievementDateLoginDays()
    {
        data.Load();
        for( int i = 0; i < achievementDate.Length; i++ )
        {
            if( achievementDate[i].achievementType == AchievementType.LoginDays )
            {
                achievementSaveInfo[i].completeNum = 0;
                achievementSaveInfo[i].isComplete = 1;

                data.gameData.achievementSaveInfo[i].completeNum = achievementSaveInfo[i].completeNum;
                data.gameData.achievementSaveInfo[i].isComplete = achievementSaveInfo[i].isComplete;
            }
        }

        data.Save();
    }

    public bool AchievementDateLoginDays( int i, int num = 1 )
    {
        bool achievementIsComplete = false;
        achievementSaveInfo[i].completeNum += num;
        data.gameData.achievementSaveInfo[i].completeNum = achievementSaveInfo[i].completeNum;
        if( achievementSaveInfo[i].completeNum == achievementDate[i].number && ( achievementSaveInfo[i].isComplete == 1 ) )
        {
            achievementSaveInfo[i].isComplete = 2;
            data.gameData.achievementSaveInfo[i].isComplete = achievementSaveInfo[i].isComplete;
            achievementIsComplete = true;
        }
        if( achievementIsComplete )
        {
            return true;
        }
        return false;
    }

    public void SetOnlineTimeLength()
    {
        AchievementStatic achievementStatic = AchievementStatic.instance;
        if( achievementStatic != null )
        {
            achievementStatic.Set( AchievementType.OnlineTimeLength, 1 );
            Invoke( "SetOnlineTimeLength", 60 );
        }
        else
        {
            Invoke( "SetOnlineTimeLength", 5f );
        }
    }

    public void SetOnlineTime()
    {
        data.Load();
        for( int i = 0; i < achievementDate.Length; i++ )
        {
            if( achievementDate[i].achievementType == AchievementType.OnlineTimeLength )
            {
                achievementSaveInfo[i].completeNum = 0;
                achievementSaveInfo[i].isComplete = 1;
                data.gameData.achievementSaveInfo[i].completeNum = achievementSaveInfo[i].completeNum;
                data.gameData.achievementSaveInfo[i].isComplete = achievementSaveInfo[i].isComplete;
            }
        }
        data.Save();
    }

    // Update is called once per frame
    void Update()
    {
#if UNITY_EDITOR
        if( Input.GetKeyDown( KeyCode.A ) )
        {
            AddGold( 10000 );
            ChengjiuGold( 10000 );
        }
#endif
	}
}
