/*
 * Unless passed "false", applies SetRoleData(4, 2, 0), refreshes the display for role 1003, closes
 * LiBao4 and shows a success prompt.
 */
using UnityEngine;

public class LiBaoOk_4 : MonoBehaviour {


	public UpDataWLW wlw;
	public void OnLibao4 (string str) {
		if (str == "false")
			return;
		Player p = Player.GetInstance();
		p.SetRoleData(4, 2, 0);
		// 1003 is 1001 plus the second SetRoleData argument.
		wlw.InitWLWData (1003);
		GameObject.Find ("LiBao").transform.Find ("LiBao4").gameObject.SetActive (false);
		GameObject.Find ("LiBao").transform.Find ("Tishi").GetComponent<PremptLerp>().IsLerp("购买成功");
	}
}
