/*
 * Runs the guild creation child panel. It shows the creation requirements and explanation lines
 * from the family base config, and clears the name and manifesto inputs. It also fills a recycled
 * grid of badge choices, one cell per entry in canUseFamilyImg. One frame after a refresh, the
 * cell bound to row 0 is clicked, which selects the first badge. Creating requires a non-empty
 * name and manifesto, then sends the chosen badge id with both texts.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using cfg;
using Proto;

/// <summary>
/// 公会创建
/// </summary>
public partial class FamilyCreateChildPanel : UIChild, IUIGeneral
{
    public new string GetResPath() { return RESPATH; }

    /// <summary>
    /// Wires the fields only when the object carries a ReferenceCollector.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null) { InitGeneralObjects(collector); }
    }

    /// <summary>
    /// ReferenceMap slots are read by position, so the prefab's reference order must match these
    /// indices.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Txt_Require1 = objs[0] as TextMeshProUGUI;
        m_Txt_Require2 = objs[1] as TextMeshProUGUI;
        m_Rollv_ExplainScrollView = objs[2] as ScrollRect;
        m_Txt_Explain = objs[3] as TextMeshProUGUI;
        m_Txt_FamilyName = objs[4] as TextMeshProUGUI;
        m_ITxt_FamilyName = objs[5] as TMP_InputField;
        m_ITxt_Manifesto = objs[6] as TMP_InputField;
        m_GRoll_BadgeScrollView = objs[7] as LoopGridScroll;
        m_Com_FamilyBadgeTemplate = new Com_FamilyBadgeTemplate();
        m_Com_FamilyBadgeTemplate.InitGeneralObjects(objs[8] as ExportUI);
        m_Com_Money = new Com_Money();
        m_Com_Money.InitGeneralObjects(objs[9] as ExportUI);
        m_Btn_Create = objs[10] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
		m_Txt_Require1 = null;
		m_Txt_Require2 = null;
		m_Rollv_ExplainScrollView = null;
		m_Txt_Explain = null;
		m_Txt_FamilyName = null;
		m_ITxt_FamilyName = null;
		m_ITxt_Manifesto = null;
		m_GRoll_BadgeScrollView = null;
		m_Com_FamilyBadgeTemplate.ClearGeneralObjects();
        m_Com_FamilyBadgeTemplate = null;
        m_Com_Money.ClearGeneralObjects();
        m_Com_Money = null;
        m_Btn_Create = null;
    }
}

/// <summary>
/// 公会创建
/// </summary>
public partial class FamilyCreateChildPanel
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/familypanel/familycreatechildpanel.prefab";
    
	public ReferenceCollector collector;
	public TextMeshProUGUI m_Txt_Require1;
	public TextMeshProUGUI m_Txt_Require2;
	public ScrollRect m_Rollv_ExplainScrollView;
	public TextMeshProUGUI m_Txt_Explain;
	public TextMeshProUGUI m_Txt_FamilyName;
	public TMP_InputField m_ITxt_FamilyName;
	public TMP_InputField m_ITxt_Manifesto;
	public LoopGridScroll m_GRoll_BadgeScrollView;
	public Com_FamilyBadgeTemplate m_Com_FamilyBadgeTemplate;
	public Com_Money m_Com_Money;
	public CustomButton m_Btn_Create;
    //TemplateEnd

    //Field
    private string m_Uid;
    private List<TextMeshProUGUI> m_Explain;
    /// <summary>
    /// Badge cell wrappers keyed by cell GameObject instance id, one per pooled cell object.
    /// </summary>
    private Dictionary<int,Com_FamilyBadgeTemplate> m_ItemDic;
    /// <summary>
    /// Instance id of the cell last bound to row 0. OnFrameCallback uses it to click that badge.
    /// </summary>
    private int m_firstId;
    /// <summary>
    /// Row position in canUseFamilyImg, not the badge id itself.
    /// </summary>
    private int m_badgeIndex;
    //End

    public void Open(UIBase ui,Transform trans,string uid,Proto_SC_Family info)
    {
        m_Uid = uid;
        Open(ui, trans);
    }

    protected override void OnShow()
    {
        m_Explain = new List<TextMeshProUGUI>();
        m_ItemDic = new Dictionary<int, Com_FamilyBadgeTemplate>();

        m_Btn_Create.onClick.AddListener(OnClickCreateCallback);
        m_GRoll_BadgeScrollView.OnCellValid = OnCellValidCallback;
        m_GRoll_BadgeScrollView.Load(PlayerDataHolder.playerData.canUseFamilyImg.Count);
        RefreshUI();
    }

    protected override void OnDestroy()
    {
        m_Explain.Clear();
        m_Explain = null;
        foreach(var item in m_ItemDic)
        {
            item.Value.ClearGeneralObjects();
        }
        m_ItemDic.Clear();
        m_ItemDic = null;
    }

    public void RefreshUI(string uid)
    {
        m_Uid = uid;
        RefreshUI();
    }

    private void RefreshUI()
    {
        var config = Manager<FamilyManager>.Instance.BaseConfig;
        m_Txt_Require1.text = string.Format("创建者角色等级大于等于<color=#447A83>{0}</color>级", config.CreateLevelLimit);
        m_Txt_Require2.text = string.Format("创建公会需消耗<color=#F18F10>{0}</color>魔币", config.CreateCost);
        m_ITxt_FamilyName.text = "";
        m_ITxt_Manifesto.text = "";
        // Passes the creation cost in coins so the money widget can show it against the player's
        // currency.
        m_Com_Money.SetData(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_COINS, config.CreateCost, true, "#77C200", "#FF7E56");
        RefreshExplain();
        // The first-badge click is deferred by one frame. It runs after the grid Load in OnShow,
        // and it needs the cell for row 0 to be registered in m_ItemDic under m_firstId.
        Timer.AddFrameInvoke(1, OnFrameCallback);
    }

    private void OnFrameCallback()
    {
        // Invoking the button's click makes the first badge go through the same selection path as
        // a user click.
        m_ItemDic[m_firstId].m_Button.onClick?.Invoke();
    }

    private void OnCellValidCallback(int rIndex, GameObject rObj)
    {
        var key = rObj.GetInstanceID();
        if (!m_ItemDic.ContainsKey(key))
        {
            var item = new Com_FamilyBadgeTemplate();
            item.InitGeneralObjects(rObj);
            m_ItemDic.Add(key, item);
        }
        // The grid row indexes canUseFamilyImg, and the badge id found there picks the icon. For
        // example, id 3 gives familyIcon_3.png.
        var path = GetBadgePath(PlayerDataHolder.playerData.canUseFamilyImg[rIndex]);
        m_ItemDic[key].SetData(path, rIndex, OnClickItemCallabck);
        m_ItemDic[key].SetSelect(m_badgeIndex == rIndex);
        if(rIndex == 0)
        {
            m_firstId = key;
        }
    }

    /// <summary>
    /// Highlights only the wrapper whose m_Index matches the clicked row, then remembers that row
    /// for creation.
    /// </summary>
    private void OnClickItemCallabck(int rIndex)
    {
        foreach(var item in m_ItemDic.Values)
        {
            item.SetSelect(item.m_Index == rIndex);
        }
        m_badgeIndex = rIndex;
    }

    /// <summary>
    /// Each explanation line reuses the clone at the same position, or clones the m_Txt_Explain
    /// template under the same parent. The list only grows, so a second refresh with the same
    /// config creates no new clones.
    /// </summary>
    private void RefreshExplain()
    {
        var config = Manager<FamilyManager>.Instance.BaseConfig;
        for (int i = 0; i < config.ExplainList.Count; i++)
        {
            TextMeshProUGUI item;
            if(m_Explain.Count > i)
            {
                item = m_Explain[i];
            }
            else
            {
                item = Object.Instantiate(m_Txt_Explain, m_Txt_Explain.transform.parent);
                item.gameObject.SetActive(true);
                m_Explain.Add(item);
            }
            item.text = config.ExplainList[i];
        }
    }

    private string GetBadgePath(int rIndex)
    {
        return string.Format("assets/res/art/ui/atlastex/family/familyIcon_{0}.png", rIndex);
    }

    private void OnClickCreateCallback()
    {
        if (string.IsNullOrEmpty(m_ITxt_FamilyName.text))
        {
            Manager<NotifyManager>.Instance.Tip("您未输入公会名");
            return;
        }
        if (string.IsNullOrEmpty(m_ITxt_Manifesto.text))
        {
            Manager<NotifyManager>.Instance.Tip("您未输入公会介绍");
            return;
        }
        // Sends the badge id stored at the selected row. For example, with canUseFamilyImg [5, 2,
        // 7] and m_badgeIndex 1, the id sent is 2.
        Manager<FamilyManager>.Instance.SendFamily2("创建家族", PlayerDataHolder.playerData.canUseFamilyImg[m_badgeIndex], m_ITxt_FamilyName.text, m_ITxt_Manifesto.text);
    }

}
