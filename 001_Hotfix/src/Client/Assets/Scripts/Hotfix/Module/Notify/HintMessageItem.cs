/*
 * Drives one pooled hint message row that shows a tooltip, waits, fades out and then returns its
 * object to the NotifyManager pool. SetData starts a MSG_TIME timer whose callback calls
 * RefreshUI(0). RefreshUI starts the fades, optionally a slide, and a FADE_TIME timer whose
 * callback removes the row from MsgItemList or BackMsgItemList according to m_Status and
 * pool-deletes it. Only one timer id is tracked, so each step cancels the previous timer before
 * scheduling the next, and StopAnimate and OnClear cancel the timer and the tweens together.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class HintMessageItem : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/hintmessagepanel/hintmessageitem.prefab";
    public ReferenceCollector collector;

    public Image m_Img_Back;

    public Com_Message m_Com_Message;

    /// <summary>
    /// It is public because the panel kills and replaces this slide tween whenever it restacks
    /// rows.
    /// </summary>
    public Tween Tween_Transform;
    private Tween m_Tween_Back;
    private int m_TimeId;
    private int m_Status;//0:正常,1:位置改变

    /// <summary>
    /// RectTransform of the collector's object; both this row and the panel move it.
    /// </summary>
    public RectTransform Tran_Main;

    private void OnInit()
    {
        m_TimeId = 0;
        Tran_Main = collector.GetComponent<RectTransform>();
    }

    private void OnClear()
    {
        if (m_TimeId != 0)
        {
            Timer.KillInvoke(m_TimeId);
            m_TimeId = 0;
        }
        // Tweens are killed only while still active. Both references are then dropped so that a
        // reused row holds no finished tween.
        if (m_Tween_Back != null && m_Tween_Back.IsActive())
            m_Tween_Back.Kill();
        m_Tween_Back = null;
        if (Tween_Transform != null && Tween_Transform.IsActive())
            Tween_Transform.Kill();
        Tween_Transform = null;
        Tran_Main = null;

    }

    #region IUI

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector com = collectorObj.GetComponent<ReferenceCollector>();
        if (com != null)
            InitGeneralObjects(com);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        Object[] objs = collector.ReferenceMap;

        m_Img_Back = objs[0] as Image;
        m_Com_Message = new Com_Message();
        m_Com_Message.InitGeneralObjects(objs[1] as ExportUI);

        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;

        m_Img_Back = null;

        m_Com_Message.ClearGeneralObjects();
        m_Com_Message = null;
    }
    #endregion

    public void SetData(Proto_SC_ToolTip info)
    {
        // A fade from an earlier use leaves the background at alpha 0, so it is reset to opaque
        // white before new data shows.
        m_Img_Back.color = new Color(1, 1, 1);
        m_Com_Message.SetData(info);

        // Cancels any pending timer, so a row reused before its timer fired does not fade early.
        if (m_TimeId != 0)
        {
            Timer.KillInvoke(m_TimeId);
            m_TimeId = 0;
        }

        m_TimeId = Timer.AddTimeInvoke(Manager<NotifyManager>.Instance.MSG_TIME, OnTimeStartCallback);

    }

    private void OnTimeStartCallback()
    {
        if (m_TimeId != 0)
        {
            Timer.KillInvoke(m_TimeId);
            m_TimeId = 0;
        }
        RefreshUI(0);
    }

    public void RefreshUI(int status)
    {
        m_Tween_Back = m_Img_Back.DOFade(0, Manager<NotifyManager>.Instance.FADE_TIME);
        m_Com_Message.DOFade(0, Manager<NotifyManager>.Instance.FADE_TIME);
        // Status 1 marks a row pushed out by the panel. It snaps to its container origin and
        // slides up by MSG_HEIGHT while fading, for example from y 0 to y 50 when MSG_HEIGHT is
        // 50.
        if (status == 1)
        {
            if (Tween_Transform != null)
                Tween_Transform.Kill();
            Tran_Main.localPosition = new Vector3(0, 0, 0);
            Tween_Transform = Tran_Main.DOLocalMove(new Vector3(0, Manager<NotifyManager>.Instance.MSG_HEIGHT, 0), Manager<NotifyManager>.Instance.HEIGHT_TIME);
        }
        m_Status = status;
        if (m_TimeId != 0)
        {
            Timer.KillInvoke(m_TimeId);
        }
        m_TimeId = Timer.AddTimeInvoke(Manager<NotifyManager>.Instance.FADE_TIME, OnTimeEndCallback);
    }

    private void OnTimeEndCallback()
    {
        if (m_TimeId != 0)
        {
            Timer.KillInvoke(m_TimeId);
            m_TimeId = 0;
        }
        StopAnimate();
        // m_Status, set by the last RefreshUI, decides which NotifyManager list still holds this
        // row.
        if (m_Status == 0)
            Manager<NotifyManager>.Instance.MsgItemList.Remove(this);
        else if (m_Status == 1)
            Manager<NotifyManager>.Instance.BackMsgItemList.Remove(this);
        m_Tween_Back = null;
        Tween_Transform = null;
        m_Com_Message.TweenKill(false);
        Manager<NotifyManager>.Instance.PoolDelete(collector.gameObject);
    }
    public void StopAnimate()
    {
        if (m_TimeId != 0)
        {
            Timer.KillInvoke(m_TimeId);
        }
        m_TimeId = 0;
        if (m_Tween_Back != null && m_Tween_Back.IsActive())
            m_Tween_Back.Kill();
        if (Tween_Transform != null && Tween_Transform.IsActive())
            Tween_Transform.Kill();
        m_Tween_Back = null;
        Tween_Transform = null;
        m_Com_Message.TweenKill(true);
    }
}
