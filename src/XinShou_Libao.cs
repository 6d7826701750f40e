/*
 * Grants the pack with AddWLWExpLv_10(0), redraws the browsed hero, hides LiBao_XinShou under
 * LiBao, shows a success prompt, then calls SetXinShou2; GengHuanWlw ignores presses until
 * Xinshou2 is set.
 */
using UnityEngine;

public class XinShou_Libao : MonoBehaviour {
	public UpDataWLW wlw;

	public void OnLibao_Xinshou(){
		Player.GetInstance().AddWLWExpLv_10(0);
		wlw.InitWLWData(Player.GetInstance().GengHuanID);
		GameObject.Find("LiBao").transform.Find("LiBao_XinShou").gameObject.SetActive(false);
		GameObject.Find("LiBao").transform.Find("Tishi").GetComponent<PremptLerp>().IsLerp("领取成功");
		Player.GetInstance().SetXinShou2();
		
	}
}
