/*
 * Fills the three battle item slots at scene start. It clears the player's slot arrays, then packs
 * the non-zero entries of selected into the first free slots. For each filled slot it shows the
 * held count, loads the item's icon from Resources and stores the item's Value as its buff ID.
 * Empty slots get their button hidden. Both lookups scan the first 37 entries of itemDate, and the
 * last matching entry wins.
 */
using UnityEngine;
using UnityEngine.UI;

public class InitBuff : MonoBehaviour {

    public GameObject[] buffbutton;
    public Text[] itemnum;
    public Image[] sprite;

    void Start () {
        Player player = Player.GetInstance();

        for (int i = 0; i < 3; i++)
        {
            // Zeroing first is needed because SetID treats 0 as a free slot, so leftover IDs would
            // otherwise block new ones.
            player.GameItem[i] = 0;
            player.buffID[i] = 0;
            player.buffNumber[i] = 0;
        }

        for (int i=0;i<3;i++) 
          {
            // A selected entry of 0 means no item, so gaps are skipped: selected {0,7,9} fills
            // GameItem as {7,9,0}.
            if(player.selected[i]!=0)
            {
                 SetID(player.selected[i]);
            }
         }

        for(int i=0;i<3;i++)
        {
            if(player.GameItem[i]==0)
            {
                 buffbutton[i].SetActive(false);
            }
            else
            {
                itemnum[i].text = player.FingItemNum(player.GameItem[i]).ToString();
                player.buffNumber[i] = player.FingItemNum(player.GameItem[i]);
                string icon = GetSpriteName(player.GameItem[i]);  
                string fileName = "Image/Item/" + icon;
                sprite[i].overrideSprite = Resources.Load(fileName.Trim(), typeof(Sprite)) as Sprite;
                player.buffID[i] = GetBuffID(player.GameItem[i]);
            }
        }
    }

    int GetBuffID(int id)
    {
        int Value = 0;
        Player player = Player.GetInstance();

        for (int i = 0; i < 37; i++)
        {
            if (player.itemDate[i].ID == id)
            {
                Value =int.Parse(player.itemDate[i].Value);
            }
        }
        return Value;
    }

    string GetSpriteName(int id)
    {
        string icon = string.Empty;
        Player player = Player.GetInstance();
        for (int i = 0; i < 37; i++)
        {
            if (player.itemDate[i].ID == id)
            {
                icon = player.itemDate[i].ItemIcon;
            }
        }
        return icon;
    }

    void SetID(int num)
    {
        Player player = Player.GetInstance();
        for(int i=0;i<3;i++)
        {
            if (player.GameItem[i] == 0)
            {
                player.GameItem[i] =num;
                break;
            }
        }

    }
}
