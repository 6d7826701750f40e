/*
 * Plays a transition: shows UI's Texiao child and hides Di, then refreshes via
 * InitGuanKaRole.SetGuanka at 1.3 seconds and hides Texiao at 2 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class CloseYun : MonoBehaviour
{

	public void OnClose()
	{
		GameObject ui= GameObject.Find("UI");
		GameObject texiao = ui.transform.Find("Texiao").gameObject;
		texiao.SetActive(true);
		
		GameObject di = ui.transform.Find("Di").gameObject;
		di.SetActive(false);
		// Invoke finds methods by string name, so renaming CloseTX or UpDateUI silently breaks
		// these calls.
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

}
