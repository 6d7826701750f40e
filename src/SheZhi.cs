/*
 * Settings panel that ties a slider and a toggle to the shared Player's music volume and mute
 * state.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SheZhi : MonoBehaviour {

    public Slider slider;
    public Toggle toggle;
    private void Start()
    {
        // Shows the stored mute state on the toggle when the panel starts.
        toggle.isOn = Player.GetInstance().StopMusic;
    }

    public void MusicSize()
    {
        Player.GetInstance().musicSize = slider.value;
        Player.GetInstance()._Music.volume = slider.value;
    }
    public void CloseMusic()
    {
        // A checked toggle means muted, so the listener is turned off while the track is stopped.
        Player.GetInstance()._Listener.enabled = !toggle.isOn;
        Player.GetInstance().StopMusic = toggle.isOn;
        if(Player.GetInstance().StopMusic)
        {
            Player.GetInstance()._Music.Stop();
        }
        else
        {
            Player.GetInstance()._Music.Play();
        }
    }
}
