using UnityEngine;
using UnityEngine.UI;

public class CloseYun : MonoBehaviour
{

	public void OnClose()
	{
		GameObject gameObject= GameObject.Find("UI");
		GameObject texiao = gameObject.transform.Find("Texiao").gameObject;
		texiao.SetActive(true);
		
		GameObject di = gameObject.transform.Find("Di").gameObject;
		di.SetActive(false);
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
		
		GameObject gameObject= GameObject.Find("UI");
		GameObject texiao = gameObject.transform.Find("Texiao").gameObject;
		texiao.SetActive(false);
	}

}
