/*
 * Chase state: moves the soldier toward soldier.Enemy with a NavMeshAgent. Every reactionSpeed
 * seconds it decides whether to keep chasing, attack, or give up. On entry it also sets the
 * Player's GameHitButton and the idle or run animation from the flat distance to the target, using
 * 3 units as the threshold.
 */
using UnityEngine;
using DG.Tweening;

[RequireComponent(typeof(UnityEngine.NavMeshAgent))]
public class SoldierAI_Chase : SoldierAI {
	
    private UnityEngine.NavMeshAgent nav;

	public void Chase()
	{
		// The first check runs at once, with no delay; soldier.Enemy must be non-null.
		InvokeRepeating("Thinking", 0f, reactionSpeed);
        if (nav == null)
        {
            nav = GetComponent<UnityEngine.NavMeshAgent>();
        }
        nav.ResetPath();
        nav.Resume();
        // The agent stops at attDistance, without the scale-based margin that IsEnemyAttckable
        // adds.
        nav.stoppingDistance = soldier.attDistance;
        nav.SetDestination(soldier.Enemy.transform.position);
        float currentEnemeyDistance = Vector2.Distance(new Vector2(transform.position.x,
                                                               transform.position.z),
                                                       new Vector2(soldier.Enemy.transform.position.x,
                                                               soldier.Enemy.transform.position.z));
        float attEnemeyDistance = soldier.attDistance + soldier.Enemy.transform.localScale.x * 0.7f + transform.localScale.x * 0.7f;
        // For example, at 2.5 units GameHitButton is set and the soldier idles; at 4 units it is
        // cleared and the soldier runs. This applies whichever soldier is chasing.
        if (currentEnemeyDistance < 3)
        {
            Player.GetInstance().GameHitButton = true;
        }
        else
        {
            Player.GetInstance().GameHitButton = false;
        }
        if (currentEnemeyDistance < 3)
        {
            anim.ForceDo("Idle", true);
        }
        else
        {
            anim.ForceDo("Run", true);
        }
        
    }

    private void RunMusic()
    {
        GameObject Music = GameObject.Find("Music");
        global::Music mu = Music.GetComponent<global::Music>();
        mu.Setrun();
    }

    /// <summary>
    /// Dead soldiers go to DEAD, and a dead or missing target sends this soldier to IDLE. A target
    /// in reach starts ATTACK; otherwise the destination is refreshed on every tick so a moving
    /// target is followed.
    /// </summary>
    private void Thinking()
	{
        if (!IsAlive())
        {
            StopThinkingAndChangeAI(SoldierAI_Controller.TRYAI.DEAD);
            return;
        }
		if(IsEnemyDead())
		{
			// 敌人已死
			StopThinkingAndChangeAI(SoldierAI_Controller.TRYAI.IDLE);
		} else {
			if(IsEnemyAttckable()){
                if (gameObject.tag == "Player")
                {
                    Player.GetInstance().GameHitButton = true;
                }
                StopThinkingAndChangeAI(SoldierAI_Controller.TRYAI.ATTACK);
			} else {
				BattleEntity enemy = soldier.Enemy;
				nav.SetDestination(enemy.transform.position);
				GameObject music2 = GameObject.Find("Music2");
				Music2 mu=music2.GetComponent<Music2>();
				// Run music plays only when the target is not tagged Player.
				if (enemy.tag != "Player")
				{
					RunMusic();					
				}
			}
		}
	}

	/// <summary>
	/// Halts the agent before switching state. Player-tagged soldiers are then forced into the Idle
	/// animation.
	/// </summary>
	private void StopThinkingAndChangeAI(SoldierAI_Controller.TRYAI ai)
	{
		CancelInvoke("Thinking");
        CancelInvoke("RunMusic");
        nav.Stop();
		this.aiControl.ChangeAI(ai);
        if (gameObject.tag == "Player")
        {
            anim.ForceDo("Idle", true);
        }
	}

	public override void StopThinking()
	{		
		CancelInvoke("Thinking");
        CancelInvoke("RunMusic");
        nav.Stop();
    }
}
