/*
 * Unless passed "false", adds ten each of two items, closes LiBao9 and shows a success prompt.
 */
using UnityEngine;

public class LiBaoOk_9 : MonoBehaviour {
	public void OnLibao9 (string str) {
		if (str == "false")
			return;
		Player p = Player.GetInstance();
		// Each AddItem call takes an item id and a count.
		p.AddItem(500036,10);
		p.AddItem(500037,10);
		GameObject.Find ("LiBao").transform.Find ("LiBao9").gameObject.SetActive (false);
		GameObject.Find ("LiBao").transform.Find ("Tishi").GetComponent<PremptLerp>().IsLerp("购买成功");
	}
}
