/*
 * Counts the achievements. Start fills Player.achievementDate from the LoadAchievementDate table
 * (which reads it in its own Start, so both sit on the Player object with this one after it) and
 * counts a login day when this start falls on a new day; the local clock stands in for the network
 * date. Set passes a value to the Player's rule for every achievement of a type and saves; a newly
 * completed one sets isScale, which ChangeScale pops.
 */
using UnityEngine;
using System;
using System.Reflection;
using AchievementNamespace;

public class AchievementStatic : MonoBehaviour
{
    public static AchievementStatic instance;
    public bool isScale;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        Player player = Player.GetInstance();
        LoadAchievementDate load = GetComponent<LoadAchievementDate>();
        FieldInfo[] fields = typeof(AchievementDate).GetFields();
        for (int i = 0; i < player.achievementDate.Length; i++)     // 成就id 从1开始
        {
            object date = new AchievementDate();
            foreach (FieldInfo field in fields)
            {
                field.SetValue(date, LoadTxtDate.ToValue(field.FieldType, load.GetDataByIdAndName(i + 1, field.Name)));
            }
            player.achievementDate[i] = (AchievementDate)date;
        }

        DateTime now = DateTime.Now;
        player.CurDay_Net = now.Day;
        player.CurMouth_Net = now.Month;
        player.CurYear_Net = now.Year;
        if (now.Day != player.oldTime_day || now.Month != player.oldTime_month || now.Year != player.oldTime_year)
        {
            DateTime yesterday = now.AddDays(-1);
            if (yesterday.Day != player.oldTime_day || yesterday.Month != player.oldTime_month || yesterday.Year != player.oldTime_year)
            {
                player.UpdateAchievementDateLoginDays();       // 连续登录中断 重新计
            }
            player.SetOnlineTime();                            // 新的一天 在线时长重新计
            Set(AchievementType.LoginDays, 1);
            player.UpdataTime();
        }
    }

    public void Set(AchievementType type, int num)
    {
        Player player = Player.GetInstance();
        for (int i = 0; i < player.achievementDate.Length; i++)
        {
            if (player.achievementDate[i].achievementType != type)
            {
                continue;
            }
            bool complete = false;
            switch (type)
            {
                case AchievementType.KillMonsterNum:
                    complete = player.KillMonster(i);
                    break;
                case AchievementType.SkillLevel:
                case AchievementType.SingleBattleItemUseNum:
                case AchievementType.RoleLevel:
                case AchievementType.PlayerLevel:
                    complete = player.LevelChange(i, num);
                    break;
                case AchievementType.UnlockRole:
                case AchievementType.Checkpoint:
                    complete = player.Compare(i, num);
                    break;
                case AchievementType.GetGoldNum:
                case AchievementType.OnlineTimeLength:
                    complete = player.GetGold(i, num);
                    break;
                case AchievementType.LoginDays:
                    complete = player.AchievementDateLoginDays(i, num);
                    break;
            }
            if (complete)
            {
                isScale = true;
            }
        }
        player.Save();
    }
}
