/*
 * Hides whichever object is assigned to _object when OnClick runs.
 */
using UnityEngine;

public class LibaoClose : MonoBehaviour {
	public GameObject _object;
	public void OnClick () {
		_object.SetActive (false);
	}
}
