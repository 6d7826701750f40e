/*
 * Shows or hides five tutorial step objects, one method per object, each passing its flag straight
 * to SetActive. Hiding one step never affects the others, so callers switch between steps
 * themselves.
 */
using UnityEngine;

public class XinShou_LvUp : MonoBehaviour
{
    public GameObject xinshou5;

    public GameObject xinshou6;

    public GameObject xinshou7;

    public GameObject xinshou8;

    public GameObject xinshou9;

    public void OnXinshou5(bool or)
    {
        xinshou5.SetActive(or);
    }

    public void OnXinshou6(bool or)
    {
        xinshou6.SetActive(or);
    }

    public void OnXinshou7(bool or)
    {
        xinshou7.SetActive(or);
    }

    public void OnXinshou8(bool or)
    {
        xinshou8.SetActive(or);
    }
    public void OnXinshou9(bool or)
    {
        xinshou9.SetActive(or);
    }
}
