/*
 * Shows a family red packet popup that first asks the player to open the packet and then lists who
 * received how much. The Open button sends a request through FamilyManager, and the result comes
 * back through the manager's OnEvent. The event handle is added in OnShow and removed in
 * OnDestroy. Member rows are clones of a Com_Member template, kept in a dictionary by list index.
 * They are hidden and reused each time the result is redrawn.
 */
using Hotfix.Core;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Binds one member row's name and amount labels. The panel keeps one instance as the clone
/// template and one per displayed row.
/// </summary>
public class Com_Member : IUIGeneral
{
    /// <summary>
    /// 资源路径
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/redpacketpanel/com_member.prefab";

    /// <summary>
    /// 获得的对象
    /// </summary>
    public ReferenceCollector collector;
    /// <summary>
    /// 成员名字
    /// </summary>
    public TextMeshProUGUI m_Txt_Name;
    /// <summary>
    /// 领取数量
    /// </summary>
    public TextMeshProUGUI m_Txt_GetNum;
    public string GetResPath() { return RESPATH; }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] Ref_Objs = collector.ReferenceMap;
        // Slot 0 must be the name label and slot 1 the amount label, matching the prefab's
        // collector order.
        this.m_Txt_Name = Ref_Objs[0] as TextMeshProUGUI;   //Name
        this.m_Txt_GetNum = Ref_Objs[1] as TextMeshProUGUI; //领取数量
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Txt_Name = null;
        this.m_Txt_GetNum = null;
    }
}
public class RedPacketPanel : UIPanel, IUIGeneral
{
    #region 常量
    /// <summary>
    /// 资源路径
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/redpacketpanel/redpacketpanel.prefab";
    #endregion

    #region 成员变量

    /// <summary>
    /// 获得的对象
    /// </summary>
    public ReferenceCollector collector;
    /// <summary>
    /// 背景
    /// </summary>
    public Button m_Btn_Bg;
    /// <summary>
    /// 未开启界面
    /// </summary>
    public GameObject m_Obj_NotOpen;
    /// <summary>
    /// 通知信息
    /// </summary>
    public TextMeshProUGUI m_Txt_Notice;
    /// <summary>
    /// 打开按钮
    /// </summary>
    public CustomButton m_Btn_Open;
    /// <summary>
    /// 开启后界面
    /// </summary>
    public GameObject m_Obj_Open;
    /// <summary>
    /// 已领取界面
    /// </summary>
    public GameObject m_Obj_Get;
    /// <summary>
    /// 领取金额
    /// </summary>
    public Com_Money1 m_Com_Money1;
    /// <summary>
    /// 成员列表
    /// </summary>
    public ScrollRect m_URollv_Member;
    /// <summary>
    /// 成员模板
    /// </summary>
    public Com_Member m_Com_Member;
    /// <summary>
    /// 未领取界面
    /// </summary>
    public GameObject m_Obj_NotGet;

    #endregion

    #region 实例消息
    /// <summary>
    /// 成员条目
    /// </summary>
    private Dictionary<int, Com_Member> m_Members;
    /// <summary>
    /// 家族事件句柄
    /// </summary>
    private MEventHandle m_Event;
    /// <summary>
    /// 红包信息
    /// </summary>
    private Proto_RedPacket_Info m_RedPacketInfo;
    /// <summary>
    /// 上次点击时间
    /// </summary>
    private float m_ClilckTime;
    #endregion

    #region 功能函数
    /// <summary>
    /// 获得面板资源地址
    /// </summary>
    /// <returns>UI面板资源地址</returns>
    public string GetResPath() { return RESPATH; }
    /// <summary>
    /// 初始化UI控件
    /// </summary>
    /// <param name="collectorObj">挂在UI预制体上的ReferenceCollector脚本</param>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }
    /// <summary>
    /// 初始化UI控件
    /// </summary>
    /// <param name="collector">挂在UI预制体上的ReferenceCollector脚本</param>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] Ref_Objs = collector.ReferenceMap;
        this.m_Btn_Bg = Ref_Objs[0] as Button;	//背景关闭
        this.m_Obj_NotOpen = Ref_Objs[1] as GameObject;	//未开启界面
        this.m_Txt_Notice = Ref_Objs[2] as TextMeshProUGUI;	//通知
        this.m_Btn_Open = Ref_Objs[3] as CustomButton;	//开启按钮
        this.m_Obj_Open = Ref_Objs[4] as GameObject;	//开启后界面
        this.m_Obj_Get = Ref_Objs[5] as GameObject;	//已领取界面
        // The money display and member template are nested exports, wrapped in their own binder
        // objects here. ClearGeneralObjects therefore has to clear them before dropping the
        // references.
        ExportUI Com_Money_collector = Ref_Objs[6] as ExportUI;	//领取金额
        this.m_Com_Money1 = new Com_Money1();
        m_Com_Money1.InitGeneralObjects(Com_Money_collector);
        this.m_URollv_Member = Ref_Objs[7] as ScrollRect;	//成员列表
        ExportUI Com_Member_collector = Ref_Objs[8] as ExportUI;	//单个成员领取信息
        this.m_Com_Member = new Com_Member();
        // The template's own GameObject is what ShowResult clones into the scroll content.
        m_Com_Member.InitGeneralObjects(Com_Member_collector);
        this.m_Obj_NotGet = Ref_Objs[9] as GameObject;	//未领取界面
    }
    /// <summary>
    /// 清理所有的控件引用
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Btn_Bg = null;
        this.m_Obj_NotOpen = null;
        this.m_Txt_Notice = null;
        this.m_Btn_Open = null;
        this.m_Obj_Open = null;
        this.m_Obj_Get = null;
        m_Com_Money1.ClearGeneralObjects();
        this.m_Com_Money1 = null;
        this.m_URollv_Member = null;
        m_Com_Member.ClearGeneralObjects();
        this.m_Com_Member = null;
        this.m_Obj_NotGet = null;
    }
    #endregion

    #region 生命周期
    public RedPacketPanel() : base(EUILayer.PopUp, EUIRepelType.None, EUIRepelType.None)
    {
        //禁止返回键操作
        customRepelGroupId = (int)EUIRepelGroup.ALL;
    }
    /// <summary>
    /// 打开
    /// </summary>
    public void Open(Proto_RedPacket_Info info)
    {
        m_RedPacketInfo = info;
        base.Open();
    }
    #endregion

    #region UI生命周期
    /// <summary>
    /// 界面打开执行，初始化数据
    /// </summary>
    protected override void OnShow()
    {
        m_Members = new Dictionary<int, Com_Member>();
        // The returned handle is needed to unsubscribe in OnDestroy.
        m_Event = Manager<FamilyManager>.Instance.OnEvent.Add(OnEvent);

        this.m_Btn_Bg.onClick.AddListener(Close);
        this.m_Btn_Open.onClick.AddListener(OnClickOpenBtn);

        this.m_Txt_Notice.text = m_RedPacketInfo.Fname + "发了手气红包，快来抢啊！";

        m_Obj_NotOpen.SetActive(true);
        m_Obj_Open.SetActive(false);
        // Resetting to 0 means the first click is accepted whenever Time.time is at least 0.1.
        m_ClilckTime = 0;
    }
    /// <summary>
    /// 界面关闭执行
    /// </summary>
    protected override void OnDestroy()
    {
        foreach (Com_Member com_Member in m_Members.Values)
        {
            // Only the binders' references are cleared here. The cloned row objects are not
            // destroyed in this method.
            com_Member.ClearGeneralObjects();
        }
        m_Members.Clear();
        m_Members = null;
        Manager<FamilyManager>.Instance.OnEvent.Remove(m_Event);
        m_Event = null;
        m_RedPacketInfo = null;
    }
    private void OnClickOpenBtn()
    {
        // Clicks closer than 0.1 seconds apart are ignored. For example, a click at 5.00 sends,
        // 5.05 is dropped and 5.12 sends again.
        if (Time.time - m_ClilckTime < 0.1f)
            return;
        Manager<FamilyManager>.Instance.SendRedPacketMsg(m_RedPacketInfo.Id);
        m_ClilckTime = Time.time;
    }
    private void OnEvent(FamilyEventType type, object obj)
    {
        // A null info means the packet was already reported over, so all later events are ignored.
        if (m_RedPacketInfo == null)
            return;
        if (type == FamilyEventType.RedPacket_Get)
        {
            Proto_RedPacket_Info info = obj as Proto_RedPacket_Info;
            // Events for other packets are dropped, so several packets can share the same event
            // stream.
            if (info == null || info.Id != m_RedPacketInfo.Id)
                return;
            m_RedPacketInfo = info;
            ShowResult();

            m_Obj_NotOpen.SetActive(false);
            m_Obj_Open.SetActive(true);
        }
        else if (type == FamilyEventType.RedPacket_Over)
        {
            // For RedPacket_Over, the payload is the packet ID as an int rather than an info
            // object.
            int id = (int)obj;
            if (id != m_RedPacketInfo.Id)
                return;
            // Clearing the info blocks later Get events for this panel and switches to the
            // not-received view.
            m_RedPacketInfo = null;

            m_Obj_NotOpen.SetActive(false);
            m_Obj_Open.SetActive(true);
            m_Obj_Get.SetActive(false);
            m_Obj_NotGet.SetActive(true);
        }
    }
    private void ShowResult()
    {
        // A positive My is taken as the amount this player received, shown in the crystal
        // currency.
        bool hasGet = m_RedPacketInfo.My > 0;
        m_Obj_Get.SetActive(hasGet);
        m_Obj_NotGet.SetActive(!hasGet);
        if (hasGet)
        {
            m_Com_Money1.SetData(PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL, m_RedPacketInfo.My);
        }

        // All rows are hidden first, so rows beyond the current list stay hidden. For example,
        // with 5 rows built before and 3 names now, rows 3 and 4 remain hidden.
        foreach (Com_Member obj in m_Members.Values)
        {
            obj.collector.gameObject.SetActive(false);
        }
        // Name and Num are read in parallel by index, so Num needs at least as many entries as
        // Name.
        for (int i = 0; i < m_RedPacketInfo.Name.Count; i++)
        {
            int index = i;
            Com_Member com_Member;
            if (!m_Members.ContainsKey(index))
            {
                com_Member = new Com_Member();
                // Each new row is parented to the scroll view's content, and its binder is found
                // by its ReferenceCollector.
                GameObject obj = GameObject.Instantiate(m_Com_Member.collector.gameObject
                    , m_URollv_Member.content);
                com_Member.InitGeneralObjects(obj);
                m_Members.Add(index, com_Member);
            }
            else
            {
                com_Member = m_Members[index];
            }
            com_Member.m_Txt_Name.text = m_RedPacketInfo.Name[index];
            com_Member.m_Txt_GetNum.text = string.Format("领取{0}钻石", m_RedPacketInfo.Num[index]);
            com_Member.collector.gameObject.SetActive(true);
        }
    }
    #endregion
}
