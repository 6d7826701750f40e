using UnityEngine;

public class GuanKaButton : MonoBehaviour
{
	public void OnGuanka()
	{
		if(!or)
		{
			return;
		}
		GameObject gameObject= GameObject.Find("UI");
		GameObject texiao = gameObject.transform.Find("Texiao").gameObject;
		texiao.SetActive(true);

		GameObject di = gameObject.transform.Find("Di").gameObject;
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
		
		GameObject gameObject= GameObject.Find("UI");
		GameObject texiao = gameObject.transform.Find("Texiao").gameObject;
		texiao.SetActive(false);
	}

	public void SetID(int id)
	{
		guankaID = id;
	}

	public void SetOR(bool type)
	{
		or = type;
	}

	public int guankaID;
	public bool or;
}
