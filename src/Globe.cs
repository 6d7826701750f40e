/*
 * Static list-paging state shared across scripts; Move reads list_count and steps
 * list_currentIndex.
 */
using UnityEngine;

public class Globe : MonoBehaviour {
	public static GameObject ListPanel;
	public static int list_count;
	public static int list_currentIndex;
	public static int list_offset;
	public static string list_go_name;
}
