/*
 * Unless passed "false", adds ten each of three items, closes LiBao7 and shows a success prompt.
 */
using UnityEngine;

public class LiBaoOk_7 : MonoBehaviour {
	public void OnLibao7 (string str) {
		if (str == "false")
			return;
		Player p = Player.GetInstance();
		// Each AddItem call takes an item id and a count.
		p.AddItem (500006, 10);
		p.AddItem (500016, 10);
		p.AddItem (500025, 10);
		GameObject.Find ("LiBao").transform.Find ("LiBao7").gameObject.SetActive (false);
		GameObject.Find ("LiBao").transform.Find ("Tishi").GetComponent<PremptLerp>().IsLerp("购买成功");
	}
}
