using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 战斗中长按角色弹出的信息：名字、等级、种族、属性，点背景关闭
/// </summary>
public class BattleMessageTips : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/battlepanel/battlemessagetips.prefab";
    public ReferenceCollector collector;
    public Button m_Btn_Bg;
    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_Level;
    public TextMeshProUGUI m_Txt_Tribe;
    public TextMeshProUGUI m_Txt_Attr;

    #region [Interface] - Auto-generated method. DO NOT EDIT.
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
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
        m_Btn_Bg = objs[0] as Button;
        m_Txt_Name = objs[1] as TextMeshProUGUI;
        m_Txt_Level = objs[2] as TextMeshProUGUI;
        m_Txt_Tribe = objs[3] as TextMeshProUGUI;
        m_Txt_Attr = objs[4] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Btn_Bg = null;
        this.m_Txt_Name = null;
        this.m_Txt_Level = null;
        this.m_Txt_Tribe = null;
        this.m_Txt_Attr = null;
    }
    #endregion [Interface] - Auto-generated method. DO NOT EDIT.

    private BattleRoleData m_Data;

    public BattleMessageTips() : base(EUILayer.PopUp, EUIRepelType.None, EUIRepelType.None) {}

    public void Open(Proto_BattleChar info)
    {
        m_Data = new BattleRoleData();
        m_Data.Char = info;
        m_Data.SetAttr();
        Open();
    }

    protected override void OnShow()
    {
        m_Btn_Bg.onClick.AddListener(Close);
        m_Txt_Name.text = m_Data.Char.Name;
        m_Txt_Level.text = $"Lv.{m_Data.Char.Level}";
        m_Txt_Tribe.text = m_Data.Category;
        m_Txt_Attr.text = m_Data.attrString;
    }

    protected override void OnDestroy()
    {
        m_Data = null;
    }
}
