/*
 * Holds five editor-assigned objects (qian, hou, feidao, role, role2) and returns each through its
 * own getter; it has no logic or state of its own.
 */
using UnityEngine;
using DG.Tweening;

public class SkillPosition : MonoBehaviour {

    public GameObject qian;
    public GameObject hou;
    public GameObject feidao;
    public GameObject role;
    public GameObject role2;


    public GameObject GetQian() 
    {
        return qian;
    }
    public GameObject GetHou()
    {
        return hou;
    }
    public GameObject Getfeidao()
    {
        return feidao;
    }
    public GameObject GetRole()
    {
        return role;
    }
    public GameObject GetRole2()
    {
        return role2;
    }
}
