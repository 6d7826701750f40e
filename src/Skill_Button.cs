/*
 * Drives the skill upgrade panel. OnBeibao fills the panel with the current role's three skills
 * and slides it in; CloseBeibao slides it out and shows the open and close buttons again. SkillLV
 * also calls InitSkillDate after each purchase to redraw names, descriptions, icons, costs,
 * levels, power and the sprite that marks whether the next level is affordable. All skill facts
 * come from searching Player.skilldate by ID. During the tutorial, opening moves Xinshou_key from
 * 5 to 6, and closing moves it from 9 to 99 and starts the boss hint.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class Skill_Button : MonoBehaviour {

    public Image image;  //技能按钮父节点
    public GameObject mobject; //父节点null
    public GameObject[] button;   //打开背包 按钮
    public GameObject _object;  //关闭背包按钮
    public Text[] name;
    public Text[] jieshao;
    public Text[] gold_Text;
    public Text[] lv_text;
    public Text[] weili;
    public Image[] Sprite;

    public Image[] sprite_gold;
    /// <summary>
    /// Holds the skill IDs of the three slots, refreshed by each InitSkillDate call.
    /// </summary>
    private int[] skillID = new int[3];
    static TweenCallback aa = null;
    public void OnBeibao()
    {
        // While the tutorial runs, the panel opens only at step 5 or 99.
        if (!Player.GetInstance().Xinshou && Player.GetInstance().Xinshou_key != 5 && Player.GetInstance().Xinshou_key != 99)
        { return; }
        
        InitSkillDate();
        // The buttons stay hidden until the slide in CloseBeibao finishes and shows them again.
        ButtonSetActive(false);
        Vector3 to = new Vector3(0, 0, 0);
        Tweener t = image.rectTransform.DOLocalMove(to, 0.5f, false);
        t.SetEase(Ease.Unset);
        // Unscaled update lets the slide run while Time.timeScale is 0.
        t.SetUpdate(true);
        t.onComplete = () => {
            Debug.Log("打开背包移动完毕事件");

            // The step changes only when the slide completes, so the step 6 hint appears once the
            // panel is in place.
            if (Player.GetInstance().Xinshou_key == 5)
            {
                Player.GetInstance().Xinshou_key = 6;
                GameObject.Find("XinShou").GetComponent<XinShou_LvUp>().OnXinshou5(false);
                GameObject.Find("XinShou").GetComponent<XinShou_LvUp>().OnXinshou6(true);
            }
         };

    }


    public void CloseBeibao()
    {
        // While the tutorial runs, closing is allowed only at step 9, after all three upgrades, or
        // at 99.
        if (!Player.GetInstance().Xinshou && Player.GetInstance().Xinshou_key != 9 && Player.GetInstance().Xinshou_key != 99)
        { return; }
        
        Tweener t = image.transform.DOLocalMoveY(image.transform.localPosition.y - 650.0f, 0.5f, false);
        t.SetEase(Ease.Unset);
        t.SetUpdate(true);
        t.onComplete = () => {
            Debug.Log("关闭背包移动完毕事件");
            ButtonSetActive(true);

            if (Player.GetInstance().Xinshou_key == 9)
            {
                // At step 99 every tutorial-gated button responds, because the checks here and in
                // SkillLV accept it.
                Player.GetInstance().Xinshou_key = 99;
                GameObject.Find("XinShou").GetComponent<XinShou_LvUp>().OnXinshou9(false);
                GameObject UI = GameObject.Find("UI");
                BossTishi bosstishi = UI.GetComponent<BossTishi>();
                bosstishi.SetBossTishi();
            }

        };

    }
    
    public void InitSkillDate()
    {
        Player player = Player.GetInstance();
        // Slots are indexed by role ID minus 1001, so role 1002 reads Roledata[1].
        int key = player.player_roleID - 1001;
        skillID[0] = player.Roledata[key].data.role_skillID_1;
        skillID[1] = player.Roledata[key].data.role_skillID_2;
        skillID[2] = player.Roledata[key].data.role_skillID_3;
        for (int i = 0; i < 3; i++)
        {
          name[i].text = GetName(skillID[i]);
          jieshao[i].text = GetJieshao(skillID[i]);
            // The icon is loaded from Resources under Image/ by the skill's sprite name.
            string date = "Image/" + GetSpriteName(skillID[i]);
            Sprite[i].overrideSprite = Resources.Load(date.Trim(), typeof(Sprite)) as Sprite;
        }
        // The displayed cost is level times base price, the same amount SkillLV charges: level 2
        // at 150 shows 300.
        gold_Text[0].text = (player.Roledata[key].SkillLV_1 * GetGold(skillID[0])).ToString();
        gold_Text[1].text = (player.Roledata[key].SkillLV_2 * GetGold(skillID[1])).ToString();
        gold_Text[2].text = (player.Roledata[key].SkillLV_3 * GetGold(skillID[2])).ToString();


        // Shown as a dot followed by the level, for example .4.
        lv_text[0].text = "." + player.Roledata[key].SkillLV_1.ToString();
        lv_text[1].text = "." + player.Roledata[key].SkillLV_2.ToString();
        lv_text[2].text = "." + player.Roledata[key].SkillLV_3.ToString();

        // Power is attack times the slot's coefficient, with one decimal: 120 × 1.5 shows 180.0.
        weili[0].text = (player.Roledata[key].data.role_Atk* player.Roledata[key].data.role_SkillXishu_1).ToString("F1");
        weili[1].text = (player.Roledata[key].data.role_Atk * player.Roledata[key].data.role_SkillXishu_2).ToString("F1");
        weili[2].text = (player.Roledata[key].data.role_Atk * player.Roledata[key].data.role_SkillXishu_3).ToString("F1");
        int idd = 0;
        int level = 0;
        string date2 = string.Empty;
        idd = player.Roledata[key].data.role_skillID_1;
        level = player.Roledata[key].SkillLV_1;
        int goldss = level * GetGold(idd);

        // Uses the same affordability test as SkillLV: the -2 sprite when the cost exceeds current
        // gold.
        if (goldss > player.gold)
        {
            date2 = "Image/shenjijian-2";
            sprite_gold[0].overrideSprite = Resources.Load(date2.Trim(), typeof(Sprite)) as Sprite;
         
        }
        else
        {
            date2 = "Image/shenjijian-";
            sprite_gold[0].overrideSprite = Resources.Load(date2.Trim(), typeof(Sprite)) as Sprite;
          
        }

        idd = player.Roledata[key].data.role_skillID_2;
        level = player.Roledata[key].SkillLV_2;
        goldss = level * GetGold(idd);
        if (goldss > player.gold)
        {
            date2 = "Image/shenjijian-2";
            sprite_gold[1].overrideSprite = Resources.Load(date2.Trim(), typeof(Sprite)) as Sprite;
        }
        else
        {
            date2 = "Image/shenjijian-";
            sprite_gold[1].overrideSprite = Resources.Load(date2.Trim(), typeof(Sprite)) as Sprite;
        }

        idd = player.Roledata[key].data.role_skillID_3;
        level = player.Roledata[key].SkillLV_3;
        goldss = level * GetGold(idd);
        if (goldss > player.gold)
        {
            date2 = "Image/shenjijian-2";
            sprite_gold[2].overrideSprite = Resources.Load(date2.Trim(), typeof(Sprite)) as Sprite;
        }
        else
        {
            date2 = "Image/shenjijian-";
            sprite_gold[2].overrideSprite = Resources.Load(date2.Trim(), typeof(Sprite)) as Sprite;
        }

    }

    private int GetGold(int id)
    {
        int gold = 0;

        Player player = Player.GetInstance();
        // Searches only the first 15 entries; an unknown ID gives 0 here, and the name,
        // description and sprite lookups below give an empty string in the same case.
        for (int i = 0; i < 15; i++)
        {
            if (player.skilldate[i].ID == id)
            {
                gold = player.skilldate[i].Skillgold;
                return gold ;
            }
        }
        return gold ;
    }

    private string GetName(int id)
    {
        string _Name = string.Empty;

        Player player = Player.GetInstance();
        for (int i = 0; i < 15; i++)
        {
            if (player.skilldate[i].ID == id)
            {
                _Name = player.skilldate[i].SkillName;
                return _Name;
            }
        }
        return _Name;
    }

    private string GetJieshao(int id)
    {
        string _jieshao = string.Empty;
        Player player = Player.GetInstance();
        for (int i = 0; i < 15; i++)
        {
            if (player.skilldate[i].ID == id)
            {
                _jieshao = player.skilldate[i].SkillJieshao;
                return _jieshao;
            }
        }
        return _jieshao;
    }

    private string GetSpriteName(int id)
    {
        string _SpriteName = string.Empty;
        Player player = Player.GetInstance();
        for (int i = 0; i < 15; i++)
        {
            if (player.skilldate[i].ID == id)
            {
                _SpriteName = player.skilldate[i].SkillSpriteName;
                return _SpriteName;
            }
        }
        return _SpriteName;
    }

    private void ButtonSetActive(bool or)
    {
        Player player = Player.GetInstance();
        int key = player.player_roleID - 1001;
        // Only the current role's open button is toggled, together with the single close button.
        button[key].SetActive(or);
        _object.SetActive(or);

    }



}
