/*
 * On scene start, gives the objects named Music, Music2 and Music3 the player's saved volume, then
 * mutes all three when StopMusic is set; a missing object makes Find return null and the call
 * throw.
 */
using UnityEngine;

public class GameMusicSize : MonoBehaviour {
	void Start () {

		GameObject.Find("Music").GetComponent<AudioSource>().volume = Player.GetInstance().musicSize;
		GameObject.Find("Music2").GetComponent<AudioSource>().volume = Player.GetInstance().musicSize;
		GameObject.Find("Music3").GetComponent<AudioSource>().volume = Player.GetInstance().musicSize;
		if(Player.GetInstance().StopMusic == true){
			GameObject.Find("Music").GetComponent<AudioSource>().volume = 0;
			GameObject.Find("Music2").GetComponent<AudioSource>().volume = 0;
			GameObject.Find("Music3").GetComponent<AudioSource>().volume = 0;
		}
	}
}
