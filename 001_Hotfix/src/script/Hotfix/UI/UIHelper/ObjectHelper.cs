/*
 * Runs registered callbacks with the GameObject when it is destroyed; Get reuses an existing
 * helper before adding one.
 */
using System;
using UnityEngine;

/// <summary>
/// 挂在物体上，物体销毁时通知登记的回调
/// </summary>
public class ObjectHelper : MonoBehaviour
{
    private Action<GameObject> m_OnDestroy;

    public static ObjectHelper Get(GameObject go)
    {
        var helper = go.GetComponent<ObjectHelper>();
        if (helper == null)
        {
            helper = go.AddComponent<ObjectHelper>();
        }
        return helper;
    }

    public void AddDestroyCallBack(Action<GameObject> callBack)
    {
        // Remove then add keeps a delegate at one copy even if it is registered twice.
        m_OnDestroy -= callBack;
        m_OnDestroy += callBack;
    }

    public void RemoveDestroyCallBack(Action<GameObject> callBack)
    {
        m_OnDestroy -= callBack;
    }

    private void OnDestroy()
    {
        var callBack = m_OnDestroy;
        // Cleared first, so callbacks that change registrations cannot alter this call.
        m_OnDestroy = null;
        callBack?.Invoke(gameObject);
    }
}
