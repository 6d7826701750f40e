/*
 * On the UI object: warns that the boss comes (tishi), clears Boss_ShuaXin and, 2 s later, hides
 * the warning and calls the boss wave.
 */
using UnityEngine;

public class BossTishi : MonoBehaviour
{
    public GameObject tishi;   // Boss提示

    public void SetBossTishi()
    {
        tishi.SetActive(true);
        Player.GetInstance().Boss_ShuaXin = false;
        Invoke("ShuaXinBoss", 2f);
    }

    private void ShuaXinBoss()
    {
        tishi.SetActive(false);
        BattleManager.GetInstance().InfoBossMonster();
    }
}
