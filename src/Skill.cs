/*
 * Base component for the skill scripts. On Start it takes element 0 of BattleManager's player list
 * and caches that object's animation, navigation, AOI, effect, damage and AI components for
 * subclasses to use. A skill brackets its run with StopAiBehavior and RestoreAiBehavior. The first
 * halts AI and attack thinking, sets navmesh agents to zero size and records the monster count and
 * refresh key. The second undoes this and compares counts to decide which number, if any, goes to
 * TiShi. _isRestore is false between the two calls and is what Getrestore reports to subclasses.
 */
using System;
using System.Collections;
using UnityEngine;
using DG.Tweening;

public class Skill : MonoBehaviour {

    protected RoleAnimation anim;
    protected Animator action;
    protected BattleEntityAOI aoi;
    protected OnTestPosition test;
    protected SoldierAI_Controller controller;
    protected RoleAttck attck;
    protected UnityEngine.NavMeshAgent nav;
    protected Harm harm;
    protected GameObject _player;
    protected ArrayList arraylist;
    protected  SetXianShi texiao;
    protected Music music;

    /// <summary>
    /// Per-instance flag: StopAiBehavior clears it and RestoreAiBehavior, or a subclass's Restore,
    /// sets it again; StartSkill methods return early while it is false.
    /// </summary>
    protected Boolean _isRestore = true;

    /// <summary>
    /// MonsterNumber_1 is the monster count taken when AI stops and MonsterNumber_2 the count at
    /// restore; both are zeroed again at the start of StopAiBehavior.
    /// </summary>
    private int MonsterNumber_1;
    private int MonsterNumber_2;

    public string ID;
    public string name;
    public float SkillTime;
    public int hureNum;
    public float huerTime;
    public int MinPower;
    public int Maxower;
    void Awake()
    {
        
    }
    void Start()
    {
        Init();
        MonsterNumber_1 = 0;
        MonsterNumber_2 = 0;
    }

    /// <summary>
    /// Every cached component comes from element 0 of getPlayer(), so that list must be non-empty
    /// when Start runs; Music is looked up by the object name "Music".
    /// </summary>
    protected void Init()
    {
        music = GameObject.Find("Music").GetComponent<Music>();
        ArrayList list = BattleManager.GetInstance().getPlayer();
        GameObject player = list[0] as GameObject;
        nav = player.GetComponent<UnityEngine.NavMeshAgent>();
        anim = player.GetComponent<RoleAnimation>();
        aoi = player.GetComponent<BattleEntityAOI>();
        test = player.GetComponent<OnTestPosition>();
        controller = player.GetComponent<SoldierAI_Controller>();
        texiao = player.GetComponent<SetXianShi>();
        harm = player.GetComponent<Harm>();
        attck = player.GetComponent<RoleAttck>();
        action = player.GetComponent<Animator>();
        _player = player;
    }
    protected void StartSkillAnimation(string AnimationName)
    {
        anim.ForceDo(AnimationName, true);
    }
    protected GameObject GetSkillGameobjectDistance()
    {
        return test.Gettest();
    }
    protected void SetSkillGameobjectDistance(float z_)
    {
        test.SetSkillDistance(z_);
    }
    /// <summary>
    /// Order matters here: the counters are zeroed and the agents shrunk before the current monster
    /// count and GetShuaXinKey value are stored. RestoreAiBehavior can then tell whether monsters
    /// were removed or the key changed during the skill.
    /// </summary>
    protected void StopAiBehavior()
    {
        MonsterNumber_1 = 0;
        MonsterNumber_2 = 0;
        _isRestore = false;
        controller.StopAI();
        attck.StopAttctThinking();
        SetObjectScopeScope();
        Player.GetInstance().GameButtonCole = false;
        MonsterNumber_1 = BattleManager.GetInstance().getMonsters().Count;
        Player.GetInstance().MonsterShuaXin = BattleManager.GetInstance().GetShuaXinKey();
    }
    protected void RestoreAiBehavior()
    {
        controller.RunAI();
        _isRestore = true;
        RestoreObjectScopeScope();
        Player.GetInstance().GameButtonCole = true;
        MonsterNumber_2 = BattleManager.GetInstance().getMonsters().Count;

        // There are three cases. More monsters than before shows the old count. An equal count
        // shows it only if the refresh key changed. Fewer shows the difference only when more than
        // one was removed: 6 before and 3 after gives "3", while 6 before and 5 after shows
        // nothing.
        if(MonsterNumber_2>MonsterNumber_1)
        {
            GameObject.Find("GoldPosition").GetComponent<TiShi>().SetTishiSprite(MonsterNumber_1.ToString());
        }
        else if (MonsterNumber_2 == MonsterNumber_1)
        {
            if(Player.GetInstance().MonsterShuaXin!= BattleManager.GetInstance().GetShuaXinKey())
            {
                GameObject.Find("GoldPosition").GetComponent<TiShi>().SetTishiSprite(MonsterNumber_1.ToString());
            }
        }
        else
        {
            int nums = MonsterNumber_1 - MonsterNumber_2;
            if(nums>1)
            {
                GameObject.Find("GoldPosition").GetComponent<TiShi>().SetTishiSprite(nums.ToString());
            }

        }

        // SetUIScale(true) reaches every monster in BattleManager's list, not only those in the
        // AOI list, before the player is forced back to Idle.
        for (int i = 0; i < BattleManager.GetInstance().getMonsters().Count; i++)
        {
            GameObject monster = BattleManager.GetInstance().getMonsters()[i] as GameObject;
            monster.GetComponent<MostDead>().SetUIScale(true);
            
        }
        anim.ForceDo("Idle",true);
    }
    private void RestoreCamera()
    {
        if(GameObject.Find("MainCamera")==null)
        {
            return;
        }
        GameObject.Find("MainCamera").transform.DOMoveY(10, 0.3f);
    }
     protected Boolean Getrestore()
    {
        return _isRestore;
    }

    protected GameObject GetPlayerObject()
    {
        return _player;
    }
    /// <summary>
    /// Sets radius and height to zero on the NavMeshAgent of each AOI object and then on the
    /// player's agent. A null entry stops the loop: the player's agent is still zeroed, but later
    /// entries keep their size. The list returned by GetAOIList is emptied at the end, and the
    /// subclasses call Scanning when they later find it empty.
    /// </summary>
    private void SetObjectScopeScope()
    {
        arraylist = aoi.GetAOIList();
        for (int i = 0; i < arraylist.Count; i++)
        {
            GameObject AOIobject = arraylist[i] as GameObject;
            if(AOIobject==null)
            {
                nav.radius = 0;
                nav.height = 0;
                arraylist.RemoveRange(0, arraylist.Count);
                return;
            }
            UnityEngine.NavMeshAgent agent = AOIobject.GetComponent<UnityEngine.NavMeshAgent>();
            agent.radius = 0.0f;
            agent.height = 0;
        }

        nav.radius = 0.0f;
        nav.height = 0;
        arraylist.RemoveRange(0, arraylist.Count);
    }
    /// <summary>
    /// Sets AOI agents back to radius 0.5 and height 1 and the player's agent to radius 0.5 and
    /// height 2. Unlike SetObjectScopeScope, it skips null entries instead of stopping, then
    /// empties the list in the same way.
    /// </summary>
    private void RestoreObjectScopeScope()
    {
        arraylist = aoi.GetAOIList();
        for (int i = 0; i < arraylist.Count; i++)
        {
            GameObject AOIobject = arraylist[i] as GameObject;
            if(AOIobject!=null)
            {
                UnityEngine.NavMeshAgent agent = AOIobject.GetComponent<UnityEngine.NavMeshAgent>();
                agent.radius = 0.5f;
                agent.height = 1;
            }
        }

        nav.radius = 0.5f;
        nav.height = 2;
        arraylist.RemoveRange(0, arraylist.Count);
    }

    protected void CloseTx()
    {
        texiao.SetAttck(false);
    }
    protected ArrayList GetMostList()
    {
        return aoi.GetAOIList();
    }
    protected void Printf()
    {
        ArrayList mon = aoi.GetAOIList();
        if (mon.Count == 0)
        {
            aoi.Scanning();
            mon = aoi.GetAOIList();
        }
    }
}
