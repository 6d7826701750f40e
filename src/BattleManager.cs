/*
 * Runs a battle scene through a singleton that is looked up lazily. On Awake it sets flags on the
 * Player singleton, spawns the hero at a random room marker, and splits the current stage's wave
 * records into boss waves and normal waves. Each RefreshMonsters2 call spawns one normal wave from
 * the front of a queue; InfoBossMonster spawns the first boss wave. Every monster's stats are
 * scaled by stage data, per-monster coefficients and the stage coefficient. Spawned monsters go
 * into the list that the AI components read through getEnemies and getMonsters, and RemoveSoldier
 * drops them as they die.
 */
using UnityEngine;
using System.Collections;

public class BattleManager : MonoBehaviour {
	/// <summary>
	/// Activated in Awake only when the Player has neither GameBackTexiao nor Xinshou set.
	/// </summary>
	public GameObject xinshou;
	static private BattleManager instance;

	/// <summary>
	/// Live spawned monsters, normal and boss alike; monster names are derived from its count.
	/// </summary>
	private ArrayList _monsters;
	/// <summary>
	/// Wave records of Type 1 for the current stage; InfoBossMonster empties it completely.
	/// </summary>
	private ArrayList _BossMonsters;
	private ArrayList _players;

    /// <summary>
    /// Non-boss wave records in Player.monsternum order, used as a queue: RefreshMonsters2 consumes
    /// index 0 on each call.
    /// </summary>
    private ArrayList _listMonsters;
	private int _listNumber;
	/// <summary>
	/// Room the hero spawned in, in the range 0 to _maxRoom - 1.
	/// </summary>
	private int _bronRoom;			
	/// <summary>
	/// Exclusive upper bound for the hero room, so the scene needs markers R_0 to R_(_maxRoom-1).
	/// </summary>
	public int _maxRoom;			
	public int _monsterRoomCount;	
	public int _monsterCount;		
	/// <summary>
	/// Number of RefreshMonsters2 calls so far, exposed by GetShuaXinKey.
	/// </summary>
	private int _MonsterShuaXin;
	
	private static int _factor = 9;
	
	/// <summary>
	/// Searches the scene only while the cached reference is null; if no BattleManager is found it
	/// logs an error and returns null.
	/// </summary>
	static public BattleManager GetInstance()
	{
		if(instance == null){
			instance=(BattleManager)FindObjectOfType(typeof(BattleManager));
			if(!instance){
				Debug.LogError("Can not find the BattleManager,please add it on game object!");
			}
		}
		return instance;
	}

    /// <summary>
    /// Order matters here: the lists must exist before RefreshPlayer adds the hero and InfoList
    /// fills the queues, and both must finish before the delayed KaishiGame reads _listMonsters[0].
    /// </summary>
    void Awake()
    {
        Player.GetInstance().Set_Music(false);
        Player.GetInstance().Boss_ShuaXin = true;
        Player.GetInstance().skillRole = true;
        Player.GetInstance().buffButton = true;
        Player.GetInstance().IsGameJiangli = true;
		_players = new ArrayList();
		_BossMonsters = new ArrayList ();    
		_listMonsters = new ArrayList ();   
		_listNumber = 0;
		_MonsterShuaXin = 0;
        _monsters = new ArrayList();
        RefreshPlayer();
        InfoList();
        // There are three start paths. With the return effect, the role is revealed after 1.5 s
        // and the wave starts 1 s after that. With Xinshou set, the wave starts after 1 s.
        // Otherwise the xinshou object is shown and no wave is started here.
        if (Player.GetInstance().GameBackTexiao)
        {            
            // Requires the scene path Gameui/Yun/Yun2.
            GameObject Gameui = GameObject.Find("Gameui");
            GameObject Yun2 = Gameui.transform.Find("Yun").gameObject.transform.Find("Yun2").gameObject;
            Yun2.SetActive(true);
            GameObject roles = _players[0] as GameObject;
            Invoke("XianShiRole", 1.5f);
        }
        else if (Player.GetInstance().Xinshou)
        {
            Invoke("KaishiGame", 1f);
        }
        else
        {
            xinshou.SetActive(true);
        }
        // Requires a scene object named Music2 that carries a Music2 component.
        GameObject music2 = GameObject.Find("Music2");
        Music2 music = music2.GetComponent<Music2>();
        music.SetMusic(0);
		Debug.Log("BattleManager started!");
	}

    private void SetTeXiao()
    {
        GameObject roles = _players[0] as GameObject;
        RoleScale rs = roles.GetComponent<RoleScale>();
        rs.SetScale(false);
        rs.SetRuChang(false);
        rs.SetChuChang(true);
        rs.SetRoleChuChang(false);
        Invoke("XianShiRole", 2f);
    }

    /// <summary>
    /// Reached by Invoke from Awake; it shows the hero through its RoleScale and schedules
    /// KaishiGame 1 s later.
    /// </summary>
    private void XianShiRole()
    {
        GameObject roles = _players[0] as GameObject;
        RoleScale rs = roles.GetComponent<RoleScale>();
        rs.SetScale(true);
        rs.SetChuChang(false);
        rs.SetChuChang(true);
        Invoke("KaishiGame", 1f);
    }

    /// <summary>
    /// Spawns the first normal wave and resets the run's exp and gold. It clears GameBackTexiao, so
    /// a later Awake takes one of the other branches.
    /// </summary>
    public void KaishiGame()
    {
        RefreshMonsters2();
        Player.GetInstance().MoniExp = 0;
        Player.GetInstance().MoniGold = 0;
        Player.GetInstance().GameBackTexiao = false;
        
    }

	/// <summary>
	/// 初始化玩家位置，并添加到玩家集合中
	/// </summary>
	public void RefreshPlayer()
	{
		// Integer Random.Range excludes the maximum: with _maxRoom 4 the room is 0 to 3. It is
		// stored in Player_Position so that GetPosition can pick the monster room relative to it.
		_bronRoom = Random.Range(0, _maxRoom);
        Player.GetInstance().Player_Position = _bronRoom;
		Transform playerBorn = GameObject.Find("R_" + _bronRoom.ToString()).transform;
        // The prefab path comes from the role ID: for example, role 1003 loads "Roles/Heros/1003".
        string path = "Roles/Heros/" + Player.GetInstance().player_roleID.ToString();
		var player = Instantiate(Resources.Load(path), playerBorn.position, playerBorn.rotation) as GameObject;
        Player p = Player.GetInstance();
        Soldier ssp = player.GetComponent<Soldier>();
        // Roledata is indexed by roleID - 1001, so role 1003 reads row 2; role IDs below 1001 or
        // past the table's end fail here.
        int xx=p.player_roleID-1001;
        ssp.life = p.Roledata[xx].data.role_hp;
        ssp.MaxLife = p.Roledata[xx].data.role_hp;
        ssp.Armor = p.Roledata[xx].data.role_Armor;
        ssp.Baoji = p.Roledata[xx].data.role_BaoJi;
        ssp.ShanBi = p.Roledata[xx].data.role_ShanBi;
        ssp.Power = p.Roledata[xx].data.role_Atk;
        _players.Add(player);
	}

    /// <summary>
    /// Spawns only the first boss wave record, then clears every boss record, so GetBossCount
    /// returns 0 afterwards. Unlike RefreshMonsters2, it does not write the chosen room back to
    /// Player_Position.
    /// </summary>
    public void InfoBossMonster()
    {
        Player Ps = Player.GetInstance();
        int k = GetPosition(Ps.Player_Position);
        Transform enemyBorn = GameObject.Find("R_" + k.ToString()).transform;
        if (_BossMonsters.Count != 0)
        {
            GuankaMonsterNumber wave = (GuankaMonsterNumber)_BossMonsters[0];
            if (wave.monsterNumber_1 > 0)
            {
                for (int i = 0; i < wave.monsterNumber_1; i++)
                {
                    // Each axis offset is 1 to 10, always positive, so monsters land in the +x/+z
                    // quadrant next to the marker.
                    Vector3 ss = new Vector3(Random.Range(1f, 10f), 0f, Random.Range(1f, 10f));
                    string path = "Roles/Monsters/" + wave.monsterID_1.ToString();
                    var monster = Instantiate(Resources.Load(path), enemyBorn.position + ss, enemyBorn.rotation) as GameObject;
                    SetBossMonsterdata(monster, wave.monsterID_1);
                }
            }
            if (wave.monsterNumber_2 > 0)
            {
                for (int i = 0; i < wave.monsterNumber_2; i++)
                {
                    Vector3 ss = new Vector3(Random.Range(1f, 10f), 0f, Random.Range(1f, 10f));
                    string path = "Roles/Monsters/" + wave.monsterID_2.ToString();
                    var monster = Instantiate(Resources.Load(path), enemyBorn.position + ss, enemyBorn.rotation) as GameObject;
                    SetBossMonsterdata(monster, wave.monsterID_2);
                }
            }
            if (wave.monsterNumber_3 > 0)
            {
                for (int i = 0; i < wave.monsterNumber_3; i++)
                {
                    Vector3 ss = new Vector3(Random.Range(1f, 10f), 0f, Random.Range(1f, 10f));
                    string path = "Roles/Monsters/" + wave.monsterID_3.ToString();
                    var monster = Instantiate(Resources.Load(path), enemyBorn.position + ss, enemyBorn.rotation) as GameObject;
                    SetBossMonsterdata(monster, wave.monsterID_3);
                }
            }
        }
        // Runs even when the list was already empty.
        _BossMonsters.RemoveRange(0, _BossMonsters.Count);
    }

    public int GetBossCount()
    {
        return _BossMonsters.Count;
    }

    public int GetlistCount()
    {
        return _listMonsters.Count;
    }

    /// <summary>
    /// id is the monster type used for the coefficient lookups. A Soldier whose id is 6 gets scale
    /// 1.2, and every other monster gets scale 2.
    /// </summary>
    public void SetBossMonsterdata(GameObject monster,int id)
    {
        if (monster.GetComponent<Soldier>().id == 6)
        {
            monster.transform.localScale = new Vector3(1.2f,1.2f,1.2f);
        }
        else
        {
            monster.transform.localScale = new Vector3(2, 2, 2);
        }
        
        Player p = Player.GetInstance();
        Soldier s = monster.GetComponent<Soldier>();
        // monsterdate is indexed by GuankaID - 1. For example, Bosshp 1000, hp coefficient 1.5 and
        // GuankaCoefficient 1.2 give a life of (int)1800; the cast truncates any fraction.
        int xx = p.GuankaID - 1;
        float k = GetCoefficient(id, 1);
        float k2 = GetCoefficient(id, 2);
        float k3=GetCoefficient(id,3);
        s.life = (int)(p.monsterdate[xx].Bosshp * k3 * p.GuankaCoefficient);
        s.MaxLife = (int)(p.monsterdate[xx].Bosshp * k3 * p.GuankaCoefficient);
        s.Armor = (int)(p.monsterdate[xx].BossArmor * k2 * p.GuankaCoefficient);
        s.Power = (int)(p.monsterdate[xx].BossAtk * k * p.GuankaCoefficient);
        // Crit and dodge are scaled by the stage coefficient only, not by the per-monster
        // coefficients.
        s.Baoji = p.monsterdate[xx].BossBaoji * p.GuankaCoefficient;
        s.ShanBi = p.monsterdate[xx].BossShanbi * p.GuankaCoefficient;                
        _monsters.Add(monster);
        // Names run Monster1, Monster2 and so on, from the count after the add; after removals a
        // name can repeat.
        monster.name = "Monster"+ _monsters.Count.ToString();
    }

    /// <summary>
    /// Keeps the Player.monsternum entries whose ID equals GuankaID. Type 1 goes to the boss queue
    /// and any other type to the normal queue, in array order.
    /// </summary>
    private void InfoList()
    {
        Player Ps = Player.GetInstance();
        for (int i = 0; i < Ps.monsternum.Length; i++)
        {
            if (Ps.GuankaID == Ps.monsternum[i].ID)
            {
                GuankaMonsterNumber monstertype = Ps.monsternum[i];
                if (monstertype.Type == 1)
                {
                    _BossMonsters.Add(monstertype);
                }
                else
                {
                    _listMonsters.Add(monstertype);
                }
            }
        }
    }

    /// <summary>
    /// Picks a room from the current Player_Position and writes it back, so each wave's room is
    /// drawn relative to the previous wave's room.
    /// </summary>
    public void RefreshMonsters2()
    {
        Player p = Player.GetInstance();
        _MonsterShuaXin++;
        int k = GetPosition(p.Player_Position);
        p.Player_Position = k;
        Transform enemyBorn = GameObject.Find("R_" + k).transform;
        // Callers must check GetlistCount() first, because indexing an empty ArrayList throws.
        GuankaMonsterNumber wave = (GuankaMonsterNumber)_listMonsters[0];
        if (wave.monsterNumber_1 > 0)
        {
            for (int i= 0; i < wave.monsterNumber_1; i++)
            {
                 Vector3 ss = new Vector3(Random.Range(1f, 10f), 0f, Random.Range(1f, 10f));
                string path = "Roles/Monsters/" + wave.monsterID_1.ToString();
                var monster = Instantiate(Resources.Load(path), enemyBorn.position+ss, enemyBorn.rotation) as GameObject;
                SetMonsterdata(monster, wave.monsterID_1);
            }
        }

        if (wave.monsterNumber_2 > 0)
        {
            for (int i = 0; i < wave.monsterNumber_2; i++)
            {
               Vector3 ss = new Vector3(Random.Range(1f, 10f), 0f, Random.Range(1f, 10f));
                string path = "Roles/Monsters/" + wave.monsterID_2.ToString();
                var monster = Instantiate(Resources.Load(path), enemyBorn.position+ss, enemyBorn.rotation) as GameObject;
                SetMonsterdata(monster, wave.monsterID_2);
            }
        }

        if (wave.monsterNumber_3 > 0)
        {
            for (int i = 0; i < wave.monsterNumber_3; i++)
            {
               Vector3 ss = new Vector3(Random.Range(1f, 10f), 0f, Random.Range(1f, 10f));
                string path = "Roles/Monsters/" + wave.monsterID_3.ToString();
                var monster = Instantiate(Resources.Load(path), enemyBorn.position+ss, enemyBorn.rotation) as GameObject;
                SetMonsterdata(monster, wave.monsterID_3);
            }
        }
        // Dropping index 0 advances the queue, so the next call spawns the next wave.
        _listMonsters.RemoveAt(0);
        // Outside Xinshou mode the tutorial counter steps up once per wave; on reaching 5 it is
        // pinned to 99 and later waves leave it unchanged. For example, 3 becomes 4, and 4 becomes
        // 5 and then 99.
        if (!p.Xinshou)
        {
            if (Player.GetInstance().Xinshou_key == 99)
            {
                return;
            }
            p.Xinshou_key++;
            if (Player.GetInstance().Xinshou_key == 5)
            {
                Player.GetInstance().Xinshou_key = 99;
            }
        }
    }


    /// <summary>
    /// Uses the same formula as SetBossMonsterdata, but with the Monster* stage fields and without
    /// rescaling the model.
    /// </summary>
    public void SetMonsterdata(GameObject monster, int id)
    {
        Player p = Player.GetInstance();
        Soldier s = monster.GetComponent<Soldier>();
        int xx =p.GuankaID -1;
        float k = GetCoefficient(id,1);
        float k2 = GetCoefficient(id, 2);
        float k3 = GetCoefficient(id, 3);

        s.life = (int)(p.monsterdate[xx].MonsterHp * k3 * p.GuankaCoefficient);
        s.MaxLife = (int)(p.monsterdate[xx].MonsterHp * k3 * p.GuankaCoefficient);
        s.Armor = (int)(p.monsterdate[xx].MonsterArmor * k2 * p.GuankaCoefficient);
        s.Power = (int)(p.monsterdate[xx].MonsterAtk*k * p.GuankaCoefficient);
        s.Baoji = p.monsterdate[xx].MonsterBaoJi * p.GuankaCoefficient;
        s.ShanBi = p.monsterdate[xx].MonsterShanBi * p.GuankaCoefficient;        
        _monsters.Add(monster);
        monster.name = "Monster" + _monsters.Count.ToString();
    }

    /// <summary>
    /// Scans all of monsterinfo, and the last record with a matching ID wins. Type 1 selects
    /// attack, type 2 armor, and any other value hp. With no match it returns 0, which zeroes the
    /// stat it multiplies.
    /// </summary>
    private float GetCoefficient(int id,int type)
    {
        float coefficient = 0f;
        Player ps= Player.GetInstance();
        for (int i = 0; i < ps.monsterinfo.Length; i++)
        {
            if (ps.monsterinfo[i].ID == id)
            {
                if (type == 1)
                {
                    coefficient = ps.monsterinfo[i].atkCoefficient;
                }
                else if (type == 2)
                {
                    coefficient = ps.monsterinfo[i].armorCoefficient;
                }
                else
                {
                    coefficient = ps.monsterinfo[i].hpCoefficient;
                }
            }
        }
        return coefficient;
    }

    /// <summary>
    /// Removes by GameObject; this does nothing if the object is not in the list.
    /// </summary>
    public void RemoveSoldier(Soldier soldier)
	{

        _monsters.Remove(soldier.gameObject);
	}

	public void RemoveAllMonster()
	{
        _monsters.RemoveRange(0, _monsters.Count);
	}

	/// <summary>
	/// An entity tagged Player gets the monster list and every other entity gets the player list.
	/// Both are the manager's own ArrayLists, so callers that change them change the manager's
	/// state.
	/// </summary>
	public ArrayList getEnemies(BattleEntity battleEnt)
    {
        if (battleEnt.gameObject.tag == "Player")
        {
            return _monsters;
        }
        return _players;
    }

	public ArrayList getMonsters(){
		return _monsters;
	}
	 
	public ArrayList getPlayer(){
		return _players;
	}

    /// <summary>
    /// Picks a random entry from the room table for key 0 to 8. Any other key returns room 0, and
    /// an empty table throws when indexed.
    /// </summary>
    private int GetPosition(int key)
    {
        Player p = Player.GetInstance();
        int i = 0;
        int data = 0;
        if (key == 0)
        {
            data = Random.Range(0,p.monsterPosition1.Length);
            i= p.monsterPosition1[data];
        }
        else if (key == 1)
        {
            data = Random.Range(0, p.monsterPosition2.Length);
            i= p.monsterPosition2[data];
        }
        else if (key == 2)
        {
            data = Random.Range(0, p.monsterPosition3.Length);
            i= p.monsterPosition3[data];
        }
        else if (key == 3)
        {
            data = Random.Range(0, p.monsterPosition4.Length);
            i= p.monsterPosition4[data];
        }
        else if (key == 4)
        {
            data = Random.Range(0, p.monsterPosition5.Length);
            i= p.monsterPosition5[data];
        }
        else if (key == 5)
        {
            data = Random.Range(0, p.monsterPosition6.Length);
            i = p.monsterPosition6[data];
        }
        else if (key == 6)
        {
            data = Random.Range(0, p.monsterPosition7.Length);
            i= p.monsterPosition7[data];
        }
        else if (key == 7)
        {
            data = Random.Range(0, p.monsterPosition8.Length);
            i= p.monsterPosition8[data];
        }
        else if (key == 8)
        {
            data = Random.Range(0, p.monsterPosition9.Length);
            i= p.monsterPosition9[data];
        }
        return i;
    }

    /// <summary>
    /// Number of normal waves spawned so far.
    /// </summary>
    public int GetShuaXinKey()
    {
        return _MonsterShuaXin;
    }
}
