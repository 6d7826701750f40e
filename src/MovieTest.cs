/*
 * On start, picks the deployed hero's audio clip and intro video by role ID minus 1001 and plays
 * both, with the video full screen and cancellable by touch, then begins loading the test scene
 * asynchronously. OutScene unloads unused assets before loading test synchronously.
 */
using UnityEngine;
using System.Collections;

public class MovieTest : MonoBehaviour {
	public AudioSource movAudio;
	public AudioClip[] clip;
	public Renderer rend;

	string[] movies = new string[5];
	void Start () {
		int i = Player.GetInstance().player_roleID - 1001;
		movAudio.clip = clip[i];
		movAudio.Play();
		// Index order follows role ID, not file name: ID 1002 plays 3101.mp4 and ID 1003 plays
		// 2101.mp4.
		movies[0] = "1101.mp4";
		movies[1] = "3101.mp4";
		movies[2] = "2101.mp4";
		movies[3] = "4101.mp4";
		movies[4] = "5101.mp4";
		Handheld.PlayFullScreenMovie(movies[i],Color.black,FullScreenMovieControlMode.CancelOnInput);
		Application.LoadLevelAsync("test");
	}
	void OutScene(){
		Resources.UnloadUnusedAssets();
		Application.LoadLevel("test");
	}
	private IEnumerator playMovice(){
		Handheld.PlayFullScreenMovie("logo_video.mp4",Color.black, FullScreenMovieControlMode.CancelOnInput);
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		Debug.Log("Play Movice is finish !!!");
	}
}
