/*
 * Shows a small popup for the player's card time. Open stores a uid and then calls base.Open,
 * which leads to OnShow. OnShow wires the buttons, turns the remaining card currency into hours
 * and minutes, shows the cardGold price, and labels the two action buttons by whether cardStatus
 * is zero. Both action buttons send a RoleManager menu command chosen by that same status check,
 * then close the panel.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 快速打卡
/// </summary>
public class FastPunchPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/fastpunchpanel.prefab";

    /// <summary>
    /// The widget fields are filled from this collector by InitGeneralObjects, which must run
    /// before OnShow touches any of them.
    /// </summary>
    public ReferenceCollector collector;
    public Button m_Btn_BackGround;//背景
    public TextMeshProUGUI m_Txt_Title;//Title
    public TextMeshProUGUI m_Txt_Content;//内容
    public CustomButton m_Btn_Close;//关闭
    public Com_Money m_Com_Money;//价格
    public CustomButton m_Btn_All;//全队打卡
    public CustomButton m_Btn_Confirm;//确认打卡

    string m_Uid;
    /// <summary>
    /// 获取设定资源路径
    /// </summary> 
    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// 初始化物件
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
            InitGeneralObjects(collector);
    }

    /// <summary>
    /// 初始化物件，编辑器使用
    /// </summary> 
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        // Slots 0 to 6 must match the order in which the prefab's collector lists its references;
        // a wrong type in a slot makes the as cast yield null instead of throwing.
        object[] objs = collector.ReferenceMap;

        m_Btn_BackGround = objs[0] as Button;
        m_Txt_Title = objs[1] as TextMeshProUGUI;
        m_Txt_Content = objs[2] as TextMeshProUGUI;
        m_Btn_Close = objs[3] as CustomButton;
        // The money display is a nested component that builds its own references from the ExportUI
        // in slot 4; ClearGeneralObjects releases it through its own ClearGeneralObjects before
        // dropping it.
        m_Com_Money = new Com_Money();
        m_Com_Money.InitGeneralObjects(objs[4] as ExportUI);
        m_Btn_All = objs[5] as CustomButton;
        m_Btn_Confirm = objs[6] as CustomButton;
    }

    /// <summary>
    /// 清除物件引用
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
        m_Btn_BackGround = null;
        m_Txt_Title = null;
        m_Txt_Content = null;
        m_Btn_Close = null;
        m_Com_Money.ClearGeneralObjects();
        m_Com_Money = null;
        m_Btn_All = null;
        m_Btn_Confirm = null;
    }

    /// <summary>
    /// 构造函数
    /// </summary> 
    public FastPunchPanel() : base(EUILayer.Bottom, RepelType: EUIRepelType.None, CelerType: EUIRepelType.None) { }

    /// <summary>
    /// 打开
    /// </summary>
    public void Open(string uid)
    {
        m_Uid = uid;
        base.Open();
    }
    /// <summary>
    /// 面板显示时触发
    /// </summary>
    protected override void OnShow()
    {
        // Each action listener reads cardStatus when clicked rather than when shown, so the
        // command sent matches the current status; the panel closes after sending.
        m_Btn_All.onClick.AddListener(() =>
        {
            if (PlayerDataHolder.playerData.cardStatus == 0)
            {
                Manager<RoleManager>.Instance.SendMenu(2, "全队打卡", "", "");
            }
            else
            {
                Manager<RoleManager>.Instance.SendMenu(2, "停止打卡", "", "");
            }
            Close();
        });
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_BackGround.onClick.AddListener(Close);

        m_Btn_Confirm.onClick.AddListener(() =>
        {
            if (PlayerDataHolder.playerData.cardStatus == 0)
            {
                Manager<RoleManager>.Instance.SendMenu(2, "确定打卡", "", "");
            }
            else
            {
                Manager<RoleManager>.Instance.SendMenu(2, "单停打卡", "", "");
            }
            Close();
        });

        // The card currency count is multiplied by 60 to get seconds, so one unit is one minute;
        // e.g. 125 gives 7500 seconds, which is 2 hours, then (7500 - 7200) / 60 = 5 minutes.
        int Time = Manager<RoleManager>.Instance.GetCurrenyNum(PlayerDataHolder.MainPlayerUid, PROTO_CURRENCY.PROTO_CURRENCY_CARD) * 60;
        int m_Hours = Time / 3600;
        int m_Minutes = (Time - (m_Hours * 3600)) / 60;

        // D2 pads both parts to two digits, so the 125 example shows 02:05; hours are not capped
        // at 24.
        m_Txt_Content.text = string.Format("当前卡时剩余：<color=#ff5a00>{0:D2}:{1:D2}</color>", m_Hours, m_Minutes);

        m_Com_Money.m_Img_MoneyIcon.LoadSpriteFromProject(Manager<RoleManager>.Instance.GetCurrenyRes(PROTO_CURRENCY.PROTO_CURRENCY_GOLD));
        m_Com_Money.m_Txt_Money.text = $"{PlayerDataHolder.playerData.cardGold}";

        // Zero labels the buttons for starting, and any other value labels them for closing,
        // matching the two branches in the click listeners above.
        if (PlayerDataHolder.playerData.cardStatus == 0)
        {
            m_Btn_All.Title.text = "一键打卡";
            m_Btn_Confirm.Title.text = "单人打卡";
        }
        else
        {
            m_Btn_All.Title.text = "一键关闭";
            m_Btn_Confirm.Title.text = "单人关闭";
        }

    }

    /// <summary>
    /// 面板销毁时触发
    /// </summary>
    protected override void OnDestroy()
    {
    }
}
