/*
 * Unless passed "false", applies SetRoleData(4, 4, 0), refreshes the display for role 1005, closes
 * LiBao5 and shows a success prompt.
 */
using UnityEngine;

public class LiBaoOk_5 : MonoBehaviour 
{
	public UpDataWLW wlw;
	public void OnLibao5 (string str) 
	{
		if (str == "false")
			return;
		Player p = Player.GetInstance();
		p.SetRoleData(4, 4, 0);
		// 1005 is 1001 plus the second SetRoleData argument.
		wlw.InitWLWData (1005);
		GameObject.Find ("LiBao").transform.Find ("LiBao5").gameObject.SetActive (false);
		GameObject.Find ("LiBao").transform.Find ("Tishi").GetComponent<PremptLerp>().IsLerp("购买成功");
	}
}
