/*
 * Plays the gold clip on the shared audio source at the player's volume, or silently when
 * StopMusic is set.
 */
using UnityEngine;

public class MusicGold : MonoBehaviour {

	public AudioSource movAudio;
	public AudioClip gold;
	public void PlayGoldMusic(){

		movAudio.volume = Player.GetInstance().musicSize;
		if(Player.GetInstance().StopMusic == true){
			movAudio.volume = 0;
		}
		movAudio.clip = gold;
		movAudio.Play();
	}

}
