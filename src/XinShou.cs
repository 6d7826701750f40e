/*
 * Starts the battle when the first tutorial screen is dismissed, hides that screen and sets
 * tutorial step 1.
 */
using UnityEngine;

public class XinShou : MonoBehaviour {

    public void OnXinShou()
    {
        GameObject battle = GameObject.Find("BattleManger");
        BattleManager manger = battle.GetComponent<BattleManager>();
        manger.KaishiGame();
        
        gameObject.SetActive(false);
        Player.GetInstance().Xinshou_key = 1;
    }


}
