/*
 * Fills the battle HUD from the Player singleton: level, gold, diamonds, experience bar and level
 * number. It also shows only the current role's skill panel. Start caches the player, so the Up
 * methods must not run before it.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class InfoGameDate : MonoBehaviour {
  
    public Text player_lv;
    public Text player_gold;
    public Text player_zuan;//钻石
    public Image player_exp;
    public Text GuankaNumber;//关卡命数
    public Text player_expText;//等级进度条
    Player player;
    public GameObject[] skillobject;//技能一

    public Image gold_sprite;

    void Start()
    {
        player = Player.GetInstance();


        player.GameBuffUseNumber = 0;//使用buff计数

        GuankaNumber.text = player.GuankaID.ToString();

        player.GameButtonCole = true;
        UpUIGold();
        UpUIZuan();
        UpUIJingYan();

 

       // Role IDs start at 1001, so role 1003 gives key 2; an ID outside 1001–1005 leaves every
       // panel hidden.
       int key= player.player_roleID-1001;
         for (int i = 0; i < 5; i++) {
            if (i == key)
            {
                skillobject[i].SetActive(true);
            }
            else
            {
                skillobject[i].SetActive(false);
            }

        }

    }

    public void UpUIGold()
    {
        float s = 0;
        // Gold above 10000 is shown in units of 10000 with two decimals, so 25000 becomes 2.50万;
        // exactly 10000 still shows 10000.
        if (player.gold > 10000)
        {
            s = player.gold / 10000f;
            player_gold.text = s.ToString("F") + "万";
        }
        else
        {
            s = player.gold;
            player_gold.text = s.ToString();
        }
        Tweener t = gold_sprite.rectTransform.DOScale(
            new Vector3(1.4f,1.4f,1.4f)
            ,0.3f
            );
        t.SetEase(Ease.Unset);
        // The tween runs on unscaled time, so the gold pulse still plays while the game is paused.
        t.SetUpdate(true);
        t.onComplete = () => {
            gold_sprite.transform.DOScale(
           new Vector3(1f, 1f, 1f)
           , 0.2f
           ).SetUpdate(true);
        };
    }

    public void UpUIZuan()
    {

        player_zuan.text = player.zuan.ToString();
    }

    public void UpUIJingYan()
    {
      
        player_lv.text = player.player_lv.ToString();
        int exp= player.ReturnExp(player.player_lv);
        // The fill is the player's experience over the level's requirement: 150 of 600 gives 0.25
        // and the text 25.0%.
        player_exp.fillAmount = (float)player.player_exp / (float)exp;
        player_expText.text = ((float)player.player_exp / (float)player.ReturnExp(player.player_lv) * 100.0000f).ToString("F1") + "%";
    }
}
