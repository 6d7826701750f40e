/*
 * Sets draw order once at Start. In UI mode it adds a Canvas if none exists, then makes it
 * override inherited sorting with order. Otherwise it writes order to every Renderer on this
 * object and its children.
 */
using UnityEngine;

public class UIDepth : MonoBehaviour
{
    public int order;
    public bool isUI = true;
    void Start()
    {
        if(isUI)
        {
             Canvas cas = this.GetComponent<Canvas>();
             if(cas == null)
             {
                cas= this.gameObject.AddComponent<Canvas>();
             }
                cas.overrideSorting = true;
                cas.sortingOrder = order;
           
        }
        else
        {
            Renderer[] rs = this.GetComponentsInChildren<Renderer>();
            foreach (Renderer r in rs)
            {
                r.sortingOrder = order;
            }
        }    
    }
}
