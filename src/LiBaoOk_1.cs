/*
 * Purchase callback: unless the result is exactly "false", it grants two items, hides the LiBao1
 * panel and shows a success prompt.
 */
using UnityEngine;

public class LiBaoOk_1 : MonoBehaviour {

    public void OnLibao1(string str)
    {
        if (str == "false") { return; }

        Player.GetInstance().item_key.SetGameObject(false);

        Player.GetInstance().AddItem(500006, 1);
        Player.GetInstance().AddItem(500025, 1);
        
        // GameObject.Find returns only active objects, so the LiBao root must be active here.
        GameObject.Find("LiBao").transform.Find("LiBao1").gameObject.SetActive(false);
        GameObject.Find("LiBao").transform.Find("Tishi").GetComponent<PremptLerp>().IsLerp("购买成功");
        Player.GetInstance().SetTiyanLibao();
    }
}
