/*
 * Victory, called by the last monster's death: stops the hero and the skills and items, grants the
 * stage rewards (GuankaDiaoluo jiangli1..3: 500002 gold, 500003 diamonds, other ids items) once
 * while IsGameJiangli, counts the stage achievement, and 2 s later shows UI/Win with this battle's
 * gold and exp; its buttons are AgainGame's.
 */
using UnityEngine;
using UnityEngine.UI;
using AchievementNamespace;

public class WinGame : MonoBehaviour
{
    public void OnWinGame()
    {
        Player p = Player.GetInstance();
        GameObject role = BattleManager.GetInstance().getPlayer()[0] as GameObject;
        role.GetComponent<SoldierAI_Controller>().StopAI();
        role.GetComponent<RoleAttck>().StopAttctThinking();
        p.skillRole = false;
        p.buffButton = false;

        if (p.IsGameJiangli)
        {
            p.IsGameJiangli = false;
            for (int i = 0; i < p.guankadate.Length; i++)
            {
                if (p.guankadate[i].id == p.GuankaID)
                {
                    SetJiangli(p.guankadate[i].jiangli1, p.guankadate[i].jiangli1Num);
                    SetJiangli(p.guankadate[i].jiangli2, p.guankadate[i].jiangli2Num);
                    SetJiangli(p.guankadate[i].jiangli3, p.guankadate[i].jiangli3Num);
                }
            }
            InfoGameDate info = FindObjectOfType(typeof(InfoGameDate)) as InfoGameDate;
            info.UpUIGold();
            info.UpUIZuan();
            AchievementStatic.instance.Set(AchievementType.Checkpoint, p.GuankaID);
        }
        Invoke("UiShow", 2f);
    }

    private void SetJiangli(int id, int num)
    {
        Player p = Player.GetInstance();
        if (id == 500002)
        {
            p.AddGold(num);
            p.MoniGold += num;
        }
        else if (id == 500003)
        {
            p.AddZuan(num);
        }
        else
        {
            p.AddItem(id, num);
        }
    }

    void UiShow()
    {
        Player p = Player.GetInstance();
        GameObject win = GameObject.Find("UI").transform.Find("Win").gameObject;
        win.SetActive(true);
        win.transform.Find("Gold").GetComponent<Text>().text = p.MoniGold.ToString();
        win.transform.Find("Exp").GetComponent<Text>().text = p.MoniExp.ToString();
    }
}
