/*
 * Drives one row of a skill list. InitGeneralObjects binds widgets by position, builds the nested
 * skill-icon and money components, and then OnInit picks up the CustomToggle on the same object. A
 * row is filled from a Proto_SkillItem with a price, filled from MagicData without a price, shown
 * empty, or shown locked, each state toggling the NotEmpty, Empty and Lock objects. SetSelectBg
 * swaps the two icon markers to show selection.
 */
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using TMPro;
public class Com_LearnSkillList : IUIGeneral
{ 
public const string RESPATH = "assets/res/prefabs/ui/panels/skillpanel/com_learnskilllist.prefab";
    public ReferenceCollector collector;
    public Image m_Img_lightBg;
    public GameObject m_Obj_NotEmpty;
    public Com_Skill m_Com_Skill;
    public TextMeshProUGUI m_Txt_Name;
    public GameObject m_Obj_UnIcon;
    public GameObject m_Obj_Icon;
    public Com_Money m_Com_Money;
    public TextMeshProUGUI m_Txt_Position;
    public GameObject m_Obj_Empty;
    public Button m_Btn_Lock;
    //控件变量

    public CustomToggle toggle;

    /// <summary>
    /// Looks up the toggle on the collector's own GameObject, so it must run after collector is
    /// assigned.
    /// </summary>
    private void OnInit()
    {
        toggle = collector.gameObject.GetComponent<CustomToggle>();
    }

    private void OnClear()
    {
        toggle = null;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Slots 2 and 6 hold ExportUI objects for the nested skill and money components; the other
    /// slots are cast directly.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        Object[] objs = collector.ReferenceMap;
        this.m_Img_lightBg = objs[0] as Image;
        this.m_Obj_NotEmpty = objs[1] as GameObject;
        m_Com_Skill = new Com_Skill();
        m_Com_Skill.InitGeneralObjects(objs[2] as ExportUI);
        this.m_Txt_Name = objs[3] as TextMeshProUGUI;
        this.m_Obj_UnIcon = objs[4] as GameObject;
        this.m_Obj_Icon = objs[5] as GameObject;
        m_Com_Money = new Com_Money();
        m_Com_Money.InitGeneralObjects(objs[6] as ExportUI);
        this.m_Txt_Position = objs[7] as TextMeshProUGUI;
        this.m_Obj_Empty = objs[8] as GameObject;
        this.m_Btn_Lock = objs[9] as Button;
        // Runs last so the toggle lookup sees the assigned collector.
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        // Nested components are cleared before their references are dropped.
        OnClear();
        this.collector = null;
        this.m_Img_lightBg = null;
        this.m_Obj_NotEmpty = null;
        m_Com_Skill.ClearGeneralObjects();
        m_Com_Skill = null;
        this.m_Txt_Name = null;
        this.m_Obj_UnIcon = null;
        this.m_Obj_Icon = null;
        m_Com_Money.ClearGeneralObjects();
        m_Com_Money = null;
        this.m_Txt_Position = null;
        this.m_Obj_Empty = null;
        this.m_Btn_Lock = null;
    }

    /// <summary>
    /// Server skill entry: shows the price through the money component with the uid and the two
    /// color codes, and leaves the icon markers as they are.
    /// </summary>
    public void SetData(Proto_SkillItem skillInfo,string uid)
    {
        m_Obj_NotEmpty.gameObject.SetActive(true);
        m_Obj_Empty.gameObject.SetActive(false);
        m_Btn_Lock.gameObject.SetActive(false);
        m_Txt_Name.text = skillInfo.Name;
        m_Com_Money.SetData(uid, (PROTO_CURRENCY)skillInfo.CurrencyType, skillInfo.Gold,true, "#77C200", "#FF7E56");
        m_Com_Money.collector.gameObject.SetActive(true);
        // The slot number is formatted into the position label.
        m_Txt_Position.text = string.Format("技能栏:{0}",skillInfo.Slot);//技能栏类型转文本
        //  ICON + 等级
        m_Com_Skill.SetSkillIcon(skillInfo.Icon);
        m_Com_Skill.SetLevel(skillInfo.Level);
    }

    public void SetData(MagicData skillInfo)
    {
        // A null entry or a useFlag other than 1 shows the empty state instead.
        if (skillInfo == null || skillInfo.useFlag != 1)
        {
            SetEmpty();
            return;
        }
        m_Obj_NotEmpty.gameObject.SetActive(true);
        m_Obj_Empty.gameObject.SetActive(false);
        m_Obj_UnIcon.gameObject.SetActive(false);
        m_Obj_Icon.gameObject.SetActive(false);
        m_Btn_Lock.gameObject.SetActive(false);
        m_Txt_Name.text = skillInfo.name;
        // This variant hides the price and both icon markers.
        m_Com_Money.collector.gameObject.SetActive(false);
        m_Txt_Position.text = string.Format("技能栏:{0}", skillInfo.requireSlot);//技能栏类型转文本
        //  ICON + 等级
        m_Com_Skill.SetSkillIcon(skillInfo.Icon.ToInt());
        m_Com_Skill.SetLevel(skillInfo.level);
    }

    public void SetEmpty()
    {
        m_Obj_NotEmpty.gameObject.SetActive(false);
        m_Obj_Empty.gameObject.SetActive(true);
        m_Btn_Lock.gameObject.SetActive(false);
        m_Obj_UnIcon.gameObject.SetActive(false);
        m_Obj_Icon.gameObject.SetActive(false);
    }

    /// <summary>
    /// Only the three state objects change; the name, icon markers and price keep what was shown
    /// before.
    /// </summary>
    public void SetLock()
    {
        m_Obj_NotEmpty.gameObject.SetActive(false);
        m_Obj_Empty.gameObject.SetActive(false);
        m_Btn_Lock.gameObject.SetActive(true);
    }

    public void SetSelectBg(bool select)
    {
        // Exactly one of the two markers is visible at a time.
        m_Obj_Icon.SetActive(select);
        m_Obj_UnIcon.SetActive(!select);
    }
}
