/*
 * Button handlers that show the gift-pack panel; OnL2 also hides xinshou3 first.
 */
using UnityEngine;

public class LiBaoLV : MonoBehaviour {  //点击礼包时（页面进主城）

    public GameObject libao;
    public GameObject xinshou3;

    public void OnLv()
    {
        libao.SetActive(true);
    }

    public void OnL2()
    {
        xinshou3.SetActive(false);
        libao.SetActive(true);
    }

}
