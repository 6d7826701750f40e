namespace ItemNamespace
{
    /// <summary>
    /// 道具类型
    /// </summary>
    public enum ItemType
    {
        /// <summary>
        /// 经验道具
        /// </summary>
        Exp = 0,

        /// <summary>
        /// 金币
        /// </summary>
        Gold = 1,

        /// <summary>
        /// 钻石
        /// </summary>
        Zuan = 2,

        /// <summary>
        /// 固定宝箱
        /// </summary>
        FixedBox = 3,

        /// <summary>
        /// 随机宝箱
        /// </summary>
        RandomBox = 4,

        /// <summary>
        /// 成就道具(体力）
        /// </summary>
        AchievementItem = 5,

        /// <summary>
        /// 战斗力道具(汤,不导致登录)
        /// 可在背包和关卡里点击消耗
        /// 单场战斗内道具
        /// 关卡里点击消耗在前端处理,背包消耗需要去找服务器
        /// </summary>
        FightingItem = 6,

        /// <summary>
        /// 汤(导致重新登录)
        /// 服务器验证
        /// </summary>
        Powersource = 7
    }

    /// <summary>
    /// 道具使用位置类型
    /// </summary>
    public enum UseType
    {
        /// <summary>
        /// 背包使用
        /// </summary>
        BagUse = 0,

        /// <summary>
        /// 战斗内使用
        /// </summary>
        FightingUse = 1,

        /// <summary>
        /// 立即有效
        /// </summary>
        AtonceUse = 2
    }

    /// <summary>
    /// 宝箱内容
    /// </summary>
    public struct BoxAward
    {
        /// <summary>
        /// 道具ID
        /// </summary>
        public string id;

        /// <summary>
        /// 数量
        /// </summary>
        public int num;

        /// <summary>
        /// 概率
        /// </summary>
        public float per;
    }

    /// <summary>
    /// 道具效果
    /// 用于战斗力/境界道具
    /// </summary>
    public struct AddAttribute
    {
        /// <summary>
        /// 增加的攻击力
        /// </summary>
        public int Atk;

        /// <summary>
        /// 增加的防御力
        /// </summary>
        public int Def;

        /// <summary>
        /// 增加的Hp
        /// </summary>
        public int Hp;
    }
}
