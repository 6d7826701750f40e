/*
 * Skill component that raises _object, moves the player to the Gettest point, moves nearby
 * monsters and damages the area several times. StartSkill raises _object to Y 13 over 0.2 s and
 * starts the player's move 0.2 s later; when the move completes, _object drops back to Y 10.
 * Restore is scheduled 0.2 s after SkillTime, but Sethure may cancel it and restore early on the
 * last hit. Player.skillRole and _isRestore are cleared at start and set again in Restore.
 */
using System;
using System.Collections;
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;
public class Skill2_2 : Skill
{

    public float time;
    public Image mimage;
    public Text mtext;
    public GameObject _mtext;

    private float Timenum;
    private int number;
    private Boolean isstarttime = true;
    public ShakeCamera shake;
    public GameObject _object;
    public void StartSkill()
    {
        // Only the cooldown, restore state and shared lock are checked here; there is no Xinshou
        // gate.
        if (!isstarttime)
        {
            return;
        }
        if (!Getrestore())
        {
            return;
        }
        if (!Player.GetInstance().skillRole)
        {
            return;
        }
        music.SetMusic2(3);
        _isRestore = false;
        _mtext.SetActive(true);
        Timenum = time;
        isstarttime = false;
        mtext.text = time.ToString();
        mimage.fillAmount = 1;

        CloseTx();
        Player.GetInstance().skillRole = false;
        texiao.SetSkill2(true);
        StartSkillAnimation(name);
        StopAiBehavior();

        Invoke("Sethure", huerTime);
        Invoke("SetGuaiHouTui", huerTime);
        // The extra 0.2 s matches the delay before SetMove starts the player's move.
        Invoke("Restore", SkillTime+0.2f);
        Invoke("DateTime", 0.1f);

        Invoke( "SetMove",0.2f);
        _object.transform.DOMoveY(13, 0.2f);

    }
    /// <summary>
    /// Reads the target when it runs, 0.2 s after the start, not at cast time.
    /// </summary>
    private void SetMove()
    {
        MovePlayer(test.Gettest().transform.position);
    }
    //让角色移动到指定点
    private void MovePlayer(Vector3 position)
    {
        GameObject player = GetPlayerObject();
        Tweener tweener = player.transform.DOMove(position, 0.5f, false);
        tweener.SetEase(Ease.Unset);
        tweener.onComplete = delegate ()
        {
            Debug.Log("移动完毕事件");
          
            _object.transform.DOMoveY(10, 0.3f);
        };

    }

    private void DouDong()
    {
        shake.shake();
    }
    //设置怪物被击退
    private void SetGuaiHouTui()
    {
        // Moves monsters within 5 units to their own Gettest point over 0.2 s; this runs at
        // huerTime, alongside the first hit.
        ArrayList list = BattleManager.GetInstance().getPlayer();
        GameObject player = list[0] as GameObject;
        BattleEntityAOI _aoi = player.GetComponent<BattleEntityAOI>();
        ArrayList _list = _aoi.GetAOIList();//角色的aoi范围

        if (_list.Count == 0)
        {
            _aoi.Scanning();
            _list = _aoi.GetAOIList();
        }

        for (int i = 0; i < _list.Count; i++)
        {
            GameObject Object = _list[i] as GameObject;
            if (Object == null)
            {
                continue;
            }
            if (Vector3.Distance(player.transform.position, Object.transform.position) < 5)
            {

                OnTestPosition testPosition = Object.GetComponent<OnTestPosition>();

                Tweener tweener = Object.transform.DOMove(testPosition.Gettest().transform.position, 0.2f, false);
                tweener.SetEase(Ease.OutSine);


            }
        }
    }
    private void Restore()
    {
        texiao.SetSkill2(false);
        RestoreAiBehavior();
        Player.GetInstance().skillRole = true;
        _isRestore = true;
    }
    /// <summary>
    /// Uses role_SkillXishu_2 as the factor, with MinPower and Maxower at 90% and 110% of the
    /// truncated product.
    /// </summary>
    private void SetPower()
    {
        Player player = Player.GetInstance();
        int number = player.player_roleID - 1001;
        int skillpower = (int)(player.Roledata[number].data.role_Atk * player.Roledata[number].data.role_SkillXishu_2);

        MinPower = (int)(skillpower * 0.9f);
        Maxower = (int)(skillpower * 1.1f);
    }
    private void Sethure()
    {

        number += 1;
        if (number >= hureNum)
        {
            // On the last hit, if layer 0 of the Animator is not in the Run state, the pending
            // Restore is cancelled and run now, ending the skill early. Otherwise the scheduled
            // Restore still runs. The final hit is dealt either way.
            AnimatorStateInfo info = action.GetCurrentAnimatorStateInfo(0);
            if(!info.IsName("Run"))
            {
                CancelInvoke("Restore");
                Restore();
            }
            SetPower();
            harm.Skillround(test.Gettest().transform.position, MinPower, Maxower);
            number = 0;
        }
        else
        {
            SetPower();
            harm.Skillround(test.Gettest().transform.position, MinPower, Maxower);
            Invoke("Sethure", huerTime);
        }
    }
    /// <summary>
    /// The cooldown runs on its own timer, so an early Restore from Sethure does not shorten it.
    /// </summary>
    private void DateTime()
    {
        if (Timenum > 0.1f)
        {
            mtext.text = Timenum.ToString("F1");
            Timenum -= 0.1f;
            mimage.fillAmount = Timenum / time;
            Invoke("DateTime", 0.1f);
        }
        else
        {
            mtext.text = "0.0";
            isstarttime = true;
            Timenum = 0;
            mimage.fillAmount = 0;
            _mtext.SetActive(false);
        }
    }

}
