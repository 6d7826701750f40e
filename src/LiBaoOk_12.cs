/*
 * Purchase callback: unless the result is exactly "false", it adds 300 via AddZuan, hides LiBao12
 * and shows a success prompt.
 */
using UnityEngine;

public class LiBaoOk_12 : MonoBehaviour
{

    public void OnLibao12(string str)
    {
        if (str == "false") { return; }

        Player.GetInstance().AddZuan(300);
        GameObject.Find("LiBao").transform.Find("LiBao12").gameObject.SetActive(false);
        GameObject.Find("LiBao").transform.Find("Tishi").GetComponent<PremptLerp>().IsLerp("购买成功");
    }
}
