/*
 * Level-select button: when its or flag is set, a click stores guankaID as Player.UpGuankaID,
 * shows the Texiao effect, hides Di, refreshes via InitGuanKaRole.SetGuanka after 1.3 seconds and
 * hides the effect after 2 seconds.
 */
using UnityEngine;

public class GuanKaButton : MonoBehaviour
{
	public void OnGuanka()
	{
		// Buttons with or false do nothing when clicked.
		if(!or)
		{
			return;
		}
		GameObject ui= GameObject.Find("UI");
		GameObject texiao = ui.transform.Find("Texiao").gameObject;
		texiao.SetActive(true);

		GameObject di = ui.transform.Find("Di").gameObject;
		di.SetActive(false);

		Player.GetInstance ().UpGuankaID = guankaID;

		Invoke("CloseTX",2.0f);
		Invoke("UpDateUI",1.3f);
	}

	private void UpDateUI()
	{
		GameObject initobj = GameObject.Find("InitGuanKa");
		InitGuanKaRole init = initobj.GetComponent<InitGuanKaRole>();
		init.SetGuanka();
	}

	private void CloseTX()
	{
		
		GameObject ui= GameObject.Find("UI");
		GameObject texiao = ui.transform.Find("Texiao").gameObject;
		texiao.SetActive(false);
	}

	public void SetID(int id)
	{
		guankaID = id;
	}

	public void SetOR(bool unlocked)
	{
		or = unlocked;
	}

	public int guankaID;
	public bool or;
}
