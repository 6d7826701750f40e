/*
 * Defines two records (the categories are in AchievementType.cs). AchievementDate describes one achievement with
 * its target number and reward, and AchievementSaveInfo stores a player's progress for one id.
 */
using UnityEngine;
namespace AchievementNamespace {
}

public struct AchievementDate  {
    /// <summary>
    /// 成就信息
    /// </summary>
    public int id;
    public AchievementNamespace.LeafType leafType;
    public string des;
    public AchievementNamespace.AchievementType achievementType;
    public int number;
    public int rewardItem;
    public int rewardNum;
}

public struct AchievementSaveInfo  {
    /// <summary>
    /// 成就保存
    /// </summary>
    public int id;
    public int completeNum;
    /// <summary>
    /// GameData starts every entry with isComplete 1 and completeNum 0.
    /// </summary>
    public int isComplete;
}
