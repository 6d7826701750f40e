namespace AchievementNamespace
{
    /// <summary>
    /// 成就项目类型列表
    /// </summary>
    public enum AchievementType
    {
        /// <summary>
        /// 累计击杀怪物数量
        /// 需求参数: 怪物ID
        /// </summary>
        KillMonsterNum = 0,

        /// <summary>
        /// 技能等级
        /// 需求参数: 技能ID
        /// </summary>
        SkillLevel = 1,

        /// <summary>
        /// 单场战斗道具使用
        /// 需求参数: 道具ID,使用数量
        /// </summary>
        SingleBattleItemUseNum = 2,

        /// <summary>
        /// 解锁角色
        /// 需求参数: 角色ID
        /// </summary>
        UnlockRole = 3,

        /// <summary>
        /// 角色等级
        /// 需求参数: 角色ID,角色等级
        /// </summary>
        RoleLevel = 4,

        /// <summary>
        /// 玩家等级
        /// 需求参数:玩家等级
        /// </summary>
        PlayerLevel = 5,

        /// <summary>
        /// 关卡
        /// 需求参数: 关卡ID
        /// </summary>
        Checkpoint = 6,

        /// <summary>
        /// 添加金币
        /// 需求参数:添加的数量
        /// </summary>
        GetGoldNum = 7,

        /// <summary>
        /// 累计在线时长
        /// 需求参数: 总计的时长(单位:分钟)
        /// </summary>
        OnlineTimeLength = 8,

        /// <summary>
        /// 累计登录天数
        /// 需求参数: 总计登录天数
        /// </summary>
        LoginDays = 9
    }

    /// <summary>
    /// 成就显示在哪一页的哪一类
    /// </summary>
    public enum LeafType
    {
        /// <summary>
        /// 无(无显示)
        /// </summary>
        Other = 0,

        /// <summary>
        /// 推荐页-战斗力TAB
        /// </summary>
        Fighting = 1,

        /// <summary>
        /// 推荐页-培养TAB
        /// </summary>
        GrowUp = 2,

        /// <summary>
        /// 成就页-过关斩将TAB
        /// </summary>
        PassThrough = 3
    }
}
