/*
 * Button handler that hides Panel and sets Time.timeScale back to 1.
 */
using UnityEngine;

public class ShengJiButton : MonoBehaviour
{
    public GameObject Panel;
    public void Button()
    {
        Panel.SetActive(false);
        Time.timeScale = 1;
    }
}
