/*
 * Performs a five-hit dash. InfoDate collects living enemies within 12 units into two parallel
 * lists: movelist holds positions and movelist2 holds the enemy objects. Initlist pads both lists
 * to five entries by repeating them. Moveplayer then tweens the player to entry num, deals
 * single-target damage to the matching enemy and calls itself every 0.2 s. After the fifth hit it
 * restores the AI, skillRole and the role scale. If InfoDate finds nobody, the cast returns before
 * any state changes, so the skill stays ready.
 */
using UnityEngine;
using System.Collections;

using DG.Tweening;

using UnityEngine.UI;

public class Skill5_2 : Skill
{

    public float time;
    public Image mimage;
    public Text mtext;
    public GameObject _mtext;

    float Timenum;

    int skillMoveNumber;


    int num;


    public GameObject _object;

    private Vector3 moveobejct;



    bool isstarttime=true;

    ArrayList movelist = new ArrayList();

    ArrayList movelist2 = new ArrayList();

    public void OnHuanying()
    {
        if (!isstarttime)
        {
            return;
        }
        if (!Getrestore())
        {
            return;
        }
        if (!Player.GetInstance().skillRole)
        {
            return;
        }
        if(!InfoDate())
        {
           
            return;
        }

        RoleScale rs=GetPlayerObject().GetComponent<RoleScale>();
        rs.SetScale(false);

        StartSkillAnimation("Standby");

        skillMoveNumber = 0;


        Player.GetInstance().skillRole = false;


        CloseTx();
        _mtext.SetActive(true);
        Timenum = time;
        isstarttime = false;
        mtext.text = time.ToString();
        mimage.fillAmount =1;


        StopAiBehavior();
        // num indexes the lists and skillMoveNumber counts hits. Both start at 0, so the dash
        // begins at the first stored enemy.
        num = 0;


        Initlist();

        Moveplayer();

        Invoke("DateTime", 0.1f);
    }

    void Initlist()
    {

        // Only lists shorter than five are padded, and InfoDate guarantees at least one entry.
        // Longer lists keep their extra entries, but Moveplayer stops after five.
        if (movelist.Count < 5)
        {
            // With one target the positions become p, p.z-3, p.z+3, p.z-3, p, so the player
            // zigzags around the same enemy and hits it five times.
            if (movelist.Count == 1)
            {
                movelist2.Add(movelist2[0]);
                movelist2.Add(movelist2[0]);
                movelist2.Add(movelist2[0]);
                movelist2.Add(movelist2[0]);

                Vector3 moves=(Vector3)movelist[0];
                moves.z -= 3;
                movelist.Add(moves);
                moves.z += 6;
                movelist.Add(moves);
                moves.z -= 6;
                movelist.Add(moves);
                moves.z += 3;
                movelist.Add(moves);
        
            }
            else if (movelist.Count == 2)
            {
                // Two targets give a, b, a, b, a; three give a, b, c, a, b; four give a, b, c, d,
                // a.
                movelist2.Add(movelist2[0]);
                movelist2.Add(movelist2[1]);
                movelist2.Add(movelist2[0]);

              
                 movelist.Add(movelist[0]);
                movelist.Add(movelist[1]);
                movelist.Add(movelist[0]);
     


            }
            else if (movelist.Count == 3)
            {
                movelist2.Add(movelist2[0]);
                movelist2.Add(movelist2[1]);
            
                 movelist.Add(movelist[0]);
                movelist.Add(movelist[1]);
      


            }
            else if (movelist.Count == 4)
            {
                movelist2.Add(movelist2[0]);
                 movelist.Add(movelist[0]);
             
                
            }
        }


    }
    void ListADD(Vector3 position)
    {
        movelist.Add(position);
    }

    void Listadd2(GameObject monster)
    {
        movelist2.Add(monster);
    
    }

    bool  InfoDate()
    {
        
        ArrayList mostlist = GetMostList();

        if (mostlist == null)
        {
        
            return false;

        }
        // Both lists are cleared on each cast because Initlist and ListADD append. Stale entries
        // would shift what num indexes.
        movelist.RemoveRange(0, movelist.Count);
        movelist2.RemoveRange(0, movelist2.Count);
       

       
        
        bool found=false;
        //获取
        for (int i = 0; i < mostlist.Count; i++)
        {
            GameObject monster = mostlist[i] as GameObject;
            if (monster != null)
            {
                BattleEntity be=monster.GetComponent<BattleEntity>();

                // Positions and objects are added in the same order, so one index names a position
                // and its enemy.
                if (Vector3.Distance(GetPlayerObject().transform.position, monster.transform.position) < 12&&be.life>0)
                {
  
                    ListADD(monster.transform.position);
                    Listadd2(monster);

                    found=true;
                }
            }
        }

        return found;
    }

    void SetPower()
    {
        Player player=Player.GetInstance ();
        int index=player.player_roleID-1001;
        int power=(int)(player.Roledata[index].data.role_Atk*player.Roledata[index].data.role_SkillXishu_2);
        MinPower=(int)(power*0.9f);
        Maxower=(int)(power*1.1f);
    }

    //移动
    void Moveplayer()
    {
        // The count is checked before indexing, so a chain ends after exactly five hits and never
        // reads past the five padded entries.
        if (skillMoveNumber >= 5)
        {
           _object.transform.DOMoveY(10,0.3f);

            //关闭动画

            texiao.SetSkill2(false);

            RestoreAiBehavior();
            skillMoveNumber = 0;


      
            Player.GetInstance().skillRole = true;

            RoleScale rs=GetPlayerObject().GetComponent<RoleScale>();
            rs.SetScale(true);

            music.SetMusic5(3);
            return;
        }


        // Positions were captured at cast time, so the player dashes to where each enemy stood
        // then, even if it has moved.
        Vector3 targetPosition = (Vector3)movelist[num];
        GameObject target = movelist2[num] as GameObject;
        num++;


         music.SetMusic5(3);

        skillMoveNumber++;
        SetPower();
        // The 0.1 s move finishes before the next call at 0.2 s, so each dash lands before the
        // following one starts.
        GetPlayerObject().transform.DOMove(targetPosition, 0.1f);

        harm.SkillAlone(target, MinPower, Maxower);

        texiao.SetSkill2(true);
        Invoke("Moveplayer", 0.2f);
    }
    void TingDun()
    {

    }
    //时间
    void DateTime()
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
