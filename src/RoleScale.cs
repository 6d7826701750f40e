/*
 * Shows or hides the role model, its UI and its shadow together, and separately the ChuChangTeXiao
 * object; the last two setters do nothing.
 */
using UnityEngine;

public class RoleScale : MonoBehaviour {  
    public GameObject role;
    public GameObject UI;
    public GameObject yinying;
    public GameObject ChuChangTeXiao;
    public GameObject RuChang;
    public GameObject ChuChang;

    public void SetScale(bool _or)
    {
        role.SetActive(_or);
        UI.SetActive(_or);
        yinying.SetActive(_or);
    }

    public void SetChuChang(bool _or)
    {
        ChuChangTeXiao.SetActive(_or);
    }

    public void SetRoleChuChang(bool _or)
    {
    }

    public void SetRuChang(bool _or)
    {
    }
}
