/*
 * Drives one row of the on-hook efficiency list. InitGeneralObjects pulls the row's widgets out of
 * a ReferenceCollector by fixed index and hooks the slider. SetData then fills icon, name and
 * percentage and picks one of three layouts by the entry's id. Id 1 shows the toggle and a click
 * handler that sends a card request for the stored uid; ids 2 and 4 show only name and value; any
 * other id shows a remaining-time text and the action button. The slider's value-changed listener
 * keeps the on and off images in step with it, so InitGeneralObjects must run before SetData.
 */
using System;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 挂机模板
/// </summary>
public class Com_OnHookEfficiencyTemplate : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/onhookpanel/com_onhookefficiencytemplate.prefab";
    /// <summary>
    /// 导出组件
    /// </summary>
    public ReferenceCollector collector;
    /// <summary>
    /// 图标
    /// </summary>
    public Image m_Img_Icon=null;
    /// <summary>
    /// 名称
    /// </summary>
    public TextMeshProUGUI m_Txt_Name=null;
    /// <summary>
    /// 效率
    /// </summary>
    public TextMeshProUGUI m_Txt_Efficiency=null;
    /// <summary>
    /// 时间
    /// </summary>
    public TextMeshProUGUI m_Txt_Time=null;
    /// <summary>
    /// 操作按钮
    /// </summary>
    public Button m_Btn_Action=null;
    /// <summary>
    /// 开关父节点
    /// </summary>
    public GameObject m_Obj_Switch=null;
    /// <summary>
    /// 滑块组件
    /// </summary>
    public Slider m_USld_Switch=null;
    /// <summary>
    /// 开关背景
    /// </summary>
    public GameObject m_Obj_Bg = null;
    /// <summary>
    /// 开
    /// </summary>
    public GameObject m_Obj_Off = null;
    /// <summary>
    /// 关
    /// </summary>
    public GameObject m_Obj_On = null;
    /// <summary>
    /// 开关按钮
    /// </summary>
    public CustomButton m_Btn_Switch = null;
    /// <summary>
    /// 角色Uid
    /// </summary>
    private string m_Uid;

    /// <summary>
    /// 初始化事件绑定
    /// </summary>
    private void OnInit()
    {
        // Added on each InitGeneralObjects call; when SetData later assigns the slider a new
        // value, this handler fires, which is how the on and off images follow cardStatus.
        m_USld_Switch.onValueChanged.AddListener(OnSwitchChange);
    }
    /// <summary>
    /// 清理事件绑定
    /// </summary>
    private void OnClear()
    {
    }

    /// <summary>
    /// 获取资源路径
    /// </summary>
    public string GetResPath()
    {
        return RESPATH;
    }
    /// <summary>
    /// 初始化UI
    /// </summary>
    /// <param name="collector">节点准备</param>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        // When the object carries no ReferenceCollector, nothing is bound and every widget field
        // keeps its previous value.
        ReferenceCollector tempCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (tempCollector != null)
        {
            InitGeneralObjects(tempCollector);
        }
    }
    /// <summary>
    /// 初始化UI
    /// </summary>
    /// <param name="collector">节点准备</param>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // Indices are positional: each slot in ReferenceMap must hold the type named here, since a
        // mismatch yields null through the as cast rather than an exception.
        UnityEngine.Object[] data = collector.ReferenceMap;
        m_Img_Icon = data[0] as Image;
        m_Txt_Name = data[1] as TextMeshProUGUI;
        m_Txt_Efficiency = data[2] as TextMeshProUGUI;
        m_Txt_Time = data[3] as TextMeshProUGUI;
        m_Btn_Action = data[4] as Button;
        m_Obj_Switch = data[5] as GameObject;
        m_USld_Switch = data[6] as Slider;
        m_Obj_Bg = data[7] as GameObject;
        m_Obj_Off = data[8] as GameObject;
        m_Obj_On = data[9] as GameObject;
        m_Btn_Switch = data[10] as CustomButton;
        OnInit();
    }
    /// <summary>
    /// 清理UI
    /// </summary>
    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Img_Icon = null;
        m_Txt_Name = null;
        m_Txt_Efficiency = null;
        m_Txt_Time = null;
        m_Btn_Action = null;
        m_Obj_Switch = null;
        m_USld_Switch = null;
        m_Obj_Bg = null;
        m_Obj_Off = null;
        m_Obj_On = null;
        m_Btn_Switch = null;
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="data">类型数据</param>
    /// <param name="index">数据下标</param>
    public void SetData(OnHookEfficiencyStruct data,int index,string uid)
    {
        // Kept so that a later toggle click sends its request for the same character.
        m_Uid = uid;
        m_Img_Icon.LoadSpriteFromProject(data.iconPath);
        m_Txt_Name.text = data.name;
        m_Txt_Efficiency.text = data.value+"%";
        if (data.id == 1)
        {
            m_Txt_Time.gameObject.SetActive(false);
            m_Btn_Action.gameObject.SetActive(false);
            m_Obj_Switch.gameObject.SetActive(true);
            // Read from the player with this uid; through the listener added in OnInit, this also
            // sets which of the on and off images is shown.
            m_USld_Switch.value = PlayerDataHolder.GetPlayerFromUid(m_Uid).cardStatus;
            // Cleared in every branch so that calling SetData again on the same row, whatever the
            // id, never leaves more than the one handler added here.
            m_Btn_Switch.onClick.RemoveAllListeners();
            m_Btn_Switch.onClick.AddListener(OnSwitchCard);
        }
        else if(data.id == 2|| data.id == 4)
        {
            m_Txt_Time.gameObject.SetActive(false);
            m_Btn_Action.gameObject.SetActive(false);
            m_Obj_Switch.gameObject.SetActive(false);
            m_Btn_Switch.onClick.RemoveAllListeners();
        }
        else
        {
            m_Txt_Time.gameObject.SetActive(true);
            m_Btn_Action.gameObject.SetActive(true);
            m_Obj_Switch.gameObject.SetActive(false);
            m_Btn_Switch.onClick.RemoveAllListeners();
            if (data.countDownTime > 0)
            {
                // The stored value is an absolute time, and subtracting the server time gives the
                // seconds left: a difference of 90061 becomes 1 day, 1 hour, 1 minute and shows as
                // 01天01时01分, with the seconds dropped.
                TimeSpan countdownTimespan = TimeSpan.FromSeconds(data.countDownTime - TimeManager.GetServerTime());
                m_Txt_Time.text = string.Format("{0:D2}天{1:D2}时{2:D2}分", countdownTimespan.Days, countdownTimespan.Hours, countdownTimespan.Minutes);
            }
            else
            {
                // A stored time of zero or less counts as having no end.
                m_Txt_Time.text = "永久";
            }
        }
    }

    /// <summary>
    /// 打卡按钮点击
    /// </summary>
    private void OnSwitchCard()
    {
        // The request follows the slider's current position: 0 asks to start, any other value asks
        // to stop. The slider itself is not moved here.
        string type = m_USld_Switch.value == 0 ? "确定打卡" : "停止打卡";
        Manager<RoleManager>.Instance.SendMenu(2, type, m_Uid, "");
    }
    /// <summary>
    /// 打卡开关切换
    /// </summary>
    /// <param name="value"></param>
    private void OnSwitchChange(float value)
    {
        // Values other than exactly 0 or 1 hide both images.
        m_Obj_Off.SetActive(value == 0);
        m_Obj_On.SetActive(value == 1);
    }
}
