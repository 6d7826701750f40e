/*
 * Buys one level of a skill with gold when its upgrade button is pressed; type picks skill slot 1,
 * 2 or 3 of the current role. The cost is the current level times the base price from skilldate.
 * During the tutorial it also moves Xinshou_key from 6 to 9 and switches the matching XinShou_LvUp
 * hints. After a purchase it refreshes the gold HUD and the Skill_Button panel, replays the effect
 * and plays a sound. It then swaps in the -2 button sprite if the next level costs more than the
 * remaining gold.
 */
using UnityEngine;
using UnityEngine.UI;
public class SkillLV : MonoBehaviour {


    public int type;
    public Skill_Button skillDate;//级数界面
    public InfoGameDate gamedate;//ui界面
    public GameObject texiao;

    public void SkillLv()
    {


        Player player = Player.GetInstance();
        // While the tutorial runs, each slot only responds at its own step (6, 7 or 8) or at 99.
        if (!player.Xinshou)
        {
            //只有在引导才可以进行该操作
            if (type == 1)
            {
                if (Player.GetInstance().Xinshou_key != 6 && Player.GetInstance().Xinshou_key != 99)
                {
                    return;
                }
            }
            else if (type == 2)
            {
                if (Player.GetInstance().Xinshou_key != 7 && Player.GetInstance().Xinshou_key != 99)
                {
                    return;
                }
            }
            else
            {
                if (Player.GetInstance().Xinshou_key != 8 && Player.GetInstance().Xinshou_key != 99)
                {
                    return;
                }
            }
        }





        int skillID = 0;
        int skilllv = 0;
        int keys = player.player_roleID - 1001;
        if (type == 1)
        {
           
            skillID = player.Roledata[keys].data.role_skillID_1;
            skilllv = player.Roledata[keys].SkillLV_1;
            // The step advances before the gold check, so it moves on whether or not the purchase
            // below succeeds.
            if (Player.GetInstance().Xinshou_key == 6)
            {
                Player.GetInstance().Xinshou_key = 7;
                GameObject.Find("XinShou").GetComponent<XinShou_LvUp>().OnXinshou6(false);
                GameObject.Find("XinShou").GetComponent<XinShou_LvUp>().OnXinshou7(true);
            }

        }
        else if (type == 2)
        {
            skillID = player.Roledata[keys].data.role_skillID_2;
            skilllv = player.Roledata[keys].SkillLV_2;
            if (Player.GetInstance().Xinshou_key == 7)
            {
                Player.GetInstance().Xinshou_key = 8;
                GameObject.Find("XinShou").GetComponent<XinShou_LvUp>().OnXinshou7(false);
                GameObject.Find("XinShou").GetComponent<XinShou_LvUp>().OnXinshou8(true);
            }

        }
        else
        {
            skillID = player.Roledata[keys].data.role_skillID_3;
            skilllv = player.Roledata[keys].SkillLV_3;
            if (Player.GetInstance().Xinshou_key == 8)
            {
                Player.GetInstance().Xinshou_key = 9;
                GameObject.Find("XinShou").GetComponent<XinShou_LvUp>().OnXinshou8(false);
                GameObject.Find("XinShou").GetComponent<XinShou_LvUp>().OnXinshou9(true);
            }

        }
        // Level 3 with a base price of 100 costs 300; a skill ID missing from skilldate gives a
        // base of 0 and so a cost of 0.
        int goldss = skilllv * GetGold(skillID);
        bool up = player.UseGold(goldss);
        if (up)
        {
            
            player.SetSkillLv(keys,type,skillID);
            gamedate.UpUIGold();
            skillDate.InitSkillDate();
            // Switching the effect off and then on restarts it, even if it was already active.
            texiao.SetActive(false);
            texiao.SetActive(true);

            //升级技能音效
            GameObject _objcet = GameObject.Find("Music2");
            Music2 music2 = _objcet.GetComponent<Music2>();
            music2.SetMusic(7);

            if (type == 1)
            {

                // Re-reads the level after SetSkillLv, so the next cost is based on the new level.
                skillID = player.Roledata[keys].data.role_skillID_1;
                skilllv = player.Roledata[keys].SkillLV_1;
       

            }
            else if (type == 2)
            {
                skillID = player.Roledata[keys].data.role_skillID_2;
                skilllv = player.Roledata[keys].SkillLV_2;
              

            }
            else
            {
                skillID = player.Roledata[keys].data.role_skillID_3;
                skilllv = player.Roledata[keys].SkillLV_3;
                

            }
            goldss = skilllv * GetGold(skillID);
            string date = string.Empty;
            // Shows the -2 sprite when the next level costs more than the gold left.
            if (goldss > player.gold )
            {
                date = "Image/shenjijian-2";
                GetComponent<Image>().overrideSprite = Resources.Load(date.Trim(), typeof(Sprite)) as Sprite;
            }
            else
            {
                date = "Image/shenjijian-";
                GetComponent<Image>().overrideSprite = Resources.Load(date.Trim(), typeof(Sprite)) as Sprite;
            }
            //判断成就 技能等级
            AchievementStatic.instance.Set(AchievementNamespace.AchievementType.SkillLevel,
                skilllv);

        }
        else
        {
 
            //升级失败的提示
        }
    }


    private int GetGold(int id)
    {
        int gold = 0 ;
        
        Player player = Player.GetInstance();
        // Checks only the first 15 skilldate entries and returns 0 when none of them has this ID.
        for (int i = 0; i < 15; i++)
        {
            if (player.skilldate[i].ID == id)
            {
                gold = player.skilldate[i].Skillgold;
                return gold;
            }
        }
        return gold;
    }

}
