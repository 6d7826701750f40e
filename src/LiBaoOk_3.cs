/*
 * Unless passed "false", applies SetRoleData(4, 3, 0), refreshes the display for role 1004, closes
 * LiBao3 and shows a success prompt.
 */
using UnityEngine;

public class LiBaoOk_3 : MonoBehaviour {


	public UpDataWLW wlw;
	public void OnLibao3 (string str) {
		if (str == "false")
			return;
		Player p = Player.GetInstance();
		p.SetRoleData(4, 3, 0);
		// 1004 is 1001 plus the second SetRoleData argument.
		wlw.InitWLWData (1004);
		GameObject.Find ("LiBao").transform.Find ("LiBao3").gameObject.SetActive (false);
		GameObject.Find ("LiBao").transform.Find ("Tishi").GetComponent<PremptLerp>().IsLerp("购买成功");
	}
}
