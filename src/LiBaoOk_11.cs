/*
 * Purchase callback: unless the result is exactly "false", it adds 100 via AddZuan, hides LiBao11
 * and shows a success prompt.
 */
using UnityEngine;

public class LiBaoOk_11 : MonoBehaviour
{

    public void OnLibao11(string str)
    {
        if (str == "false") { return; }
        Player.GetInstance().AddZuan(100);
        GameObject.Find("LiBao").transform.Find("LiBao11").gameObject.SetActive(false);
        GameObject.Find("LiBao").transform.Find("Tishi").GetComponent<PremptLerp>().IsLerp("购买成功");
    }
}
