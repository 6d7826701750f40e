namespace GoodsNamespace
{
    /// <summary>
    /// 商品所属页签
    /// </summary>
    public enum LeafType
    {
        /// <summary>
        /// 推荐-战斗力
        /// </summary>
        Recommended = 0,

        /// <summary>
        /// 角色培养页-战斗力
        /// </summary>
        Fighting = 1,

        /// <summary>
        /// 道具/背包页-战斗力
        /// </summary>
        Bag = 2,

        /// <summary>
        /// 钻石页
        /// </summary>
        Diamond = 3,

        /// <summary>
        /// 无(无显示)
        /// </summary>
        No = 4
    }

    /// <summary>
    /// 购买方式
    /// </summary>
    public enum MoneyType
    {
        /// <summary>
        /// 钻石购买
        /// </summary>
        Diamond = 0,

        /// <summary>
        /// RMB购买
        /// </summary>
        Rmb = 1
    }
}
