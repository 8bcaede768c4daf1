/*
 * Drives one row of a mail list. InitGeneralObjects fills the widgets from a ReferenceCollector by
 * fixed index, then builds the status-icon array and a repeating countdown timer. SetData fills
 * the title, status icon, state label, red dot and expiry text from a Proto_SC_MailInfo. The timer
 * keeps refreshing the expiry text until the mail runs out, then passes the row index to the
 * stored callback. ClearGeneralObjects destroys the timer and drops every reference, so SetData
 * belongs between init and clear.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_MailListBtn : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/mailpanel/com_maillistbtn.prefab";

    public ReferenceCollector collector;
    public Image m_Img_Select;
    public Image m_Img_Icon1;
    public Image m_Img_Icon2;
    public Image m_Img_Icon3;
    public GameObject m_Obj_Dot;
    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_State;
    public TextMeshProUGUI m_Txt_Time1;
    public Button button;
    /// <summary>
    /// The array is ordered by mail status, and SetData shows only the entry at position
    /// info.Status.
    /// </summary>
    Image[] m_Status;
    public int m_Index;
    Timer m_Timer;
    Proto_SC_MailInfo m_Info;
    Action<int> m_Action;



    /// <summary>
    /// This runs at the end of InitGeneralObjects, after the icon fields are filled; otherwise
    /// m_Status would hold nulls. The button comes from the collector's own GameObject, not from
    /// the reference list.
    /// </summary>
    void OnInit()
    {
        this.button = this.collector.GetComponent<Button>();
        m_Status = new Image[] { m_Img_Icon1, m_Img_Icon2, m_Img_Icon3 };
        m_Timer = Timer.Create(OnTimeCountDown, 1f, 99999, false, 1f);

    }

    void OnClear()
    {
        m_Status = null;
        m_Timer.Destroy();
        m_Action = null;
    }

    public string GetResPath()
    {
        return RESPATH;
    }
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        this.m_Img_Select = objs[0] as Image;
        this.m_Img_Icon1 = objs[1] as Image;
        this.m_Img_Icon2 = objs[2] as Image;
        this.m_Img_Icon3 = objs[3] as Image;
        this.m_Obj_Dot = objs[4] as GameObject;
        this.m_Txt_Name = objs[5] as TextMeshProUGUI;
        this.m_Txt_State = objs[6] as TextMeshProUGUI;
        this.m_Txt_Time1 = objs[7] as TextMeshProUGUI;


        OnInit();
    }

    public void ClearGeneralObjects()
    {
        this.OnClear();

        this.collector = null;
        this.m_Img_Select = null;
        this.m_Img_Icon1 = null;
        this.m_Img_Icon2 = null;
        this.m_Img_Icon3 = null;
        this.m_Obj_Dot = null;
        this.m_Txt_Name = null;
        this.m_Txt_State = null;
        this.m_Txt_Time1 = null;
    }


    public void SetData(Proto_SC_MailInfo info, int index, Action<int> action)
    {
        m_Index = index;
        m_Info = info;
        m_Action = action;
        m_Txt_Name.text = info.Title;
        // A Dtime of zero means the mail never expires, so the timer is stopped and the permanent
        // label is shown.
        if (info.Dtime == 0)
        {
            m_Timer.Stop();
            m_Txt_Time1.text = "永久";
        }
        else
        {
            m_Timer.ReStart();
            // This is called once right away so the text is correct before the first tick. A mail
            // that has already expired fires the callback during SetData.
            OnTimeCountDown();
        }


        foreach (var item in m_Status)
        {
            item.gameObject.SetActive(false);
        }
        // info.Status indexes the array directly, so it must be 0, 1 or 2.
        m_Status[info.Status].gameObject.SetActive(true);

        // Status 2 always counts as read, even when Isred is set. The label then depends only on
        // whether attachments exist.
        if (info.Status != 2 && info.Isred)
        {
            //未读

            m_Txt_State.text = info.Attach.Count > 0 ? "可领取" : "未读";
            m_Txt_State.color = new Color32(91, 160, 40, 255);
        }
        else
        {
            m_Txt_State.text = info.Attach.Count > 0 ? "已领取" : "已读";
            m_Txt_State.color = new Color32(167, 115, 62, 255);

        }

        m_Obj_Dot.gameObject.SetActive(info.Isred);

    }


    void OnTimeCountDown()
    {
        int nowTime = TimeManager.GetServerTime();
        // The difference is read as seconds. For example, 90061 gives 1 day 01:01:01, shown as 01,
        // the day marker, then 01:01:01; 3661 drops the day part and shows 01:01:01.
        int remainTime = m_Info.Dtime - nowTime;
        if (remainTime > 0)
        {
            TimeSpan t = TimeSpan.FromSeconds(remainTime);

            if (t.Days > 0)
            {
                m_Txt_Time1.text = t.Days.ToString("D2") + "天" + t.Hours.ToString("D2") + ":" + t.Minutes.ToString("D2") + ":" + t.Seconds.ToString("D2");
            }
            else
            {
                m_Txt_Time1.text = t.Hours.ToString("D2") + ":" + t.Minutes.ToString("D2") + ":" + t.Seconds.ToString("D2");
            }
        }
        else
        {
            // At zero or below, the row shows the expired text, reports its index and stops any
            // further ticks.
            m_Txt_Time1.text = "<color=#E14E27>已过期</color>";
            m_Action?.Invoke(m_Index);
            m_Timer.Stop();
        }
    }

    public void SetSelected(bool select)
    {
        m_Img_Select.gameObject.SetActive(select);
    }
}
