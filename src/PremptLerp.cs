/*
 * A short prompt: IsLerp shows this object with the text in its Text for a moment, then hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class PremptLerp : MonoBehaviour
{
    public void IsLerp(string text)
    {
        gameObject.SetActive(true);
        GetComponentInChildren<Text>().text = text;
        CancelInvoke("Close");
        Invoke("Close", 1.5f);
    }

    void Close()
    {
        gameObject.SetActive(false);
    }
}
