/*
 * The main-menu entry of the trial and first-charge packs. It registers itself as
 * Player.item_key and is shown while either pack is still on offer (tiyan_key or shouchong_key),
 * each of its buttons LiBao1 and LiBao6 while its own pack is.
 * A bought pack hides it before its key is cleared, so it looks at the keys again a moment later.
 */
using UnityEngine;

public class ShopItem : MonoBehaviour
{
    void Awake()
    {
        Player.GetInstance().item_key = this;
    }

    void Start()
    {
        SetShow();
    }

    public void SetGameObject(bool or)
    {
        gameObject.SetActive(or);
        if (!or)
        {
            Invoke("SetShow", 0.1f);
        }
    }

    void SetShow()
    {
        Player player = Player.GetInstance();
        gameObject.SetActive(player.tiyan_key || player.shouchong_key);
        transform.Find("LiBao1").gameObject.SetActive(player.tiyan_key);
        transform.Find("LiBao6").gameObject.SetActive(player.shouchong_key);
    }
}
