/*
 * Plain record for one shop goods entry. Its ids are strings, unlike the int IDs of the other
 * tables.
 */
using UnityEngine;

using GoodsNamespace;
public struct GoodsInfo {
    public string id;
    public GoodsNamespace.LeafType leafType;
    public GoodsNamespace.MoneyType moneyType;
    public string itemId;
    public string itmeName;
    public int num;
    public float price;
    public string bagId;
}
