/*
 * Shows one achievement row. SetItem fills in the reward icon, reward count, description, progress
 * bar and progress text, then turns on the gamestate object that matches the given state. OnClick
 * passes the row's stored achievement ID, reward item ID and count to the AchievementSet three
 * parents up. It then moves the row to the end of its list and shows state 3.
 */
using UnityEngine;
using UnityEngine.UI;


public class AchievementItem : MonoBehaviour
{

    public Image image;
    public Text name;
    public Image progressBar;
    public Text progressBarText;
    public GameObject[] gamestate;
    /// <summary>
    /// 数量
    /// </summary>
    public Text numText;
    


    /// <summary>
    /// 成就ID
    /// </summary>
    private int achievementId;
    /// <summary>
    /// 奖品ID
    /// </summary>
    private int rewardItemId;
    //数量
    private int num;

    //用于查找父物体上的AchievementSet
    private AchievementSet achievementSet;

    void Start()
    {
        // Caches the AchievementSet found on the great-grandparent transform. OnClick repeats this
        // lookup if the field is still null.
        achievementSet = transform.parent.parent.parent.GetComponent<AchievementSet>();   
    }


    /// <summary>
    /// 设置item视图和按钮状态
    /// </summary>
    public void SetItem(int achievementId, int rewardItemId, int num, string imageName, string name, float progressBar, string progressBarText, int gamestate)
    {

        this.achievementId = achievementId;
        this.rewardItemId = rewardItemId;
        this.num = num;
        // The icon path is built from the resource folder plus the item's icon name.
        string str = "Image/Item/" + imageName;
        image.sprite = Resources.Load(str.Trim(), typeof(Sprite)) as Sprite;

        // Counts of 10000 or more are shown in units of 万. Integer division truncates, so 25000
        // displays as "2万" and 9999 displays as "9999".
        if (num >= 10000)
        {
            str = (num / 10000) + "万";
        }
        else
        {
            str = num.ToString(); 
        }
        numText.text = str;
        this.name.text = name;
        this.progressBar.fillAmount = progressBar;
        this.progressBarText.text = progressBarText;
        // States are 1-based: state n activates gamestate[n-1] and deactivates every other entry.
        // A state of 0, or one larger than the array, leaves all of them inactive.
        for (int i = 1; i < this.gamestate.Length + 1; i++)
        {
            if (i == gamestate)
            {
                this.gamestate[i - 1].SetActive(true);
            }
            else
            {
                this.gamestate[i - 1].SetActive(false);
            }
        }

    }
    /// <summary>
    /// The row moves to the end of its list and switches to state 3, which SetAchievement also
    /// treats as the reward-collected state.
    /// </summary>
    public void OnClick()
    {
        object[] message = { achievementId, rewardItemId, num };
        if (achievementSet == null)
        {
            achievementSet = transform.parent.parent.parent.GetComponent<AchievementSet>();
        }
        achievementSet.OnClickButton(message);
        this.gameObject.transform.SetAsLastSibling();
        SetState(3);
    }
    public void SetState(int gamestate)
    {

        for (int i = 1; i < this.gamestate.Length + 1; i++)
        {
            if (i == gamestate)
            {
                this.gamestate[i - 1].SetActive(true);
            }
            else
            {
                this.gamestate[i - 1].SetActive(false);
            }
        }
    }
}
