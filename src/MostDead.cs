/*
 * Reacts to a death by turning on texiao and turning off the shadow, weapon, model, HP bar, UI and
 * atk objects; SetUIScale toggles only the UI object.
 */
using UnityEngine;

public class MostDead : MonoBehaviour {

    public GameObject most;
    public GameObject hp;
    public GameObject texiao;
    public GameObject wuqi;
    public GameObject yinying;
    public GameObject UI;
    public GameObject atk;

    public void OnDead()
    {
        texiao.SetActive(true);
        yinying.SetActive(false);
        wuqi.SetActive(false);
        most.SetActive(false);
        hp.SetActive(false);
        UI.SetActive(false);
        atk.SetActive(false);
    }
    public void SetUIScale(bool _or)
    {
        UI.SetActive(_or);
    }
}
