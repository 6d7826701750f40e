/*
 * Upgrades the GengHuanID role with AddWLWExpLv_10, refreshes its display, closes LiBao14 and
 * shows a success prompt.
 */
using UnityEngine;

public class LiBaoOk_14 : MonoBehaviour {
	public UpDataWLW wlw;
	/// <summary>
	/// Any value other than exactly "false" proceeds; the role index is GengHuanID minus 1001.
	/// </summary>
	public void OnLibao14 (string str) {
		if (str == "false")
			return;
		Player p=Player.GetInstance ();
		p.AddWLWExpLv_10(p.GengHuanID-1001);
		wlw.InitWLWData (p.GengHuanID);
		GameObject.Find ("LiBao").transform.Find ("LiBao14").gameObject.SetActive (false);
		GameObject.Find ("LiBao").transform.Find ("Tishi").GetComponent<PremptLerp>().IsLerp("购买成功");
	}
	

}
