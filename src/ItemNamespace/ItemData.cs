/*
 * Declares the item enums in ItemNamespace and ItemDate, one item table row that includes box
 * reward fields. Enum values follow declaration order, so ItemType runs from Equip 0 to Gift 4.
 */
using UnityEngine;


namespace ItemNamespace
{
    public enum ItemType { Equip, Prop, Material, Box, Gift };//装备 消耗品 材料 盒子

    public enum AddAttribute { Attack, Hp, Armor, CriticalRate, DodgeRate, RestorationRate };//攻击力、HP、护甲、暴击、闪避、回复
    public enum UseType{ sy,use,spend};//是否自用or使用or消耗
}
public struct ItemDate
{
     
    public int ID;//编号
    public string ItemIcon;//道具图片名称
    public string ItemName;//道具名称
    public ItemNamespace.ItemType ItemType;//道具类型
    public int UseLv;//使用等级
    /// <summary>
    /// Value is a string, so any numeric meaning must be parsed by its reader.
    /// </summary>
    public string Value;//具体信息
    public ItemNamespace.AddAttribute AddAttribute;//具体属性
    public ItemNamespace.BoxAward[] BaoAward;//宝箱随机奖励
    public float BoxAllPer;//总概率
    public int BoxAbstractNum;//宝箱抽取几次
    public int SuperpositionNum; //叠加数量
    public ItemNamespace.UseType UseType;//使用类型
    public string Des; //描述
    public int BoxItemNum;
}
