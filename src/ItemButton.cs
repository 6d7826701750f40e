/*
 * A pre-battle item button on the stage select: pressing it takes an owned battle item (itemID, an
 * item whose Value is a buff id) into a free slot of Player.selected, which InitBuff reads in the
 * battle; pressing again puts it back. xuanzhong marks the chosen item.
 */
using UnityEngine;

public class ItemButton : MonoBehaviour
{
    public int itemID;
    public GameObject xuanzhong;

    void Start()
    {
        Player player = Player.GetInstance();
        int k = System.Array.IndexOf(player.selected, itemID);
        if (k >= 0 && player.FingItemNum(itemID) <= 0)     // 已用完
        {
            player.selected[k] = 0;
            k = -1;
        }
        xuanzhong.SetActive(k >= 0);
    }

    public void OnItem()
    {
        Player player = Player.GetInstance();
        int k = System.Array.IndexOf(player.selected, itemID);
        if (k >= 0)                                         // 取消选择
        {
            player.selected[k] = 0;
            xuanzhong.SetActive(false);
            return;
        }
        k = System.Array.IndexOf(player.selected, 0);
        if (player.FingItemNum(itemID) <= 0 || k < 0)       // 没有该物品 或 三格已满
        {
            return;
        }
        player.selected[k] = itemID;
        xuanzhong.SetActive(true);
    }
}
