/*
 * Purchase callback: unless the result is exactly "false", it adds 500000 via AddGold2, hides
 * LiBao10 and shows a success prompt.
 */
using UnityEngine;

public class LiBaoOk_10 : MonoBehaviour
{

    public void OnLibao10(string str)
    {
        if (str == "false") { return; }
        Player.GetInstance().AddGold2(500000);
        GameObject.Find("LiBao").transform.Find("LiBao10").gameObject.SetActive(false);
        GameObject.Find("LiBao").transform.Find("Tishi").GetComponent<PremptLerp>().IsLerp("购买成功");
    }
}
