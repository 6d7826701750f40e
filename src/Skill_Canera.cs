/*
 * Lets skills toggle a separate camera object, the player UI and two skill4_3 objects. It can also
 * tween that camera up 5 units in 0.5 s or down 5 units in 0.1 s.
 */
using UnityEngine;

using DG.Tweening;
public class Skill_Canera : MonoBehaviour {

    public GameObject camera;
    public GameObject Player_UI;

    public GameObject skill4_3_1;
    public GameObject skill4_3_2;


    public void CloseCamera(bool or)
    {
        camera.SetActive(or);
    }

    public void CloseUI(bool or)
    {
        Player_UI.SetActive(or);
    }


    public void SetSkill4_3_1(bool or)
    {
        skill4_3_1.SetActive(or);
    }
    public void SetSkill4_3_2(bool or)
    {
        skill4_3_2.SetActive(or);
    }

    //上升
    public void StarAction()
    {
        camera.transform.DOMoveY(camera.transform.position.y+5,0.5f);
    }

    public void CtarAction()
    {
         camera.transform.DOMoveY(camera.transform.position.y-5,0.1f);
    }
}
