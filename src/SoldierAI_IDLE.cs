/*
 * Waiting: switches the AOI on and looks for the nearest living enemy every thinkingTime of the
 * AOI; once one is found it chases it.
 */
using UnityEngine;

public class SoldierAI_IDLE : SoldierAI
{
    public void Idle()
    {
        aoi.Enable = true;
        InvokeRepeating("Thinking", 0f, aoi.thinkingTime);
    }

    private void Thinking()
    {
        if (!IsAlive())
        {
            CancelInvoke("Thinking");
            aiControl.ChangeAI(SoldierAI_Controller.TRYAI.DEAD);
            return;
        }
        if (SeachingEnemy() && !IsEnemyDead())
        {
            CancelInvoke("Thinking");
            aiControl.ChangeAI(SoldierAI_Controller.TRYAI.CHASE);
        }
    }

    public override void StopThinking()
    {
        CancelInvoke("Thinking");
    }
}
