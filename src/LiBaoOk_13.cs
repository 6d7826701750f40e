/*
 * Purchase callback: unless the result is exactly "false", it adds 600 via AddZuan, hides LiBao13
 * and shows a success prompt.
 */
using UnityEngine;

public class LiBaoOk_13 : MonoBehaviour {

    public void OnLibao13(string str)
    {
        if (str == "false") { return; }

        Player.GetInstance().AddZuan(600);
        GameObject.Find("LiBao").transform.Find("LiBao13").gameObject.SetActive(false);
        GameObject.Find("LiBao").transform.Find("Tishi").GetComponent<PremptLerp>().IsLerp("购买成功");
    }
}
