/*
 * Opens or closes one assigned panel by switching _object's active state.
 */
using UnityEngine;

public class TanChuang : MonoBehaviour
{
    public GameObject _object;
    public void OnOpenPanel()
    {
        _object.SetActive(true);
    }

    public void OnClosePanel()
    {
        _object.SetActive(false);
    }
}
