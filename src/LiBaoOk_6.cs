/*
 * Unless passed "false", hides item_key, adds one each of five items, 50000 via AddGold2 and 50
 * via AddZuan, closes LiBao6 and shows a success prompt.
 */
using UnityEngine;

public class LiBaoOk_6 : MonoBehaviour {
	public void OnLibao6 (string str) {
		if (str == "false")
			return;
		Player p = Player.GetInstance();
		p.item_key.SetGameObject(false);
		p.AddItem(500029, 1);
		p.AddItem (500030, 1);
		p.AddItem (500031, 1);
		p.AddItem (500032, 1);
		p.AddItem (500033, 1);
		p.AddGold2(50000);
		p.AddZuan(50);
        GameObject.Find("LiBao").transform.Find("LiBao6").gameObject.SetActive(false);
		GameObject.Find ("LiBao").transform.Find ("Tishi").GetComponent<PremptLerp>().IsLerp("购买成功");
		// Called last, after the rewards and the prompt.
		p.SetShouChongLibao ();
	}
}
