/*
 * Panel that toggles its own active state; BackGame quits the app directly when _danji is set, and
 * otherwise calls the Android host activity's exitGame method.
 */
using UnityEngine;

public class OnSheZhi : MonoBehaviour {
	public void Open(){
		this.gameObject.SetActive(true);
	}
	public void Close(){
		this.gameObject.SetActive(false);
	}
	public void BackGame(){
		if(Player.GetInstance()._danji){
			Application.Quit();
		}
		else{
			using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
				using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
					jo.Call("exitGame");
				}
			}
		}
	}
}
