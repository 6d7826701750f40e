/*
 * Pause menu. Opening it freezes play by setting Time.timeScale to 0, and resuming sets it back to
 * 1. Leaving also restores time and music, saves, and returns to MainUI.
 */
using UnityEngine;

public class GameZanTing : MonoBehaviour {
    public GameObject ui;//暂停界面

    public void OnBackGame()
    {
        Application.LoadLevel("MainUI");
        //回城应该恢复音乐
        Time.timeScale = 1.0f;
        Player.GetInstance().gameMusic = true;

        Player.GetInstance().ChengjiuGold(Player.GetInstance().MoniGold);
        Player.GetInstance().Savedata();
    }


    public void OnJiXuGame()
    {
        ui.SetActive(false);
        Time.timeScale = 1.0f;
    }

    public void OpenZanting()
    {
        // Pausing is refused while the Xinshou flag is false.
        if (!Player.GetInstance().Xinshou)
            return;
        ui.SetActive(true);
        Time.timeScale = 0f;
    }


}
