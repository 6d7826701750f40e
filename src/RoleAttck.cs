/*
 * The hero's attack on the player's tap. OnAttck (the tap on a monster's Canvas/Button, or on the
 * hero) makes the hero attack while GameHitButton (a monster is near) and GameButtonCole (no skill
 * running) hold: every AtkTime it hits through Harm.HarmMonster as long as a living monster is in
 * reach and its wave lasts; then it gives control back to the AI, which looks for the next one.
 * StopAttctThinking ends it.
 */
using UnityEngine;
using System.Collections;

public class RoleAttck : MonoBehaviour
{
    private const float reach = 5f;   // Harm.HarmMonster的攻击范围

    private Soldier soldier;
    private Harm harm;
    private RoleAnimation anim;
    private SetXianShi texiao;
    private SoldierAI_Controller controller;
    private bool isAttck = false;
    private int wave;   // 点击时的怪物波次

    void Start()
    {
        soldier = GetComponent<Soldier>();
        harm = GetComponent<Harm>();
        anim = GetComponent<RoleAnimation>();
        texiao = GetComponent<SetXianShi>();
        controller = GetComponent<SoldierAI_Controller>();
    }

    // 点击攻击
    public void OnAttck()
    {
        GameObject role = BattleManager.GetInstance().getPlayer()[0] as GameObject;
        role.GetComponent<RoleAttck>().StartAttck();
    }

    private void StartAttck()
    {
        Player p = Player.GetInstance();
        if (isAttck || !p.GameHitButton || !p.GameButtonCole || soldier.life < 1)
        {
            return;
        }
        isAttck = true;
        wave = BattleManager.GetInstance().GetShuaXinKey();
        InvokeRepeating("AttctThinking", 0f, soldier.AtkTime);
    }

    private void AttctThinking()
    {
        GameObject monster = GetMonster();
        if (monster == null || soldier.life < 1 || BattleManager.GetInstance().GetShuaXinKey() != wave)
        {
            StopAttctThinking();
            texiao.SetAttck(false);
            if (soldier.life > 0)
            {
                anim.ForceDo("Idle", true);
                controller.StopAI();
                controller.RunAI();
            }
            return;
        }
        transform.LookAt(monster.transform.position);
        anim.ForceDo("Attack", true);
        texiao.SetAttck(false);
        texiao.SetAttck(true);
        harm.HarmMonster();
    }

    // 攻击范围内最近的活着的怪物
    private GameObject GetMonster()
    {
        GameObject nearest = null;
        float min = reach;
        ArrayList monsters = BattleManager.GetInstance().getMonsters();
        for (int i = 0; i < monsters.Count; i++)
        {
            GameObject go = monsters[i] as GameObject;
            float dist = Vector3.Distance(transform.position, go.transform.position);
            if (dist < min && go.GetComponent<Soldier>().life > 0)
            {
                min = dist;
                nearest = go;
            }
        }
        return nearest;
    }

    public void StopAttctThinking()
    {
        CancelInvoke("AttctThinking");
        isAttck = false;
    }
}
