/*
 * Declares ItemDate, one item table row that includes box reward fields. Its enums are the ones
 * in ItemType.cs.
 */
using UnityEngine;


namespace ItemNamespace
{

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
