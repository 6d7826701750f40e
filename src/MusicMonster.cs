/*
 * Same volume-and-mute rule as MusicGold, but swaps in and plays the monster clip.
 */
using UnityEngine;

public class MusicMonster : MonoBehaviour {
	public AudioSource movAudio;
	public AudioClip monster;

	public void Play(){
		movAudio.volume = Player.GetInstance().musicSize;
		if(Player.GetInstance().StopMusic == true){
			movAudio.volume = 0;
		}
		movAudio.clip = monster;
		movAudio.Play();
	}
}
