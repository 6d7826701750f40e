/*
 * Opens and closes the wlw panel, hiding the InitMain character while the panel is open and
 * restoring it on close; the tutorial variant also swaps xinshou2 for xinshou3.
 */
using UnityEngine;

public class OpenWLW : MonoBehaviour {

    public  GameObject wlw;

    public InitMain init;

    public GameObject xinshou2;
    public GameObject xinshou3;

   public void OnOpenPanel()
    {
        wlw.SetActive(true);
        init.SetJiaoSeActive(false);
    }

    public void OnClosePanel()
    {
        wlw.SetActive(false);
        init.SetJiaoSe();
    }

    public void OnOpenPanelXinshou()
    {
        xinshou3.SetActive(true);
        wlw.SetActive(true);
        xinshou2.SetActive(false);
        init.SetJiaoSeActive(false);
    }

}
