/*
 * Shows incoming requests from other players one at a time, with accept and cancel buttons and a
 * countdown. Requests arrive as APPLY_INFO events from RoleManager, subscribed in OnInit once the
 * widgets are bound and removed in OnClear. Each request gets its own Timer and is appended to
 * m_ApplyList, and the newest one is displayed as nowApply. Answering it, or an
 * APPLY_OPERATE_FRIEND event for it, removes the last list entry and falls back to the previous
 * request if that one still has time left. GAME_ENTER clears everything, and the panel shows and
 * hides its own GameObject directly.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using Hotfix.Core;

public class ApplyConfirmPanel : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/toolbarpanel/applyconfirmpanel.prefab";
    public ReferenceCollector collector;
    public Com_PlayerHead m_Com_PlayerHead;
    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_Job;
    public TextMeshProUGUI m_Txt_Status;
    public TextMeshProUGUI m_Txt_Time;
    public CustomButton m_Btn_Cancel;
    public CustomButton m_Btn_Submit;
    /// <summary>
    /// Pending requests in arrival order; the last entry is the one on screen.
    /// </summary>
    private List<ApplyInfo> m_ApplyList;
    private ApplyInfo nowApply;

    private void OnInit()
    {
        m_ApplyList= new List<ApplyInfo>();
        m_Btn_Cancel.onClick.AddListener(OnCilckCancelBtn);
        m_Btn_Submit.onClick.AddListener(OnClickSubmitBtn);

        // The handle is kept so OnClear can unsubscribe.
        m_Event=Manager<RoleManager>.Instance.OnEvent.Add(OnEvent);
    }
    private void OnClear()
    {
        Manager<RoleManager>.Instance.OnEvent.Remove(m_Event);
        ClearData();
        m_ApplyList= null;
    }
    public string GetResPath() { return RESPATH; }
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            this.InitGeneralObjects(collector);
        }
    }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Com_PlayerHead = new Com_PlayerHead();
        m_Com_PlayerHead.InitGeneralObjects(objs[0] as ExportUI);
        m_Txt_Name = objs[1] as TextMeshProUGUI;
        m_Txt_Job = objs[2] as TextMeshProUGUI;
        m_Txt_Status = objs[3] as TextMeshProUGUI;
        m_Txt_Time = objs[4] as TextMeshProUGUI;
        m_Btn_Cancel = objs[5] as CustomButton;
        m_Btn_Submit = objs[6] as CustomButton;
        // Subscribes only after the buttons are bound, because OnInit adds listeners to them.
        OnInit();
    }
    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null; 
        m_Com_PlayerHead.ClearGeneralObjects();
        m_Com_PlayerHead = null;
        m_Txt_Name = null;
        m_Txt_Job = null;
        m_Txt_Status = null;
        m_Txt_Time = null;
        m_Btn_Cancel = null;
        m_Btn_Submit = null;
    }
    public void OnShow(object obj)
    {
        ApplyInfo info = obj as ApplyInfo;
        
        // A repeat from the same player with the same type is ignored while the earlier entry
        // still has countdown left. Once that entry has expired, a new entry is added alongside
        // it.
        ApplyInfo last = m_ApplyList.Find(p => p.m_player.Uid==info.m_player.Uid&&p.m_Type==info.m_Type);
        if (last != null&&last.m_Timer.CurLoopTimes>0)
        {
            return;
        }
        info.m_Timer = Timer.Create(OnTimeCountDown, 1, 60, false, 1f);
        info.m_Timer.Start();
        // Records the list position at insertion; OnTimeCountDown compares it with the last
        // position to tell whether the shown request is the newest.
        info.index=m_ApplyList.Count;
        m_ApplyList.Add(info);
        ShowApply(info);
    }
    private void ShowApply(ApplyInfo info)
    {
        nowApply=info;
        m_Com_PlayerHead.SetData(info.m_player);
        m_Txt_Name.text=info.m_player.Name;
        m_Txt_Job.text=info.m_player.Job;
        m_Txt_Status.text=info.m_Text;
        m_Txt_Time.text=string.Format("({0})",info.m_Timer.CurLoopTimes);

        // Showing a request reactivates the panel if it was hidden.
        if (!collector.gameObject.activeSelf)
        {
            collector.gameObject.SetActive(true);
        }
    }
    private void ClearData()
    {
        for (int i=0;i<m_ApplyList.Count;i++)
        {
            m_ApplyList[i].m_Timer.Destroy();
            m_ApplyList[i].m_Timer = null;
        }
        m_ApplyList.Clear();
    }
    private void OnTimeCountDown()
    {
        // Each tick checks the displayed request. At zero, if it is the newest entry, the whole
        // list is cleared and the panel hides; otherwise the remaining count is printed, for
        // example "(42)".
        if (nowApply.m_Timer.CurLoopTimes == 0)
        {
            if (nowApply.index == m_ApplyList.Count - 1)
            {
                ClearData();
                collector.gameObject.SetActive(false);
            }
        }
        else
        {
            int time = nowApply.m_Timer.CurLoopTimes;
            m_Txt_Time.text = string.Format("({0})", time);
        }
    }
    private void OnCilckCancelBtn()
    {
        nowApply.m_ActionCancel?.Invoke();
        CheckLastApply();
    }
    private void OnClickSubmitBtn()
    {
        nowApply.m_ActionSure?.Invoke();
        CheckLastApply();
    }
    /// <summary>
    /// Removes the last entry, which is the displayed one. If an earlier entry remains with time
    /// left it is shown. If that entry has expired, all remaining entries are dropped and the panel
    /// hides.
    /// </summary>
    private void CheckLastApply()
    {
        if(nowApply.m_Timer != null)
        {
            nowApply.m_Timer.Destroy();
            nowApply.m_Timer = null;
        }
        m_ApplyList.RemoveAt(m_ApplyList.Count - 1);
        if (m_ApplyList.Count>0)
        {
            if (m_ApplyList[m_ApplyList.Count - 1].m_Timer.CurLoopTimes > 0)
            {
                ShowApply(m_ApplyList[m_ApplyList.Count - 1]);
            }
            else
            {
                ClearData();
                collector.gameObject.SetActive(false);
            }
        }
        else
        {
            collector.gameObject.SetActive(false);
        }
    }

    private MEventHandle m_Event;
    private void OnEvent(ROLE_TYPE_EVENT type, object obj)
    {
        if (type == ROLE_TYPE_EVENT.APPLY_INFO)
        {
            OnShow(obj);
        }
        else if (type == ROLE_TYPE_EVENT.APPLY_OPERATE_FRIEND)
        {
            if (!collector.gameObject.activeSelf)
            {
                return;
            }
            ApplyInfo info = obj as ApplyInfo;
            // If the operated request is the one on screen, it is closed as if answered; otherwise
            // its queued entry is stopped and given zero loops.
            if (nowApply.m_player.Uid == info.m_player.Uid && nowApply.m_Type == info.m_Type)
            {
                CheckLastApply();
            }
            else
            {
                ApplyInfo last = m_ApplyList.Find(p => p.m_player.Uid == info.m_player.Uid && p.m_Type == info.m_Type);
                if (last != null && last.m_Timer.CurLoopTimes > 0)
                {
                    last.m_Timer.Stop();
                    last.m_Timer.SetLoop(0);
                }
            }
        }
        else if (type == ROLE_TYPE_EVENT.GAME_ENTER)
        {
            // Entering the game drops every pending request and hides the panel.
            ClearData();
            collector.gameObject.SetActive(false);
        }
    }
}
