/*
 * Keeps the kaishi button disabled for 0.3 seconds after the scene starts.
 */
using UnityEngine;
using UnityEngine.UI;
public class XianZhi : MonoBehaviour {
	public Button kaishi;
	void Start () {
		kaishi.interactable = false;
		Invoke("True",0.3f);

	}

	void True(){
		kaishi.interactable = true;
	}
}
