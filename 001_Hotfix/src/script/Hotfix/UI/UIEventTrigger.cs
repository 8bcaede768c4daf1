/*
 * Component that forwards UI pointer clicks to registered Action<GameObject> listeners, passing
 * its own GameObject. Get reuses an existing component or adds one, returning null for a null
 * object. Listeners are dropped when the component is destroyed.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIEventTrigger : MonoBehaviour, IPointerClickHandler
{
    private Action<GameObject> clickCallBack;

    public static UIEventTrigger Get(GameObject obj)
    {
        if (obj == null)
            return null;

        UIEventTrigger trigger = obj.GetComponent<UIEventTrigger>();

        if (trigger == null)
            trigger = obj.AddComponent<UIEventTrigger>();

        return trigger;
    }


    public void OnPointerClick(PointerEventData eventData)
    {
        clickCallBack?.Invoke(this.gameObject);
    }

    public void AddClickListener(Action<GameObject> callBack)
    {
        // The same delegate added twice is invoked twice per click.
        clickCallBack += callBack;
    }

    public void RemoveClickListener(Action<GameObject> callBack)
    {
        clickCallBack -= callBack;
    }

    private void OnDestroy()
    {
        clickCallBack = null;
    }
}
