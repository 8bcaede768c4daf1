/*
 * Fills one family member row from a Proto_FamilyMemberInfo and reports clicks with the row index.
 * After InitGeneralObjects maps the six text widgets and hooks the root CustomButton, SetData
 * writes name, level, job and activity. It also sets a rank label picked from a fixed table by
 * Identity, and either an online label or the time since LastUpdateTime measured against
 * TimeManager.GetServerTime. ClearGeneralObjects drops the callback and widget references.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Com_FamilyMemberTemplate : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/familypanel/com_familymembertemplate.prefab";

    public ReferenceCollector collector;

    public TextMeshProUGUI m_Txt_Name;

    public TextMeshProUGUI m_Txt_Level;

    public TextMeshProUGUI m_Txt_Job;

    public TextMeshProUGUI m_Txt_Post;

    public TextMeshProUGUI m_Txt_Active;

    public TextMeshProUGUI m_Txt_OutlineTime;

    private System.Action<int> m_action;

    private int m_Index;

    private CustomButton m_Button;

    private void OnInit()
    {
        m_Button = collector.GetComponent<CustomButton>();
        m_Button.onClick.AddListener(new UnityAction(OnClickBtnCallback));
    }

    private void OnClear()
    {
        m_action = null;
    }

    public string GetResPath()
    {
        return "assets/res/prefabs/ui/panels/familypanel/com_familymembertemplate.prefab";
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector component = collectorObj.GetComponent<ReferenceCollector>();
        if (component != null)
        {
            InitGeneralObjects(component);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        Object[] referenceMap = collector.ReferenceMap;
        m_Txt_Name = referenceMap[0] as TextMeshProUGUI;
        m_Txt_Level = referenceMap[1] as TextMeshProUGUI;
        m_Txt_Job = referenceMap[2] as TextMeshProUGUI;
        m_Txt_Post = referenceMap[3] as TextMeshProUGUI;
        m_Txt_Active = referenceMap[4] as TextMeshProUGUI;
        m_Txt_OutlineTime = referenceMap[5] as TextMeshProUGUI;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Txt_Name = null;
        m_Txt_Level = null;
        m_Txt_Job = null;
        m_Txt_Post = null;
        m_Txt_Active = null;
        m_Txt_OutlineTime = null;
    }

    public void SetData(Proto_FamilyMemberInfo rInfo, int rIndex, System.Action<int> action)
    {
        m_action = action;
        m_Index = rIndex;
        // Rank labels are indexed by rInfo.Identity, so Identity must lie in 0 to 4; any other
        // value throws IndexOutOfRangeException at the last assignment, after the other texts are
        // already written.
        string[] strArray = new string[] { "待审核", "成员", "骨干", "副会长", "会长" };
        m_Txt_Name.text = rInfo.Name;
        m_Txt_Level.text = rInfo.Level.ToString();
        m_Txt_Job.text = rInfo.Job;
        m_Txt_Active.text = rInfo.Active.ToString();
        // Online equal to 1 means online; any other value shows elapsed time instead.
        if (rInfo.Online == 1)
        {
            m_Txt_OutlineTime.text = string.Format("在线");
        }
        else
        {
            // The difference is treated as seconds and only the largest nonzero unit is shown:
            // 90000 s is 1 day 1 hour and shows the day label with 1, while 3700 s shows 1 hour.
            System.TimeSpan ts = System.TimeSpan.FromSeconds(TimeManager.GetServerTime() - rInfo.LastUpdateTime);
            if (ts.Days > 0)
            {
                m_Txt_OutlineTime.text = string.Format("{0}天前", ts.Days);
            }
            else if (ts.Hours > 0)
            {
                m_Txt_OutlineTime.text = string.Format("{0}小时前", ts.Hours);
            }
            else if (ts.Minutes > 0)
            {
                m_Txt_OutlineTime.text = string.Format("{0}分钟前", ts.Minutes);
            }
            else
            {
                // Reached for differences under a minute, and also when LastUpdateTime is ahead of
                // server time, since a negative span has no positive component; the count then
                // shows as negative.
                m_Txt_OutlineTime.text = string.Format("{0}秒钟前", ts.Seconds);
            }
        }
        m_Txt_Post.text = strArray[rInfo.Identity];
    }

    private void OnClickBtnCallback()
    {
        m_action?.Invoke(m_Index);
    }
}
