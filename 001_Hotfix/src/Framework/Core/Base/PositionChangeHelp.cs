/*
 * Reports changes of a GameObject's world or local position by comparing against the last known
 * position once per frame in LateUpdate. Get attaches the component or reuses the existing one,
 * sets the mode and callback, and records the current position as the baseline. Only one callback
 * is kept per object, so a later Get replaces the earlier one.
 */
using System;
using UnityEngine;

/// <summary>
/// 挂在物体上，位置变化时(每帧LateUpdate比较)回调
/// </summary>
public class PositionChangeHelp : MonoBehaviour
{
    private Action<PositionChangeHelp> m_OnChange;
    private bool m_UseLocal;
    private Vector3 m_LastPosition;

    public Vector3 position
    {
        get { return m_UseLocal ? transform.localPosition : transform.position; }
    }

    public static PositionChangeHelp Get(GameObject go, bool useLocal, Action<PositionChangeHelp> onChange)
    {
        var helper = go.GetComponent<PositionChangeHelp>();
        if (helper == null)
        {
            helper = go.AddComponent<PositionChangeHelp>();
        }
        helper.m_UseLocal = useLocal;
        helper.m_OnChange = onChange;
        // Taking the baseline here keeps the first LateUpdate from reporting a change that has not
        // happened.
        helper.m_LastPosition = helper.position;
        return helper;
    }

    private void LateUpdate()
    {
        var cur = position;
        // Unity's Vector3 inequality is approximate, so movements smaller than its tolerance are
        // not reported.
        if (cur != m_LastPosition)
        {
            m_LastPosition = cur;
            m_OnChange?.Invoke(this);
        }
    }

    private void OnDestroy()
    {
        m_OnChange = null;
    }
}
