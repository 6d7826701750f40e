/*
 * Shows the hero's level and buff text and moves attackers. On Start, only objects tagged Player
 * show the current role's level, and OnUpLv repeats that lookup after a level change. MoveAttack
 * tweens the object to HitPosition over 0.4 seconds only while Boss_ShuaXin is set. MoveAttack2
 * does the same but first turns to face the first entry of the battle manager's player list.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class OnTestPosition : MonoBehaviour {

    public GameObject _test;
    public GameObject _test1;
    public Text LV;
    public GameObject buffText;
    public Text buffString;
    public GameObject HitPosition;

    void Start()
    { 
         if(this.gameObject.tag == "Player")
        {
            // Role IDs start at 1001, so role 1003 reads Roledata[2].
            int rolenums = Player.GetInstance().player_roleID - 1001;
            LV.text = Player.GetInstance().Roledata[rolenums].Role_lv.ToString();
        }
    }

    public void OnUpLv()
    {
         int rolenums = Player.GetInstance().player_roleID - 1001;
         LV.text = Player.GetInstance().Roledata[rolenums].Role_lv.ToString();
    }
    
    public void SetBuffText(string str)
    {
        buffString.text = str;
    }

    public void SetBuff(bool _or)
    {
        buffText.SetActive(_or);
    }

    public GameObject Gettest()
    {
        return _test;
    }
    public GameObject Gettest1()
    {
        return _test1;
    }

    public void MoveAttack()
    {
        if(Player.GetInstance().Boss_ShuaXin)
        {
            this.gameObject.transform.DOMove(HitPosition.transform.position, 0.4f);
        }
    }

    public void MoveAttack2()
    {
        if(Player.GetInstance().Boss_ShuaXin)
        {
            ArrayList player = BattleManager.GetInstance().getPlayer();
            GameObject role = player[0] as GameObject;
            transform.LookAt(role.transform.position);
            this.gameObject.transform.DOMove(HitPosition.transform.position, 0.4f);
        }
    }

    public void SetSkillDistance(float Z)
    {
        // Shifts _test along world Z by Z, keeping X and Y.
        _test.transform.position = new Vector3(_test.transform.position.x,
            _test.transform.position.y, _test.transform.position.z + Z);
    }
}
