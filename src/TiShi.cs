/*
 * Loads a sprite from the Resources path Image/TiShi/<name>. It pops gen from zero to full scale
 * in 0.5 s, then shrinks it back to zero 0.5 s later.
 */
using UnityEngine;

using DG.Tweening;

using UnityEngine.UI;
public class TiShi : MonoBehaviour
{
    public Image gen;

    public Image sprite;


    public void SetTishiSprite(string name)
    {
        string path= "Image/TiShi/" + name;


        sprite.overrideSprite = Resources.Load(path.Trim(), typeof(Sprite)) as Sprite;

        gen.transform.localScale =Vector3.zero;

        // SetUpdate(true) lets the pop ignore Time.timeScale, while the later Invoke delay uses
        // scaled time.
        Tweener _tween=gen.transform.DOScale(Vector3.one,0.5f).SetUpdate(true);

        _tween.onComplete =()=> {


            Invoke("Scale", 0.5f);

        };
    
    }

    void Scale()
    {
        gen.transform.localScale = Vector3.zero;
    }

}
