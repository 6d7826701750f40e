/*
 * Base class for a soldier's per-state AI behaviours. Awake caches the sibling components and
 * links the AOI to its Soldier. It provides the checks the states share: finding the nearest
 * enemy, range, enemy death and own life. Subclasses implement StopThinking so the controller can
 * halt whichever state is current.
 */
using UnityEngine;

[RequireComponent(typeof(BattleEntityAOI))]
[RequireComponent(typeof(SoldierAI_Controller))]
[RequireComponent(typeof(Soldier))]
public abstract class SoldierAI : MonoBehaviour
{
    protected SoldierAI_Controller aiControl;
    protected Soldier soldier;
    protected BattleEntityAOI aoi;

    public float reactionSpeed = 0.3f;
    private bool inited = false;
    protected RoleAnimation anim;
    protected Harm harm;
    protected SetXianShi texiao;
    protected MostDead most;
    protected OnGold gold;
    protected LoseGame lose;
    protected WinGame win;
    private void Awake()
    {
        Init();
    }

    /// <summary>
    /// Setting aoi.Host here in Awake is what lets BattleEntityAOI.Start read the host's transform
    /// afterwards.
    /// </summary>
    protected void Init()
    {
        if (inited == false)
        {
            inited = !inited;
        }
        anim = GetComponent<RoleAnimation>();
        soldier = GetComponent<Soldier>();
        aiControl = GetComponent<SoldierAI_Controller>();
        aoi = GetComponent<BattleEntityAOI>();
        aoi.Host = soldier;
        harm = GetComponent<Harm>();
        texiao = GetComponent<SetXianShi>();
        most = GetComponent<MostDead>();
        gold = GetComponent<OnGold>();
        lose = GetComponent<LoseGame>();
        win = GetComponent<WinGame>();
    }

    /// <summary>
    /// 寻找敌人
    /// </summary>
    protected bool SeachingEnemy()
    {
        object nearest = aoi.getNearest();
        if (nearest != null)
        {
            soldier.Enemy = (nearest as GameObject).GetComponent<BattleEntity>();
            return true;
        }
        return false;
    }

    /// <summary>
    /// 判断是否攻击范围内
    /// </summary>
    protected bool IsEnemyAttckable()
    {
        BattleEntity enemy = soldier.Enemy;
        if (enemy == null)
        {
            return false;
        }

        // Measured on the XZ plane only, so height differences are ignored.
        float currentEnemeyDistance = Vector2.Distance(new Vector2(transform.position.x, 
			                                                           transform.position.z), 
			                                                   new Vector2(enemy.transform.position.x, 
			                                                           enemy.transform.position.z)); 
		// Reach adds 0.6 times each side's x-scale: attDistance 2 with enemy scale 2 and own scale
		// 1 gives 2 + 1.2 + 0.6 = 3.8. A target exactly 3.8 away still counts as attackable.
		float attEnemeyDistance = soldier.attDistance + enemy.transform.localScale.x * 0.6f + transform.localScale.x * 0.6f;
        if (currentEnemeyDistance > attEnemeyDistance)
        {            
            return false;
        }

        return true;
    }

    protected bool IsEnemyDead()
    {
        // A missing enemy counts as dead, as does one with life at 0 or below.
        BattleEntity enemy = soldier.Enemy;
        if (enemy == null)
        {
            return true;
        }
        if (enemy.life < 1)
        {
            return true;
        }
        return false;
    }

    protected bool IsAlive()
    {
        if (soldier.life < 1)
        {
            return false;
        }
        return true;
    }

    public abstract void StopThinking();
}
