/*
 * Builds and fills the achievement screen from the Player singleton. StartUpdate must be called
 * first: it creates one AchievementItem per entry in player.achievementDate, parents each to a
 * grid chosen by leafType, and sizes the grids. SetAchievement then reads the matching index in
 * achievementSaveInfo, orders each row by completion state, and fills it. A row's click comes back
 * through OnClickButton, which marks the achievement as state 3, saves, grants the reward and
 * shows a tip.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using AchievementNamespace;


public class AchievementSet : MonoBehaviour
{

    /// <summary>
    /// 此预制体用于生成item
    /// </summary>
    public GameObject prefab;
    /// <summary>
    /// 其他成就的item放这里
    /// </summary>
    public GameObject otherGrid;
    public GameObject fightingGrid;
    /// <summary>
    /// 养成成就的item放这里
    /// </summary>
    public GameObject growUpGrid;
    /// <summary>
    /// 闯关成就的item放这里
    /// </summary>
    public GameObject passThroughGrid;
    /// <summary>
    /// 有奖励颁发需要弹出通知玩家
    /// </summary>
    public PremptLerp premptLerp;
    public Text text;
    /// <summary>
    /// 保存颁发奖品按钮的AchievementItem。让子物体的颁发操作传递给父亲。
    /// </summary>
    private AchievementItem[] achievementItem;
    private Player player;


    /// <summary>
    /// 用于计算所有成就item的数量。
    /// </summary>
    private int otherCount = 0, fightingCount = 0, growUpCount = 0, passThroughCount = 0;
    public void StartUpdate()
    {
        player = Player.GetInstance();

        // Only the other grid's container stays visible at first; the fighting, growUp and
        // passThrough containers are hidden.
        fightingGrid.transform.parent.gameObject.SetActive(false);
        growUpGrid.transform.parent.gameObject.SetActive(false);
        passThroughGrid.transform.parent.gameObject.SetActive(false);
        InstantiateAchievementGameObject();
    }
    /// <summary>
    /// 初始化
    /// 实例化成就对象到对应的GridLayoutGroup身上
    /// 设置SizeDelta
    /// </summary>
    void InstantiateAchievementGameObject()
    {
        achievementItem = new AchievementItem[player.achievementDate.Length];

        for (int i = 0; i < player.achievementDate.Length; i++)
        {
            //生成预制体
            var itemGameObject = Instantiate(prefab);
            // Any leafType outside the four listed leaves the item unparented and uncounted.
            switch (player.achievementDate[i].leafType)
            {
                case LeafType.Other:
                    otherCount++;
                    itemGameObject.transform.SetParent(otherGrid.transform);
                    break;
                case LeafType.Fighting:
                    fightingCount++;
                    itemGameObject.transform.SetParent(fightingGrid.transform);
                    break;
                case LeafType.GrowUp:
                    growUpCount++;
                    itemGameObject.transform.SetParent(growUpGrid.transform);
                    break;
                case LeafType.PassThrough:
                    passThroughCount++;
                    itemGameObject.transform.SetParent(passThroughGrid.transform);
                    break;
                default:
                    break;
            }
            //设置预制体位置

            itemGameObject.transform.localScale = Vector3.one;
            itemGameObject.transform.localPosition = Vector3.zero;
            achievementItem[i] = itemGameObject.GetComponent<AchievementItem>();
        }
        // Each grid is 720 wide and 180 tall per item, so 4 items give a 720 by 720 content area.
        otherGrid.GetComponent<RectTransform>().sizeDelta = new Vector2(720, otherCount * 180); 
        fightingGrid.GetComponent<RectTransform>().sizeDelta = new Vector2(720, fightingCount * 180);  
        growUpGrid.GetComponent<RectTransform>().sizeDelta = new Vector2(720, growUpCount * 180);      
        passThroughGrid.GetComponent<RectTransform>().sizeDelta = new Vector2(720, passThroughCount * 180);
    }
    /// <summary>
    /// 设置成就完成情况
    /// </summary>
    public void SetAchievement()
    {
        for (int i = 0; i < player.achievementDate.Length; i++)
        {
            // State 2 (complete, not collected) moves the row to the top of its grid, and state 3
            // (collected) moves it to the bottom. State 1 keeps its current place.
            switch (player.achievementSaveInfo[i].isComplete)
            {
                //不完成
                case 1: { } break;
                //完成但不领取
                case 2: { achievementItem[i].gameObject.transform.SetAsFirstSibling(); } break;
                //领取奖励
                case 3:
                    {
                        achievementItem[i].gameObject.transform.SetAsLastSibling();
                    } break;
                default: break;
            }

            /*
             * achievement做item工具所需要的参数：
             */
            //1.成就ID
            int achievementId = player.achievementDate[i].id;
            //2.奖品图片
            string imageName = null;
            //3.奖品ID
            int rewardItemId = player.achievementDate[i].rewardItem;
            //4.数量
            int num = player.achievementDate[i].rewardNum;
            // The loop does not stop at a match, so the last itemDate entry with the reward's ID
            // supplies the icon. If none match, imageName stays null.
            for (int j = 0; j < player.itemDate.Length; j++)//获取游戏物品
            {
                if (player.itemDate[j].ID == player.achievementDate[i].rewardItem)
                {
                    imageName = player.itemDate[j].ItemIcon;
                }
            }
            //5.名字
            string des = player.achievementDate[i].des;
            //6.进度条
            float progress = ((float)player.achievementSaveInfo[i].completeNum) / ((float)player.achievementDate[i].number);
            //7.进度条数字
            string progressText = player.achievementSaveInfo[i].completeNum + "/" + player.achievementDate[i].number;
            switch (player.achievementDate[i].achievementType)
            {


                case AchievementType.KillMonsterNum:
                    break;
                case AchievementType.SkillLevel:
                    break;
                case AchievementType.SingleBattleItemUseNum:
                    break;
                case AchievementType.UnlockRole:
                    // Unlock achievements are shown as all-or-nothing: "0/1" while state is 1,
                    // otherwise "1/1".
                    if (player.achievementSaveInfo[i].isComplete == 1)
                    {
                        progress = 0;
                        progressText = "0/1";
                    }
                    else
                    {
                        progress = 1;
                        progressText = "1/1";
                    }
                    break;
                case AchievementType.RoleLevel:
                    break;
                case AchievementType.PlayerLevel:
                    break;
                case AchievementType.Checkpoint:
                    // Checkpoint achievements use the same all-or-nothing display as unlocks.
                    if (player.achievementSaveInfo[i].isComplete == 1)
                    {
                        progress = 0;
                        progressText = "0/1";
                    }
                    else
                    {
                        progress = 1;
                        progressText = "1/1";
                    }
                    break;
                case AchievementType.GetGoldNum:
                    // The bar keeps the plain ratio, while the text becomes a percentage with one
                    // decimal place. For example, 30 of 120 reads "25.0/100%".
                    float goldProgress = ((float)player.achievementSaveInfo[i].completeNum) / ((float)player.achievementDate[i].number);
                    progressText = (goldProgress * 100).ToString("f1") + "/" + 100 + "%";
                    break;
                case AchievementType.OnlineTimeLength:
                    // Once the state is past 1, the text shows number/number, so the count never
                    // reads above the target. The bar still uses the unclamped ratio computed
                    // above.
                    if (player.achievementSaveInfo[i].isComplete == 1)
                    {
                        progressText = player.achievementSaveInfo[i].completeNum + "/" + player.achievementDate[i].number;
                    }
                    else
                    {
                        progressText = player.achievementDate[i].number + "/" + player.achievementDate[i].number;
                    }
                    break;
                case AchievementType.LoginDays:
                    break;
                default:
                    break;
            }
            /*
             * 8.成就完成情况
            */
            int gamestate = player.achievementSaveInfo[i].isComplete;
            //设置成就的视图。
            achievementItem[i].SetItem(achievementId, rewardItemId, num, imageName, des, progress, progressText, gamestate);
        }
        // Shows the player's current zuan count.
        text.text = player.zuan.ToString();
    }
    /// <summary>
    /// Receives the array built in AchievementItem.OnClick, ordered as achievement ID, reward item
    /// ID, count. Casting fails if the order or the types change.
    /// </summary>
    public void OnClickButton(object[] objectArray)
    {
        /*
         * 用于接收AchievementItem按钮点击时发送的信息
         * 分别为 成就ID，物品ID，数量
         */
        int achievementId = (int)objectArray[0];
        int rewardItemId = (int)objectArray[1];
        int num = (int)objectArray[2];

        // The achievement is marked 3 and saved before the reward is granted.
        player.Load();
        player.AchievementStateSet(achievementId, 3);
        player.Save();
        /*
         * 如果奖品ID是500003，把奖品加到钻石那，否则加到背包。
         */
        if (rewardItemId == 500003)
        {
            player.AddZuan(num);
        }
        else if (rewardItemId == 500002)//金币
        {
            // The gold branch reloads and saves again around AddGold.
            player.Load();
            player.AddGold(num);
            player.Save();

            player.ChengjiuGold(num);
        }
        else
        {
            player.AddItem(rewardItemId, num);
        }
        string tip = null;
        // The tip text uses the last matching itemDate name. It stays null when no item matches
        // and is passed to IsLerp as null.
        for (int i = 0; i < player.itemDate.Length; i++)
        {
            if (player.itemDate[i].ID == rewardItemId)
            {
                tip = string.Format("获得{0}个{1}", num, player.itemDate[i].ItemName);
            }
        }
        text.text = player.zuan.ToString();
        premptLerp.IsLerp(tip);
    }


    public void OnClick()
    {
        // Returns to the scene named "MainUI".
        SceneManager.LoadScene("MainUI");
    }

}
