/*
 * Fourteen gift-pack purchase methods, each callable from a UI button, share one branch on the
 * player's _danji flag. When the flag is set, the pack is granted at once by calling the matching
 * LiBaoOk_N component on the libaook object with the string "true". Otherwise the Android host
 * activity's order method receives the pack's three-digit code, and nothing is granted in this
 * class. Each pack N ties together component LiBaoOk_N, method OnLibaoN and code N padded to three
 * digits, so adding a pack means keeping all three in step.
 */
using UnityEngine;

public class SDK_Libao : MonoBehaviour {
	
	/// <summary>
	/// Must carry every component from LiBaoOk_1 to LiBaoOk_14, because GetComponent returns null
	/// for a missing one and the offline call on it then throws a NullReferenceException.
	/// </summary>
	public GameObject libaook;
	public void BuyLibao1(){

		// Player is read through GetInstance on every press, so a change to _danji applies from
		// the next button press.
		if(Player.GetInstance()._danji){
			libaook.GetComponent<LiBaoOk_1>().OnLibao1("true");
		}
		else{
			// Standard Unity route to the running Android activity; the using blocks release both
			// Java references as soon as the call returns.
			using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
				using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
					// The code string is the only value passed to the host app, so "001" must stay
					// tied to pack 1.
					jo.Call ("order", "001");
				}
			}
		}
	}
	
	
	public void BuyLibao2(){
		if(Player.GetInstance()._danji){
			libaook.GetComponent<LiBaoOk_2>().OnLibao2("true");
		}
		else{
			using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
				using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
					jo.Call ("order", "002");
				}
			}
		}
	}
	
	public void BuyLibao3(){
		if(Player.GetInstance()._danji){
			libaook.GetComponent<LiBaoOk_3>().OnLibao3("true");
		}
		else{
			using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
				using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
					jo.Call ("order", "003");
				}
			}
		}
	}
	
	public void BuyLibao4(){
		if(Player.GetInstance()._danji){
			libaook.GetComponent<LiBaoOk_4>().OnLibao4("true");
		}
		else{
			using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
				using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
					jo.Call ("order", "004");
				}
			}
		}
	}
	
	public void BuyLibao5(){
		if(Player.GetInstance()._danji){
			libaook.GetComponent<LiBaoOk_5>().OnLibao5("true");
		}
		else{
			using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
				using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
					jo.Call ("order", "005");
				}
			}
		}
	}
	
	public void BuyLibao6(){
		if(Player.GetInstance()._danji){
			libaook.GetComponent<LiBaoOk_6>().OnLibao6("true");
		}
		else{
			using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
				using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
					jo.Call ("order", "006");
				}
			}
		}
	}
	
	public void BuyLibao7(){
		if(Player.GetInstance()._danji){
			libaook.GetComponent<LiBaoOk_7>().OnLibao7("true");
		}
		else{
			using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
				using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
					jo.Call ("order", "007");
				}
			}
		}
	}
	
	/// <summary>
	/// Same two-way branch as BuyLibao1; code "008" and LiBaoOk_8 must keep matching.
	/// </summary>
	public void BuyLibao8(){

		if(Player.GetInstance()._danji){
			libaook.GetComponent<LiBaoOk_8>().OnLibao8("true");
		}
		else{
			using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
				using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
					jo.Call ("order", "008");
				}
			}
		}
	}
	
	public void BuyLibao9(){
		if(Player.GetInstance()._danji){
			libaook.GetComponent<LiBaoOk_9>().OnLibao9("true");
		}
		else{
			using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
				using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
					jo.Call ("order", "009");
				}
			}
		}
	}

	/// <summary>
	/// From pack 10 on, the code keeps a single leading zero, e.g. "010", so every code stays three
	/// characters long.
	/// </summary>
	public void BuyLibao10(){
		if(Player.GetInstance()._danji){
			libaook.GetComponent<LiBaoOk_10>().OnLibao10("true");
		}
		else{
			using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
				using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
					jo.Call ("order", "010");
				}
			}
		}
	}

	public void BuyLibao11(){
		if(Player.GetInstance()._danji){
			libaook.GetComponent<LiBaoOk_11>().OnLibao11("true");
		}
		else{
			using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
				using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
					jo.Call ("order", "011");
				}
			}
		}
	}

	public void BuyLibao12(){
		if(Player.GetInstance()._danji){
			libaook.GetComponent<LiBaoOk_12>().OnLibao12("true");
		}
		else{
			using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
				using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
					jo.Call ("order", "012");
				}
			}
		}
	}

	public void BuyLibao13(){
		if(Player.GetInstance()._danji){
			libaook.GetComponent<LiBaoOk_13>().OnLibao13("true");
		}
		else{
			using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
				using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
					jo.Call ("order", "013");
				}
			}
		}
	}

	/// <summary>
	/// Last pack: code "014" with LiBaoOk_14, the highest index the libaook object has to carry.
	/// </summary>
	public void BuyLibao14(){
		if(Player.GetInstance()._danji){
			libaook.GetComponent<LiBaoOk_14>().OnLibao14("true");
		}
		else{
			using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
				using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
					jo.Call ("order", "014");
				}
			}
		}
	}
}
