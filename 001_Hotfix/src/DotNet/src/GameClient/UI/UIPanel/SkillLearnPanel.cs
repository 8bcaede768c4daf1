/*
 * Shows a popup that lists skill-learning entries from the StudySkillConfig table, grouped under
 * seven page toggles, and lets the player path to where a listed skill is learned. OnShow collects
 * the page toggles into typeList and gives each a listener. When a toggle turns on, it keeps only
 * the table rows whose Type equals that toggle's position and calls RefreshList. Turning on the
 * first toggle fills the list at once. RefreshList draws rows from a pool of cloned
 * Com_SkillLearnView objects keyed by row position, and each row can call GoToLearn, which starts
 * auto-pathing and closes this panel and a shown RoleInfoPanel.
 */
using cfg.Skill;
using TMPro;
using System.Collections.Generic;

public class SkillLearnPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/skillpanel/skilllearnpanel.prefab";
    public string GetResPath() { return RESPATH; }

    public ReferenceCollector collector;
    public UnityEngine.UI.Button m_Btn_BG;
    public TextMeshProUGUI m_Txt_Title;
    public CustomButton m_Btn_Close;
    public UnityEngine.GameObject m_Obj_TabList;
    public CustomToggle m_Tog_Tab_1;
    public CustomToggle m_Tog_Tab_2;
    public CustomToggle m_Tog_Tab_3;
    public CustomToggle m_Tog_Tab_4;
    public CustomToggle m_Tog_Tab_5;
    public Com_Mulit m_Com_Mulit;
    public UnityEngine.GameObject m_Obj_Default;
    public Com_PageToggle m_Com_PageToggle1;
    public Com_PageToggle m_Com_PageToggle2;
    public Com_PageToggle m_Com_PageToggle3;
    public Com_PageToggle m_Com_PageToggle4;
    public Com_PageToggle m_Com_PageToggle5;
    public Com_PageToggle m_Com_PageToggle6;
    public Com_PageToggle m_Com_PageToggle7;
    public UnityEngine.UI.ScrollRect m_URollv_scrollview;
    public Com_SkillLearnView m_Com_SkillLearnView;
    public Com_Currency m_Currency;

    public void InitGeneralObjects(UnityEngine.GameObject collectorObj) { var refCollector = collectorObj.GetComponent<ReferenceCollector>(); if (refCollector != null) InitGeneralObjects(refCollector); }
    /// <summary>
    /// Binds fields by fixed position in ReferenceMap, so this order must match the references
    /// stored on the prefab. Entries 9, 11–17, 19 and 20 become component objects that bind
    /// themselves from their ExportUI.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Btn_BG = objs[0] as UnityEngine.UI.Button;
        m_Txt_Title = objs[1] as TextMeshProUGUI;
        m_Btn_Close = objs[2] as CustomButton;
        m_Obj_TabList = objs[3] as UnityEngine.GameObject;
        m_Tog_Tab_1 = objs[4] as CustomToggle;
        m_Tog_Tab_2 = objs[5] as CustomToggle;
        m_Tog_Tab_3 = objs[6] as CustomToggle;
        m_Tog_Tab_4 = objs[7] as CustomToggle;
        m_Tog_Tab_5 = objs[8] as CustomToggle;
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(objs[9] as ExportUI);
        m_Obj_Default = objs[10] as UnityEngine.GameObject;
        m_Com_PageToggle1 = new Com_PageToggle();
        m_Com_PageToggle1.InitGeneralObjects(objs[11] as ExportUI);
        m_Com_PageToggle2 = new Com_PageToggle();
        m_Com_PageToggle2.InitGeneralObjects(objs[12] as ExportUI);
        m_Com_PageToggle3 = new Com_PageToggle();
        m_Com_PageToggle3.InitGeneralObjects(objs[13] as ExportUI);
        m_Com_PageToggle4 = new Com_PageToggle();
        m_Com_PageToggle4.InitGeneralObjects(objs[14] as ExportUI);
        m_Com_PageToggle5 = new Com_PageToggle();
        m_Com_PageToggle5.InitGeneralObjects(objs[15] as ExportUI);
        m_Com_PageToggle6 = new Com_PageToggle();
        m_Com_PageToggle6.InitGeneralObjects(objs[16] as ExportUI);
        m_Com_PageToggle7 = new Com_PageToggle();
        m_Com_PageToggle7.InitGeneralObjects(objs[17] as ExportUI);
        m_URollv_scrollview = objs[18] as UnityEngine.UI.ScrollRect;
        // This bound view is the template that RefreshList clones for each row.
        m_Com_SkillLearnView = new Com_SkillLearnView();
        m_Com_SkillLearnView.InitGeneralObjects(objs[19] as ExportUI);
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(objs[20] as ExportUI);
    }
    /// <summary>
    /// Drops the bound references and lets each sub-component clear its own. The cloned rows in
    /// describeDict are handled in OnDestroy.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_BG = null; m_Txt_Title = null; m_Btn_Close = null; m_Obj_TabList = null;
        m_Tog_Tab_1 = null; m_Tog_Tab_2 = null; m_Tog_Tab_3 = null; m_Tog_Tab_4 = null; m_Tog_Tab_5 = null;
        m_Com_Mulit.ClearGeneralObjects(); m_Com_Mulit = null;
        m_Obj_Default = null;
        m_Com_PageToggle1.ClearGeneralObjects(); m_Com_PageToggle1 = null;
        m_Com_PageToggle2.ClearGeneralObjects(); m_Com_PageToggle2 = null;
        m_Com_PageToggle3.ClearGeneralObjects(); m_Com_PageToggle3 = null;
        m_Com_PageToggle4.ClearGeneralObjects(); m_Com_PageToggle4 = null;
        m_Com_PageToggle5.ClearGeneralObjects(); m_Com_PageToggle5 = null;
        m_Com_PageToggle6.ClearGeneralObjects(); m_Com_PageToggle6 = null;
        m_Com_PageToggle7.ClearGeneralObjects(); m_Com_PageToggle7 = null;
        m_URollv_scrollview = null;
        m_Com_SkillLearnView.ClearGeneralObjects(); m_Com_SkillLearnView = null;
        m_Currency.ClearGeneralObjects(); m_Currency = null;
    }

    /// <summary>
    /// The seven page toggles in order; a toggle's position is the Type value it filters on.
    /// </summary>
    Com_PageToggle[] typeList;
    /// <summary>
    /// Pooled row views keyed by row position. They are reused across pages and hidden rather than
    /// destroyed.
    /// </summary>
    private Dictionary<int, Com_SkillLearnView> describeDict;
    /// <summary>
    /// Rows of the current page, replaced each time a page toggle turns on.
    /// </summary>
    private List<StudySkillConfig> config;

    public SkillLearnPanel() : base(EUILayer.PopUp, EUIRepelType.None, EUIRepelType.None)
    {
        customRepelGroupId = (int)EUIRepelGroup.ALL;
    }

    protected override void OnShow()
    {
        m_Txt_Title.text = "学习技能";
        m_Btn_BG.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);

        typeList = new[] {
            m_Com_PageToggle1,
            m_Com_PageToggle2,
            m_Com_PageToggle3,
            m_Com_PageToggle4,
            m_Com_PageToggle5,
            m_Com_PageToggle6,
            m_Com_PageToggle7,
        };


        describeDict = new Dictionary<int, Com_SkillLearnView>();
        config = new List<StudySkillConfig>();

        for (int i = 0; i < typeList.Length; i++)
        {
            var index = i;
            // Copying i into index lets each listener keep its own page number. Turning a page on
            // fetches the table again. Turning a page off does nothing, which leaves the redraw to
            // the newly selected page's listener.
            typeList[index].Toggle.onValueChanged.AddListener((ison) =>
            {
                if (ison)
                {
                    var dataList = Manager<cfg.ConfigManager>.Instance.GetTbStudySkillConfig().DataList;
                    // For example, the third toggle keeps rows with Type 2. A page with no rows
                    // leaves every pooled row hidden.
                    config = dataList.FindAll(p => p.Type == index);
                    RefreshList();
                }
            });
        }
        // Opens the first page on show, which also fills the list.
        typeList[0].Toggle.IsOn = true;

    }

    protected override void OnDestroy()
    {
        // Clears the references of the cloned rows; their GameObjects are not destroyed here.
        foreach (var kvp in describeDict)
        {
            kvp.Value.ClearGeneralObjects();
        }
        describeDict.Clear();
        describeDict = null;
    }

    /// <summary>
    /// Hides every pooled row, then fills and shows the first config.Count of them. A row is
    /// created only when the pool has no entry for that position. For example, switching from a
    /// page of 5 rows to one of 3 leaves rows 3 and 4 hidden.
    /// </summary>
    void RefreshList()
    {
        foreach (var kvp in describeDict)
        {
            kvp.Value.collector.gameObject.SetActive(false);
        }
        for (int i = 0; i < config.Count; i++)
        {
            var index = i;
            if (!describeDict.ContainsKey(index))
            {
                var newobj = UnityEngine.Object.Instantiate(m_Com_SkillLearnView.collector.gameObject, m_URollv_scrollview.content);
                Com_SkillLearnView describe = new Com_SkillLearnView();
                describe.InitGeneralObjects(newobj);
                describeDict.Add(index, describe);
            }

            describeDict[index].collector.gameObject.SetActive(true);
            // Each row gets GoToLearn as its callback for a floor and coordinates.
            describeDict[index].SetData(config[index], GoToLearn);
        }
    }

    /// <summary>
    /// Casts each value to ushort for MapPoint. In an unchecked context, a value outside 0–65535
    /// wraps: 70000 becomes 4464 and -1 becomes 65535. The path id from MoveTo goes to both the
    /// auto-path display and the map navigation display.
    /// </summary>
    void GoToLearn(int floor, int x, int y)
    {
        var pos = new MapPoint((ushort)floor, (ushort)x, (ushort)y);
        var pathId = Manager<PlayerManager>.Instance.playerEntity.MoveTo(pos, null);
        Manager<PlayerManager>.Instance.ShowAutoPathFindPanel(pathId);
        Manager<PlayerManager>.Instance.ShowMapNavgate(pathId);

        // RoleInfoPanel is closed only when its state is Shown, and then this panel closes itself.
        var panel = UIManager.GetUIPanel<RoleInfoPanel>();
        if (panel.eUIState == EUIState.Shown)
        {
            panel.Close();
        }

        Close();
    }
}
