/*
 * Plain value record for one buff row from a table, with no behavior. The int flags use the codes
 * named in their trailing comments.
 */
using UnityEngine;

public struct BuffTxT {
	public int buff_id;//Buff编号
	public string buff_name;//Buff名字
	public int buff_debuff;//是增益还是减益1:增益，-1减益
	public int buff_type;//是数值还是百分比  1数值  2百分比
	public int buff_ShuxingID;//属性  可能有变成伤害值
	public float buff_zhi;//数值/百分比
	public int buff_chixu;//是否持续   1持续   -1初次
	public float buff_time;//间隔/持续时间	
	public string buff_spritename;//显示名字
	public string buff_ziyuan;//特效
	public int buff_diejia;//叠加 1  不能叠加  2  能叠加
	public int buff_tidai;//后续替代    1 不替代   2 替代
	public string buff_miaosu;//后续描述


}
