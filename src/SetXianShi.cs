/*
 * Toggles the three skill objects and the attack object. Turning the attack on shakes the main
 * camera twice in a row and plays the current role's sound.
 */
using UnityEngine;
using DG.Tweening;
public class SetXianShi : MonoBehaviour {

    public GameObject Skill1;
    public GameObject Skill2;
    public GameObject Skull3;
    public GameObject Attck;

    private GameObject _music;  //背景音乐

    public void SetSkill1(bool or)
    {
        Skill1.SetActive(or);
    }


    public void SetAttck(bool or)
    {
        Attck.SetActive(or);
        if (or)
        {

            GameObject MainCamera = GameObject.Find("MainCamera");
            if (MainCamera != null)
            {
                // Shakes along Y only, with strength 0.5 for 0.5 s; DongZuo repeats the same shake
                // when this one ends.
                Tweener t = MainCamera.transform.DOShakePosition(0.5f, new Vector3(0, 0.5f, 0), 10, 90f, false);
                t.onComplete = () =>
                {
                    DongZuo();
                };
            }

              // Find needs an object named Music in the scene, or the GetComponent call below
              // fails on null.
              _music = GameObject.Find("Music");
            Music m = _music.GetComponent<Music>();

            // Here role IDs are offset by 1000, so roles 1001–1003 pick SetMusic1–3 and any other
            // role plays no sound.
            int key = Player.GetInstance().player_roleID - 1000;
            if (key == 1)
            {
                m.SetMusic1(0);
            }
            else if (key == 2)
            {
                m.SetMusic2(0);
            }
            else if (key == 3)
            {
                m.SetMusic3(0);
            }


        }


    }

    void  DongZuo()
    {
        GameObject MainCamera = GameObject.Find("MainCamera");
        if (MainCamera == null)
            return;
        Tweener t=  MainCamera.transform.DOShakePosition(0.5f, new Vector3(0, 0.5f, 0), 10, 90f, false);
    }

    public void SetSkill2(bool or)
    {
        Skill2.SetActive(or);
    }

    public void SetSkill3(bool or)
    {
        Skull3.SetActive(or);
    }


    public GameObject GetSkill2()
    {
        return Skill2;
    }

    public GameObject GetSkill3()
    {
        return Skull3;
    }



}
