/*
 * Unless passed "false", adds three each of the five items LiBaoOk_6 grants singly, closes LiBao8
 * and shows a success prompt.
 */
using UnityEngine;

public class LiBaoOk_8 : MonoBehaviour {
	public void OnLibao8 (string str) {
		if (str == "false")
			return;
		Player p = Player.GetInstance();
		p.AddItem (500029, 3);
		p.AddItem (500030, 3);
		p.AddItem (500031, 3);
		p.AddItem (500032, 3);
		p.AddItem (500033, 3);
		GameObject.Find ("LiBao").transform.Find ("LiBao8").gameObject.SetActive (false);
		GameObject.Find ("LiBao").transform.Find ("Tishi").GetComponent<PremptLerp>().IsLerp("购买成功");
	}
}
