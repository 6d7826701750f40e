/*
 * OutScenes loads the scene named in name; SetLoading stores LoadingName on Player for later
 * reads.
 */
using UnityEngine;

public class OutScene : MonoBehaviour {

	public string name;
	public string LoadingName;
	public void OutScenes(){
		Application.LoadLevel(name);
	}
	public void SetLoading(){
		Player.GetInstance().loadingname = LoadingName;
	}
}
