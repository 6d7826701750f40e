/*
 * Turns its own game object on or off through two button-callable methods.
 */
using UnityEngine;

public class Guanyu : MonoBehaviour {
	public void OpenGuanYu(){
		this.gameObject.SetActive(true);
	}
	public void CloseGuanYu(){
		this.gameObject.SetActive(false);
	}
}
