/*
 * Attack state of a soldier. When the target is not tagged Player, Attack may show tutorial
 * prompts keyed by Xinshou_key, then stops the AI and idles without dealing damage. When the
 * target is tagged Player, it schedules a repeating Thinking check, a repeating hit effect, and a
 * first attack after 1.5 s. Thinking deals damage while the target lives and is in range, and
 * otherwise drops back to idle. Once the target has died, every monster is put to idle and the
 * hero to the dead state.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class SoldierAI_Attack : SoldierAI
{
    /// <summary>
    /// Child object named "Hit"; switching it off and then on replays its effect.
    /// </summary>
    private GameObject _hit;
    /// <summary>
    /// Starts empty. Once assigned from getMonsters it is the same ArrayList as BattleManager's
    /// monster list, so its Count tracks the live monsters.
    /// </summary>
    private ArrayList list = new ArrayList ();

    public void Attack()
    {
        Player.GetInstance().GameHitButton = true;
        BattleEntity enemy = soldier.Enemy;
        // Requires soldier.Enemy to be non-null, since its tag is read before any check.
        if (enemy.tag != "Player")
        {
            if (!Player.GetInstance().Xinshou)
            {
                // Key 1 shows the prompt on the first listed monster, which requires at least one
                // monster. Keys 2, 3 and 4 show skill prompts 0, 1 and 2 unless that skill's flag
                // is already set.
                if (Player.GetInstance().Xinshou_key == 1)
                {
                    GameObject xinshou1 = BattleManager.GetInstance().getMonsters()[0] as GameObject;
                    xinshou1.transform.Find("Canvas").transform.Find("Button").transform.Find("xinshouyindao").gameObject.SetActive(true);
                }
                else if (Player.GetInstance().Xinshou_key == 2)
                {
                    if (!Player.GetInstance().skill1)
                    {
                        GameObject Gameshouxin = GameObject.Find("Gameui").transform.Find("Skill1").gameObject;
                        IsXinshou isXinshou = Gameshouxin.GetComponent<IsXinshou>();
                        isXinshou.SetXianshi(0);
                    }
                }
                else if (Player.GetInstance().Xinshou_key == 3)
                {
                    if (!Player.GetInstance().skill2)
                    {
                        GameObject Gameshouxin = GameObject.Find("Gameui").transform.Find("Skill1").gameObject;
                        IsXinshou isXinshou = Gameshouxin.GetComponent<IsXinshou>();
                        isXinshou.SetXianshi(1);
                    }
                }
                else if (Player.GetInstance().Xinshou_key == 4)
                {
                    if (!Player.GetInstance().skill3)
                    {
                        GameObject Gameshouxin = GameObject.Find("Gameui").transform.Find("Skill1").gameObject;
                        IsXinshou isXinshou = Gameshouxin.GetComponent<IsXinshou>();
                        isXinshou.SetXianshi(2);
                    }
                }
            }            
			aiControl.StopAI();
			anim.ForceDo("Idle", true);
        }
        else
        {
            // First check after 1.5 s, then every reactionSpeed + 0.8 s: with the default 0.3,
            // every 1.1 s.
            InvokeRepeating("Thinking", 1.5f, reactionSpeed + 0.8f);
            anim.ForceDo("Idle", true);
            _hit = gameObject.transform.Find("Hit").gameObject;
            if (enemy != null && enemy.life > 0)
            {
                // The hit effect repeats at the soldier's AtkTime interval.
                InvokeRepeating("SetTx2", 1.5f, soldier.AtkTime);
            }
            transform.LookAt(enemy.transform.position);
            Invoke("Attck", 1.5f);
        }   			
    }

    /// <summary>
    /// Single opening attack: if still alive, it replays the hit effect, plays the child Music
    /// sound and forces the Attack animation.
    /// </summary>
    private void Attck()
    {
        if (gameObject.GetComponent<Soldier>().life > 0)
        {
            _hit.SetActive(false);
            _hit.SetActive(true);
            transform.Find("Music").GetComponent<MusicMonster>().Play();
            anim.ForceDo("Attack", true);
        }
    }

    /// <summary>
    /// While the target is alive, tagged Player and in range, it replays the effect and sound, or
    /// stops itself if this soldier has died. Out of range it does nothing but keeps repeating.
    /// When the target is gone or dead, it hides the effect and cancels itself.
    /// </summary>
    private void SetTx2()
    {
        BattleEntity enemy = soldier.Enemy;
        if (enemy != null && enemy.life > 0)
        {
            if (enemy.tag == "Player" && IsEnemyAttckable())
            {
                if (gameObject.GetComponent<Soldier>().life < 1)
                {
                    _hit.SetActive(false);
                    CancelInvoke("SetTx2");
                    transform.Find("Music").GetComponent<AudioSource>().Stop();
                    return;
                }
                else
                {
                    transform.Find("Music").GetComponent<MusicMonster>().Play();
                    _hit.SetActive(false);
                    _hit.SetActive(true);
                }
            }
        }
        else
        {
            _hit.SetActive(false);
            CancelInvoke("SetTx2");
            return;
        }
    }

    /// <summary>
    /// Returning right after hurt keeps the repeating check alive. Every other path falls through
    /// to IDLE, which cancels Thinking and SetTx2.
    /// </summary>
    private void Thinking()
	{
        if (!IsAlive())
        {
            StopThinkingAndChangeAI(SoldierAI_Controller.TRYAI.DEAD);
            return;
        }
		if(!IsEnemyDead())
		{
			if(IsEnemyAttckable()){
				// 攻击
                hurt();
                return;
			}
		} else {
			// Entered only while list is empty, which holds before its first assignment. Each
			// monster must have a SoldierAI_Attack, and the player list needs at least one entry.
			if(list.Count == 0){
				// 计算场上剩余怪物数量
				list = BattleManager.GetInstance().getMonsters();
				for(int i = 0; i<list.Count; i++){
					GameObject go = list[i] as GameObject;
					go.GetComponent<SoldierAI_Attack>().StopThinkingAndChangeAI(SoldierAI_Controller.TRYAI.IDLE);
                    // 让敌方行为停止
                    
                    GameObject role = BattleManager.GetInstance().getPlayer()[0] as GameObject;
					// Runs once per monster, and only switches the hero's state without cancelling
					// the hero's pending invokes.
					role.GetComponent<SoldierAI_Attack>().StopThinkingAndChangeAI2(SoldierAI_Controller.TRYAI.DEAD);
				}				
			}
		}
		StopThinkingAndChangeAI(SoldierAI_Controller.TRYAI.IDLE);		
	}

    /// <summary>
    /// A target tagged Player takes damage equal to this soldier's Power; any other target goes
    /// through HarmMonster. The soldier then turns to face the target.
    /// </summary>
    private void hurt()
    {
        BattleEntity enemy = soldier.Enemy;
        if (enemy.tag == "Player")
        {
            harm.HarmPlayer(soldier.Power, soldier);
        }
        else
        {
            harm.HarmMonster();
        }
        transform.LookAt(enemy.transform.position);
    }

    private void Thinking2()
    {
        if (!IsAlive())
        {
            StopThinkingAndChangeAI(SoldierAI_Controller.TRYAI.DEAD);
            return;
        }
        if (!IsEnemyDead())
        {
            if (IsEnemyAttckable())
            {
                // 攻击
                hurt();
                return;
            }
        }        

        StopThinkingAndChangeAI(SoldierAI_Controller.TRYAI.IDLE);
    }

    /// <summary>
    /// Cancels both repeating calls and turns off the attack effect, but leaves the AI state
    /// unchanged.
    /// </summary>
    public override void StopThinking()
	{
		CancelInvoke("Thinking");
        if (texiao != null)
        {
            texiao.SetAttck(false);
        }
        CancelInvoke("SetTx2");
    }

    /// <summary>
    /// Repeats are cancelled before ChangeAI, so the entered state starts without leftover Thinking
    /// or SetTx2 calls from this one.
    /// </summary>
    public void StopThinkingAndChangeAI(SoldierAI_Controller.TRYAI ai)
    {
        CancelInvoke("Thinking");
        CancelInvoke("SetTx2");
        aiControl.ChangeAI(ai);
        if (texiao != null)
        {
            texiao.SetAttck(false);
        }
    }

    /// <summary>
    /// Changes state only; Thinking and SetTx2 calls already scheduled on this object keep running.
    /// </summary>
    public void StopThinkingAndChangeAI2(SoldierAI_Controller.TRYAI ai)
    {        
        aiControl.ChangeAI(ai);
    }

}
