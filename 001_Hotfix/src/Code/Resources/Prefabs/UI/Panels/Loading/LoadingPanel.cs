/*
 * A top-layer loading overlay driven by LoginManager events. LOADING shows it with a message, a
 * timeout and a callback, and CLOSE_LOADING hides it. When the timeout is not -1, a Timer invoke
 * runs OnTimeCallback, which shows the message as a tip, runs the callback and hides the overlay.
 * m_TimeId holds the one pending invoke, with zero meaning none; every path that replaces or ends
 * it kills the old one and resets it to zero.
 */
using System;
using cfg;
using Hotfix;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.UI;

public class LoadingPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/loadingpanel.prefab";
    public ReferenceCollector collector;
    private int m_TimeId;
    private float m_DelayTime;
    private string m_Message;
    private Action m_Callback;

    public string GetResPath() { return RESPATH; }
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector rc = collectorObj.GetComponent<ReferenceCollector>();
        if (rc != null)
        {
            InitGeneralObjects(rc);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // No widgets are bound; the panel is driven only by events and the timer.
        var objs = collector.ReferenceMap;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
    }

    public LoadingPanel() : base(EUILayer.Top) { }

    /// <summary>
    /// The fields must be set before Open, because OnShow starts the timeout from m_DelayTime; the
    /// panel then stays hidden until a LOADING event shows it.
    /// </summary>
    public void Open(float delay, string message, Action _callback)
    {
        m_Callback = _callback;
        m_DelayTime = delay;
        m_Message = message;
        Open();
        SetHide(true);
    }

    protected override void OnShow()
    {
        TrustEventHandle(Manager<LoginManager>.Instance.OnEvent.Add(OnEvent));
        // -1 means no timeout, so the overlay waits for CLOSE_LOADING.
        if (m_DelayTime != -1)
            m_TimeId = Timer.AddTimeInvoke(m_DelayTime, OnTimeCallback);
    }

    protected override void OnDestroy()
    {
        // A pending timeout is cancelled so it cannot fire after the panel is destroyed.
        if (m_TimeId != 0)
        {
            Timer.KillInvoke(m_TimeId);
            m_TimeId = 0;
        }

        m_Message = "";
        m_Callback = null;
    }

    private void OnEvent(LOGIN_TYPE_EVENT type, object _obj)
    {
        switch (type)
        {
            case LOGIN_TYPE_EVENT.LOADING:
                {
                    LoadIngData data = (LoadIngData)_obj;

                    // The old invoke is killed first so an earlier timeout cannot fire with the
                    // new message and callback.
                    if (m_TimeId != 0)
                    {
                        Timer.KillInvoke(m_TimeId);
                        m_TimeId = 0;
                    }

                    m_Message = data.message;
                    m_DelayTime = data.delay;
                    m_Callback = data._callback;

                    if (m_DelayTime != -1)
                        m_TimeId = Timer.AddTimeInvoke(m_DelayTime, OnTimeCallback);

                    SetHide(false);
                }
                break;
            case LOGIN_TYPE_EVENT.CLOSE_LOADING:
                {
                    if (m_TimeId != 0)
                    {
                        Timer.KillInvoke(m_TimeId);
                        m_TimeId = 0;
                    }
                    SetHide(true);
                }
                break;
        }
    }

    private void OnTimeCallback()
    {
        // The finished invoke is killed and the id zeroed, so later calls to OnDestroy or
        // CLOSE_LOADING do not kill it again.
        Timer.KillInvoke(m_TimeId);
        m_TimeId = 0;

        // An empty or null message skips the tip, but the callback still runs.
        if (!string.IsNullOrEmpty(m_Message))
            Manager<NotifyManager>.Instance.Tip(m_Message, false);

        m_Callback?.Invoke();
        SetHide(true);
    }
}
