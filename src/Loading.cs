/*
 * In the Loading scene: loads the scene named in Player.loadingname after a short wait.
 */
using UnityEngine;

public class Loading : MonoBehaviour
{
    void Start()
    {
        Invoke("LoadGame", 0.5f);
    }

    void LoadGame()
    {
        Application.LoadLevel(Player.GetInstance().loadingname);
    }
}
