/*
 * Grows this object from its current scale up to 1 while AchievementStatic.instance.isScale is
 * set. It then clears the flag and reveals go. At the default speed of 3, starting from 0 takes
 * about a third of a second.
 */
using UnityEngine;

public class ChangeScale : MonoBehaviour
{
    public bool isChange = false;
    public float scale;
    public GameObject go;
    public float speed = 3;
    void Start()
    {
        go.SetActive(false);
    }
    void Update()
    {
        if (AchievementStatic.instance.isScale)
        {
            // On the first frame of a new run, go is hidden again after the previous run revealed
            // it.
            if (isChange)
            {
                go.SetActive(false);
                isChange = false;
            }
            scale = scale + Time.deltaTime * speed;
            this.gameObject.transform.localScale = new Vector3(scale, scale, scale);
            // The scale snaps to exactly one, and scale is reset to 0 so the next run starts
            // small.
            if (scale >= 1)
            {
                this.gameObject.transform.localScale = Vector3.one;
                AchievementStatic.instance.isScale = false;
                isChange = true;
                go.SetActive(true);
                scale = 0;
            }
        }
    }
}
