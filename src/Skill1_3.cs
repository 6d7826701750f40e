/*
 * Skill component that sends the player through five quick jumps between living monsters, each
 * dealing single-target damage. OnHuanying first has InfoDate fill two parallel lists: monster
 * positions and the monsters themselves, taking every living monster within 12 units. If none
 * qualify, it returns before changing any state. Initlist pads both lists to five entries, and
 * Moveplayer steps through them by index every 0.2 s. No Restore is scheduled: the sixth
 * Moveplayer call restores AI, effects, scale and the skillRole lock.
 */
using System;
using System.Collections;
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;

public class Skill1_3 : Skill
{
    
    public float time;
    public Image mimage;
    public Text mtext;
    public GameObject _mtext;
    public GameObject _object;
    private float Timenum;

    /// <summary>
    /// skillMoveNumber counts finished jumps and stops the chain at 5; num is the shared index into
    /// both lists and advances with it.
    /// </summary>
    private int skillMoveNumber;
    private int num;

    //可以移动的目标的坐标
    private Vector3 moveobejct;
    private Boolean isstarttime = true;
    /// <summary>
    /// movelist holds Vector3 positions boxed in an ArrayList, and movelist2 holds the matching
    /// GameObjects at the same index; Moveplayer needs at least five entries in each.
    /// </summary>
    ArrayList movelist = new ArrayList();
    //可以移动的目标

    ArrayList movelist2 = new ArrayList();
    public  void   OnHuanying()
    {
        // Proceeds only when Xinshou is true or Xinshou_key is 4 or 99.
        if (!Player.GetInstance().Xinshou && Player.GetInstance().Xinshou_key != 4 && Player.GetInstance().Xinshou_key != 99)
        {
            return;
        }
        if (!isstarttime)
        {
            return;
        }
        if (!Getrestore())
        {
            return;
        }
        if (!Player.GetInstance().skillRole )
        {
            return;
        }
       

        // Runs before any state change, so a cast with no target leaves the cooldown, lock and AI
        // untouched.
        if (!InfoDate())
        {
            return;
        }
        
        RoleScale _roleScale = GetPlayerObject().GetComponent<RoleScale>();
        _roleScale.SetScale(false);
        StartSkillAnimation("Standby");
        skillMoveNumber = 0;
        Player.GetInstance().skillRole = false;
        CloseTx();
        _mtext.SetActive(true);
        Timenum = time;
        isstarttime = false;
        mtext.text = time.ToString();
        mimage.fillAmount = 1;
        StopAiBehavior();
        num = 0;
        
        // Padding has to finish before the first Moveplayer call, which reads index 0 straight
        // away.
        Initlist();
        Moveplayer();
        if(!Player.GetInstance().Xinshou)
        {
            Player.GetInstance().skill3 = true;
            GameObject.Find("Gameui").transform.Find("Skill1").GetComponent<IsXinshou>().SetXianshi2(2);
        }
        Invoke("DateTime", 0.1f);

    }


    /// <summary>
    /// Repeats earlier entries until both lists hold five. With one target, movelist2 gets four
    /// copies of it, and positions run along z as p, p.z-3, p.z+3, p.z-3, p. Two targets give A, B,
    /// A, B, A, and three give A, B, C, A, B. Four targets add A again, and five or more are left
    /// unchanged.
    /// </summary>
    private void Initlist()
    {
        if (movelist.Count < 5)
        {
            if (movelist.Count == 1)
            {
                movelist2.Add(movelist2[0]);
                movelist2.Add(movelist2[0]);
                movelist2.Add(movelist2[0]);
                movelist2.Add(movelist2[0]);
           Vector3 vector =     (Vector3)movelist[0];
                vector.z -= 3.0f;
                movelist.Add(vector);
                vector.z += 6.0f;
                movelist.Add(vector);
                vector.z -= 6.0f;
                movelist.Add(vector);

                vector.z += 3.0f;
                movelist.Add(vector);
            }
            else if (movelist.Count == 2)
            {
                movelist2.Add(movelist2[0]);
                movelist2.Add(movelist2[1]);
                movelist2.Add(movelist2[0]);

                movelist.Add( movelist[0]);
                movelist.Add(movelist[1]);
                movelist.Add(movelist[0]);
            }
            else if(movelist.Count == 3)
            {
                movelist2.Add(movelist2[0]);
                movelist2.Add(movelist2[1]);
                movelist.Add(movelist[0]);
                movelist.Add(movelist[1]);
            }
            else if(movelist.Count == 4)
            {
                movelist2.Add(movelist2[0]);
                movelist.Add(movelist[0]);
            }
        }
        
    }
    private void ListADD(Vector3 position)
    {
        movelist.Add(position);
    }
    private void Listadd2(GameObject monster)
    {
        movelist2.Add(monster);
    }

   /// <summary>
   /// Clears both lists, then adds each non-null AOI object within 12 units whose BattleEntity life
   /// is above zero. Positions are copied at this point, so later jumps go to where a monster stood
   /// at cast time. Returns false for a null list or when nothing qualified.
   /// </summary>
   private Boolean InfoDate()
    {
        ArrayList mostlist = GetMostList();
        if (mostlist==null)
        {
            return false;
        }
        movelist.RemoveRange(0, movelist.Count);
        movelist2.RemoveRange(0, movelist2.Count);
        Boolean found = false;//判断不是空气！
        for (int i=0;i < mostlist.Count; i++)
        {
           GameObject monster = mostlist[i] as GameObject;
            if (monster!=null)
            {
               BattleEntity battleobj = monster.GetComponent<BattleEntity>();
                if (Vector3.Distance(GetPlayerObject().transform.position, monster.transform.position) < 12 && battleobj.life>0 )//测试距离是12  
                {
                    ListADD(monster.transform.position);
                    Listadd2(monster);
                    found = true;
                }
            }
            
        }
        return found;//返回是否有效
    }

    //计算技能的伤害
    private void SetPower()
    {
        Player player = Player.GetInstance();
        int number = player.player_roleID - 1001;
        int skillpower = (int)(player.Roledata[number].data.role_Atk * player.Roledata[number].data.role_SkillXishu_3);

        MinPower = (int)(skillpower * 0.9f);
        Maxower = (int)(skillpower * 1.1f);
    }
    //移动到指定点，并且造成伤害
    private void Moveplayer()
    {
        
        // The sixth call ends the chain: it lowers _object to Y 10, turns the effect off, restores
        // AI, releases the lock and sets RoleScale back.
        if (skillMoveNumber >= 5)
        {
            _object.transform.DOMoveY(10, 0.3f);
            texiao.SetSkill3(false);
            RestoreAiBehavior();
            skillMoveNumber = 0;
            Player.GetInstance().skillRole = true;
            RoleScale _roleScale = GetPlayerObject().GetComponent<RoleScale>();
            _roleScale.SetScale(true);
         
        }
        else
        {
            music.SetMusic1(4);
            // num and skillMoveNumber advance together, so indexes 0 to 4 are read, and each 0.1 s
            // move finishes inside the 0.2 s gap before the next jump.
            Vector3 targetPosition = (Vector3)movelist[num];
            GameObject target = movelist2[num] as GameObject;
            num++;
            skillMoveNumber++;
         
            SetPower();
            GetPlayerObject().transform.DOMove(targetPosition, 0.1f, false);
            // Damage goes to the stored monster object wherever it is now, while the move goes to
            // its saved position.
            harm.SkillAlone(target,MinPower,Maxower);
            texiao.SetSkill3(true);
            Invoke("Moveplayer", 0.2f);
        }
    }
    private void  TingDun()
    {


    }

    /// <summary>
    /// Uses the same 0.1 s countdown as the other skills on its own timer, so the cooldown ends
    /// independently of the jump chain.
    /// </summary>
    private void DateTime()
    {
        if (Timenum > 0.1f)
        {
            mtext.text = Timenum.ToString("F1");
            Timenum -= 0.1f;
            mimage.fillAmount = Timenum / time;
            Invoke("DateTime", 0.1f);
        }
        else
        {
            mtext.text = "0.0";
            isstarttime = true;
            Timenum = 0;
            mimage.fillAmount = 0;
            _mtext.SetActive(false);
        }
    }

}
