/*
 * Returns the assigned gold object's current world position, read fresh on each call.
 */
using UnityEngine;

public class GetGoldPosition : MonoBehaviour {
	public GameObject gold;
	public Vector3 GetGold(){
		return gold.transform.position;
	}
}
