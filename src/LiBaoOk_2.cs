/*
 * Unless passed "false", applies SetRoleData(4, 1, 0), refreshes the display for role 1002, closes
 * LiBao2 and shows a success prompt.
 */
using UnityEngine;

public class LiBaoOk_2 : MonoBehaviour {

	public UpDataWLW wlw;
	public void OnLibao2 (string str) {
		if (str == "false")
			return;
		Player p = Player.GetInstance();
		p.SetRoleData(4, 1, 0);
		// 1002 is 1001 plus the second SetRoleData argument.
		wlw.InitWLWData (1002);
		GameObject.Find ("LiBao").transform.Find ("LiBao2").gameObject.SetActive (false);
		GameObject.Find ("LiBao").transform.Find ("Tishi").GetComponent<PremptLerp>().IsLerp("购买成功");
	}
}
