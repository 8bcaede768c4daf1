/*
 * Drives a guild upgrade popup that works in one of two modes, chosen by m_Info.Type: a list of
 * five buildings or a list of three techs. Open stores the family info, and OnShow subscribes to
 * FamilyManager events and builds the left list. RefreshLeft then selects the remembered index,
 * which fills the right side through OnClickItemCallback. For the selected entry, the right side
 * shows level, cost and time from FamilyManager config tables. If that entry is currently
 * upgrading, SetTimeTxt starts a one-second countdown Timer whose expiry re-requests the info.
 * Otherwise SetStaticTime shows the full duration. A FamilyBuildingUpgrade event swaps in new info
 * and rebuilds the list, keeping the selection.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Proto;

/// <summary>
/// 公会升级
/// </summary>
public class FamilyUpgradePanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/familypanel/familyupgradepanel.prefab";

    public ReferenceCollector collector;
    public CustomButton m_Btn_Bg;//全屏
    public CustomButton m_Btn_Close;//关闭
    public TextMeshProUGUI m_Txt_Title;//Title
    public TextMeshProUGUI m_Txt_LeftName;//建筑名
    public ScrollRect m_Rollv_LeftScrollView;//左侧滚动
    public Com_FamilyUpgradeTemplate m_Com_FamilyUpgradeTemplate;//左侧模板
    public TextMeshProUGUI m_Txt_Describe;//描述
    public TextMeshProUGUI m_Txt_RightName;//名字
    public TextMeshProUGUI m_Txt_Detial;//单行描述
    public GameObject m_Obj_Level;//等级
    public TextMeshProUGUI m_Txt_Level;
    public GameObject m_Obj_Condition;//条件
    public TextMeshProUGUI m_Txt_Condition;
    public GameObject m_Obj_Time;//时间
    public TextMeshProUGUI m_Txt_Time;
    public Image m_Img_MoneyIcon;//货币图标
    public TextMeshProUGUI m_Txt_Money;
    public CustomButton m_Btn_Upgrade;//升级
    public Com_TipBtn m_Com_TipBtn;//提示按钮

    /// <summary>
    /// Latest family info; it decides the mode and supplies every level, money value and upgrade
    /// start time shown. It is replaced whenever a FamilyBuildingUpgrade event arrives.
    /// </summary>
    Proto_SC_Family m_Info;
    private string m_Uid;

    /// <summary>
    /// Display names double as keys: the switch cases in OnClickItemCallback and
    /// GetBulidOrTechLevel match these exact strings, and the building-type codes 1 to 5 follow
    /// this array's order.
    /// </summary>
    string[] m_BulidNames;
    string[] m_TechNames;
    /// <summary>
    /// Pool of left-list rows cloned from the template; rows are reused across refreshes and only
    /// hidden, never destroyed, when fewer are needed.
    /// </summary>
    List<Com_FamilyUpgradeTemplate> m_ItemList;
    /// <summary>
    /// Countdown timer, created lazily by SetTimeTxt and stopped by SetStaticTime or OnTimeCall;
    /// its CurLoopTimes is read as seconds remaining.
    /// </summary>
    Timer m_Time;
    string m_selectName;
    /// <summary>
    /// Tech id 1 to 3, set only when a tech entry is selected; OnClickUpgradeCallback sends it in
    /// institute mode.
    /// </summary>
    int m_selectId;
    /// <summary>
    /// Index into whichever name array is active; it survives RefreshLeft so an event refresh keeps
    /// the same entry selected.
    /// </summary>
    int m_selectIndex;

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

        // Slots 0 to 18 must match the prefab collector's order; the template at slot 5 is the row
        // that RefreshLeft clones, and slot 18 is the tip button.
        object[] objs = collector.ReferenceMap;

        m_Btn_Bg = objs[0] as CustomButton;
        m_Btn_Close = objs[1] as CustomButton;
        m_Txt_Title = objs[2] as TextMeshProUGUI;
        m_Txt_LeftName = objs[3] as TextMeshProUGUI;
        m_Rollv_LeftScrollView = objs[4] as ScrollRect;
        m_Com_FamilyUpgradeTemplate = new Com_FamilyUpgradeTemplate();
        m_Com_FamilyUpgradeTemplate.InitGeneralObjects(objs[5] as ExportUI);
        m_Txt_Describe = objs[6] as TextMeshProUGUI;
        m_Txt_RightName = objs[7] as TextMeshProUGUI;
        m_Txt_Detial = objs[8] as TextMeshProUGUI;
        m_Obj_Level = objs[9] as GameObject;
        m_Txt_Level = objs[10] as TextMeshProUGUI;
        m_Obj_Condition = objs[11] as GameObject;
        m_Txt_Condition = objs[12] as TextMeshProUGUI;
        m_Obj_Time = objs[13] as GameObject;
        m_Txt_Time = objs[14] as TextMeshProUGUI;
        m_Img_MoneyIcon = objs[15] as Image;
        m_Txt_Money = objs[16] as TextMeshProUGUI;
        m_Btn_Upgrade = objs[17] as CustomButton;
        m_Com_TipBtn = new Com_TipBtn();
        m_Com_TipBtn.InitGeneralObjects(objs[18] as ExportUI);
    }

    /// <summary>
    /// 清除物件引用
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
        m_Btn_Bg = null;
        m_Btn_Close = null;
        m_Txt_Title = null;
        m_Txt_LeftName = null;
        m_Rollv_LeftScrollView = null;
        m_Com_FamilyUpgradeTemplate.ClearGeneralObjects();
        m_Com_FamilyUpgradeTemplate = null;
        m_Txt_Describe = null;
        m_Txt_RightName = null;
        m_Txt_Detial = null;
        m_Obj_Level = null;
        m_Txt_Level = null;
        m_Obj_Condition = null;
        m_Txt_Condition = null;
        m_Obj_Time = null;
        m_Txt_Time = null;
        m_Img_MoneyIcon = null;
        m_Txt_Money = null;
        m_Btn_Upgrade = null;
        m_Com_TipBtn.ClearGeneralObjects();
        m_Com_TipBtn = null;
    }

    /// <summary>
    /// 构造函数
    /// </summary> 
    public FamilyUpgradePanel() : base(EUILayer.PopUp, RepelType: EUIRepelType.None, CelerType: EUIRepelType.None) { }

    /// <summary>
    /// Must be called with non-null info before the panel shows, because OnShow and RefreshLeft
    /// read m_Info.Type and BuildingInfo straight away.
    /// </summary>
    public void Open(Proto_SC_Family info)
    {
        m_Info = info;
        m_Uid = info.KUid;
        base.Open();
    }

    /// <summary>
    /// 面板显示时触发
    /// </summary>
    protected override void OnShow()
    {
        // The subscription handle goes to TrustEventHandle, so the event feeds OnEvent while the
        // panel is shown.
        TrustEventHandle(Manager<FamilyManager>.Instance.OnEvent.Add(OnEvent));

        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Upgrade.onClick.AddListener(OnClickUpgradeCallback);

        m_BulidNames = new string[] { "大厅", "社区", "银行", "训练场", "研究所" };
        m_TechNames = new string[] { "财源广进", "精打细算", "巧夺天工" };
        m_ItemList = new List<Com_FamilyUpgradeTemplate>();
        // Selection resets to the first entry on each show; only event-driven refreshes keep the
        // previous index.
        m_selectIndex = 0;
        RefreshLeft();
        // The tip button's config id depends on the mode; any other Type leaves the id unchanged.
        if (m_Info.Type == "大厅信息")
        {
            m_Com_TipBtn.Button.ConfigId = 23;
        }
        else if (m_Info.Type == "研究所信息")
        {
            m_Com_TipBtn.Button.ConfigId = 24;
        }

    }

    /// <summary>
    /// 面板销毁时触发
    /// </summary>
    protected override void OnDestroy()
    {
        m_Info = null;

        // Releases each pooled row's references; the cloned GameObjects themselves are not
        // destroyed here.
        foreach (Com_FamilyUpgradeTemplate item in m_ItemList)
        {
            item.ClearGeneralObjects();
        }
        m_ItemList.Clear();
        m_ItemList = null;
        m_BulidNames = null;
        m_TechNames = null;
        // Destroys the countdown so OnTimeCall cannot fire against cleared state.
        m_Time?.Destroy();
        m_Time = null;
    }
    /// <summary>
    /// 公会事件回调
    /// </summary>
    void OnEvent(FamilyEventType type, object _obj)
    {
        // Only building-upgrade events are handled; the payload must be a Proto_SC_Family or the
        // cast throws.
        switch (type)
        {
            case FamilyEventType.FamilyBuildingUpgrade://升级建筑
                m_Info = (Proto_SC_Family)_obj;
                m_Uid = m_Info.KUid;
                RefreshLeft();
                break;
        }
    }

    /// <summary>
    /// 刷新左侧
    /// </summary>
    void RefreshLeft()
    {
        // All pooled rows are hidden first, and the loop below re-enables only as many as the
        // active name array needs, e.g. five in building mode and three in tech mode.
        foreach (var item in m_ItemList)
            item.collector.gameObject.SetActive(false);

        if (m_Info.Type == "大厅信息")
        {
            m_Txt_Title.text = "大厅";
            m_Txt_Describe.text = "同一时间内只能升级一项建筑！";
            for (int i = 0; i < m_BulidNames.Length; i++)
            {

                Com_FamilyUpgradeTemplate template;
                // Reuses a pooled row when one exists at this index; otherwise it clones the
                // template under the scroll view's content and adds the clone to the pool.
                if (m_ItemList.Count > i)
                {
                    template = m_ItemList[i];
                }
                else
                {
                    template = new Com_FamilyUpgradeTemplate();
                    GameObject go = GameObject.Instantiate(m_Com_FamilyUpgradeTemplate.collector.gameObject, m_Rollv_LeftScrollView.content);
                    template.InitGeneralObjects(go);
                    m_ItemList.Add(template);
                }
                template.collector.gameObject.SetActive(true);
                int lv = GetBulidOrTechLevel(m_BulidNames[i]);
                // The cap shown for every building comes from the hall's current level entry in
                // UplevelConfig, so HallLevel must be a key of that table.
                int m =
                     Manager<FamilyManager>.Instance.UplevelConfig[m_Info.BuildingInfo.HallLevel].MaxOtherBuildingLevel;
                template.SetData(m_BulidNames[i], lv, m, i, OnClickItemCallback);
            }
            // Selecting programmatically fills the right panel; m_selectIndex must be below the
            // array length, which holds because it only comes from a row index or 0.
            OnClickItemCallback(m_BulidNames[m_selectIndex], m_selectIndex);
        }
        else if (m_Info.Type == "研究所信息")
        {
            m_Txt_Title.text = "研究所";
            m_Txt_Describe.text = "同一时间内只能升级一项科技！";
            for (int i = 0; i < m_TechNames.Length; i++)
            {
                Com_FamilyUpgradeTemplate template;
                if (m_ItemList.Count > i)
                {
                    template = m_ItemList[i];
                }
                else
                {
                    template = new Com_FamilyUpgradeTemplate();
                    GameObject go = GameObject.Instantiate(m_Com_FamilyUpgradeTemplate.collector.gameObject, m_Rollv_LeftScrollView.content);
                    template.InitGeneralObjects(go);
                    m_ItemList.Add(template);
                }
                template.collector.gameObject.SetActive(true);
                int lv = GetBulidOrTechLevel(m_TechNames[i]);
                // In tech mode each tech's cap is the institute's current level.
                int m = m_Info.BuildingInfo.InstituteLevel;
                template.SetData(m_TechNames[i], lv, m, i, OnClickItemCallback);
            }
            OnClickItemCallback(m_TechNames[m_selectIndex], m_selectIndex);
        }
    }

    /// <summary>
    /// 左侧item点击事件
    /// </summary>
    void OnClickItemCallback(string name, int index)
    {
        m_selectName = name;
        m_selectIndex = index;
        m_Txt_RightName.text = name;

        foreach (var item in m_ItemList)
        {
            // Highlight is decided by comparing display names, so row names must be unique.
            item.SetSelect(name == item.m_Name);
        }
        // The condition block is shown by default; only the hall case hides it, since the hall has
        // no prerequisite.
        m_Obj_Condition.SetActive(true);
        switch (name)
        {
            case "大厅":
                {
                    m_Obj_Condition.SetActive(false);
                    // The hall's maximum is the last key that UplevelConfig enumerates, e.g.
                    // "3/10" if the last key is 10.
                    m_Txt_Level.text = $"{m_Info.BuildingInfo.HallLevel}/{Manager<FamilyManager>.Instance.UplevelConfig.Keys.Last()}";
                    m_Txt_LeftName.text = $"{name} {m_Info.BuildingInfo.HallLevel}级";
                    int money = Manager<FamilyManager>.Instance.UplevelConfig[m_Info.BuildingInfo.HallLevel].UpgradeMoney;
                    m_Txt_Money.text = $"{m_Info.SelfInfo.Money}/{money}";
                    int time = Manager<FamilyManager>.Instance.UplevelConfig[m_Info.BuildingInfo.HallLevel].UpgradeSeconds;
                    // The building-type code matches the case's position in m_BulidNames (hall 1
                    // to institute 5). A match means this building is mid-upgrade, so a live
                    // countdown runs; otherwise the static full duration is shown.
                    if (m_Info.BuildingInfo.UpgradingBuildingType.Equals(1))
                    {
                        SetTimeTxt(time);
                    }
                    else
                    {
                        SetStaticTime(time);
                    }
                    break;
                }
            case "社区":
                {
                    m_Txt_Level.text = $"{m_Info.BuildingInfo.CommunityLevel}/{m_Info.BuildingInfo.HallLevel}";
                    m_Txt_LeftName.text = $"{name} {m_Info.BuildingInfo.CommunityLevel}级";
                    // Each other building's prerequisite is a hall level one above its own current
                    // level, e.g. community level 2 asks for hall level 3.
                    m_Txt_Condition.text = $"需要公会大厅等级到达{m_Info.BuildingInfo.CommunityLevel + 1}级";
                    // Cost and time come from the building's own config table, indexed by its
                    // current level.
                    int money = Manager<FamilyManager>.Instance.CommunityLevelConfig[m_Info.BuildingInfo.CommunityLevel].UpgradeMoney;
                    m_Txt_Money.text = $"{m_Info.SelfInfo.Money}/{money}";
                    int time = Manager<FamilyManager>.Instance.CommunityLevelConfig[m_Info.BuildingInfo.CommunityLevel].UpgradeSeconds;
                    if (m_Info.BuildingInfo.UpgradingBuildingType.Equals(2))
                    {
                        SetTimeTxt(time);
                    }
                    else
                    {
                        SetStaticTime(time);
                    }
                    break;
                }
            case "银行":
                {
                    m_Txt_Level.text = $"{m_Info.BuildingInfo.BankLevel}/{m_Info.BuildingInfo.HallLevel}";
                    m_Txt_LeftName.text = $"{name} {m_Info.BuildingInfo.BankLevel}级";
                    m_Txt_Condition.text = $"需要公会大厅等级到达{m_Info.BuildingInfo.BankLevel + 1}级";
                    int money = Manager<FamilyManager>.Instance.BankLevelConfig[m_Info.BuildingInfo.BankLevel].UpgradeMoney;
                    m_Txt_Money.text = $"{m_Info.SelfInfo.Money}/{money}";
                    int time = Manager<FamilyManager>.Instance.BankLevelConfig[m_Info.BuildingInfo.BankLevel].UpgradeSeconds;
                    if (m_Info.BuildingInfo.UpgradingBuildingType.Equals(3))
                    {
                        SetTimeTxt(time);
                    }
                    else
                    {
                        SetStaticTime(time);
                    }
                    break;
                }
            case "训练场":
                {
                    m_Txt_Level.text = $"{m_Info.BuildingInfo.TrainLevel}/{m_Info.BuildingInfo.HallLevel}";
                    m_Txt_LeftName.text = $"{name} {m_Info.BuildingInfo.TrainLevel}级";
                    m_Txt_Condition.text = $"需要公会大厅等级到达{m_Info.BuildingInfo.TrainLevel + 1}级";
                    int money = Manager<FamilyManager>.Instance.TrainLevelConfig[m_Info.BuildingInfo.TrainLevel].UpgradeMoney;
                    m_Txt_Money.text = $"{m_Info.SelfInfo.Money}/{money}";
                    int time = Manager<FamilyManager>.Instance.TrainLevelConfig[m_Info.BuildingInfo.TrainLevel].UpgradeSeconds;
                    if (m_Info.BuildingInfo.UpgradingBuildingType.Equals(4))
                    {
                        SetTimeTxt(time);
                    }
                    else
                    {
                        SetStaticTime(time);
                    }
                    break;
                }
            case "研究所":
                {
                    m_Txt_Level.text = $"{m_Info.BuildingInfo.InstituteLevel}/{m_Info.BuildingInfo.HallLevel}";
                    m_Txt_LeftName.text = $"{name} {m_Info.BuildingInfo.InstituteLevel}级";
                    m_Txt_Condition.text = $"需要公会大厅等级到达{m_Info.BuildingInfo.InstituteLevel + 1}级";
                    int money = Manager<FamilyManager>.Instance.InstituteLevelConfig[m_Info.BuildingInfo.InstituteLevel].UpgradeMoney;
                    m_Txt_Money.text = $"{m_Info.SelfInfo.Money}/{money}";
                    int time = Manager<FamilyManager>.Instance.InstituteLevelConfig[m_Info.BuildingInfo.InstituteLevel].UpgradeSeconds;
                    if (m_Info.BuildingInfo.UpgradingBuildingType.Equals(5))
                    {
                        SetTimeTxt(time);
                    }
                    else
                    {
                        SetStaticTime(time);
                    }
                    break;
                }
            case "财源广进":
                {
                    m_selectId = 1;
                    // Finds the TechConfig row for this tech id at the player's current tech
                    // level. The inner break leaves only the foreach, and if no row matches, the
                    // right-side texts keep their previous values.
                    foreach (var item in Manager<FamilyManager>.Instance.TechConfig)
                    {
                        if (item.Id.Equals(1) && item.Level.Equals(m_Info.SelfInfo.Tech1Level))
                        {
                            m_Txt_Level.text = $"{m_Info.SelfInfo.Tech1Level}/{m_Info.BuildingInfo.InstituteLevel}";
                            m_Txt_LeftName.text = $"{name} {m_Info.SelfInfo.Tech1Level}级";
                            // Tech prerequisites point to the institute rather than the hall,
                            // again one level above the tech's current level.
                            m_Txt_Condition.text = $"需要研究所等级到达{m_Info.SelfInfo.Tech1Level + 1}级";
                            int money = item.UpgradeMoney;
                            m_Txt_Money.text = $"{m_Info.SelfInfo.Money}/{money}";
                            int time = item.UpgradeSeconds;
                            // The tech-type code matches m_selectId, so a running upgrade of this
                            // tech gets the live countdown.
                            if (m_Info.BuildingInfo.UpgradingTechType.Equals(1))
                            {
                                SetTimeTxt(time);
                            }
                            else
                            {
                                SetStaticTime(time);
                            }
                            break;
                        }
                    }
                    break;
                }
            case "精打细算":
                {
                    m_selectId = 2;
                    foreach (var item in Manager<FamilyManager>.Instance.TechConfig)
                    {
                        if (item.Id.Equals(2) && item.Level.Equals(m_Info.SelfInfo.Tech2Level))
                        {
                            m_Txt_Level.text = $"{m_Info.SelfInfo.Tech2Level}/{m_Info.BuildingInfo.InstituteLevel}";
                            m_Txt_LeftName.text = $"{name} {m_Info.SelfInfo.Tech2Level}级";
                            m_Txt_Condition.text = $"需要研究所等级到达{m_Info.SelfInfo.Tech2Level + 1}级";
                            int money = item.UpgradeMoney;
                            m_Txt_Money.text = $"{m_Info.SelfInfo.Money}/{money}";
                            int time = item.UpgradeSeconds;
                            if (m_Info.BuildingInfo.UpgradingTechType.Equals(2))
                            {
                                SetTimeTxt(time);
                            }
                            else
                            {
                                SetStaticTime(time);
                            }

                            break;
                        }
                    }
                    break;
                }
            case "巧夺天工":
                {
                    m_selectId = 3;
                    foreach (var item in Manager<FamilyManager>.Instance.TechConfig)
                    {
                        if (item.Id.Equals(3) && item.Level.Equals(m_Info.SelfInfo.Tech3Level))
                        {
                            m_Txt_Level.text = $"{m_Info.SelfInfo.Tech3Level}/{m_Info.BuildingInfo.InstituteLevel}";
                            m_Txt_LeftName.text = $"{name} {m_Info.SelfInfo.Tech3Level}级";
                            m_Txt_Condition.text = $"需要研究所等级到达{m_Info.SelfInfo.Tech3Level + 1}级";
                            int money = item.UpgradeMoney;
                            m_Txt_Money.text = $"{m_Info.SelfInfo.Money}/{money}";
                            int time = item.UpgradeSeconds;
                            if (m_Info.BuildingInfo.UpgradingTechType.Equals(3))
                            {
                                SetTimeTxt(time);
                            }
                            else
                            {
                                SetStaticTime(time);
                            }
                            break;
                        }
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// 刷新时间(大厅时间)
    /// </summary>
    void SetTimeTxt(int hallTime)
    {
        // The duration multiplier comes from tech 3's effect at its current level, as (100 -
        // Effect) / 100. For example, Effect 20 gives 0.8, so a 3600-second upgrade lasts
        // CeilToInt(2880) = 2880 seconds. With no matching row the multiplier stays 0.
        float moneyTec = 0;
        foreach (var item in Manager<FamilyManager>.Instance.TechConfig)
        {
            if (item.Id.Equals(3) && item.Level.Equals(m_Info.SelfInfo.Tech3Level))
            {
                moneyTec = (100 - item.Effect) / 100f;
                break;
            }
        }
        int time = 0;
        // Remaining seconds = start time + reduced duration - server time, using the building
        // start in hall mode and the tech start in institute mode; any other Type leaves it 0.
        if (m_Info.Type == "大厅信息")
            time = ((m_Info.BuildingInfo.UpgradingStartTime) + Mathf.CeilToInt(hallTime * moneyTec)) - TimeManager.GetServerTime();
        else if (m_Info.Type == "研究所信息")
        {
            time = ((m_Info.BuildingInfo.UpgradingTechStartTime) + Mathf.CeilToInt(hallTime * moneyTec)) - TimeManager.GetServerTime();
        }
        if (time > 0)
        {
            System.TimeSpan t = System.TimeSpan.FromSeconds(time);
            // TimeSpan splits the seconds into parts; e.g. 90061 seconds shows 01天01时01分01秒.
            m_Txt_Time.text = string.Format("{0:D2}天{1:D2}时{2:D2}分{3:D2}秒", t.Days, t.Hours, t.Minutes, t.Seconds);
            // The first countdown builds the Timer with the remaining seconds as its loop count;
            // later calls re-arm the same Timer with SetLoop before restarting it.
            if (m_Time == null)
                m_Time = Timer.Create(OnTimeCall, 1, time, false, 1);
            else
                m_Time.SetLoop(time);
            m_Time.ReStart();
        }
        else
        {
            // A start time already past yields zero or less, so instead of counting down the panel
            // re-requests the info of its own mode.
            if (m_Info.Type == "大厅信息")
                Manager<FamilyManager>.Instance.SendFamily("大厅信息", 0, "", "", "", 0);
            else if (m_Info.Type == "研究所信息")
                Manager<FamilyManager>.Instance.SendFamily("研究所信息", 0, "", "", "", 0);
        }
        // The upgrade button is disabled in both branches while this entry is upgrading;
        // SetStaticTime re-enables it.
        m_Btn_Upgrade.Title.text = "升级中";
        m_Btn_Upgrade.enabled = false;
    }

    /// <summary>
    /// 刷新时间(计算时间)
    /// </summary>
    void SetStaticTime(int hallTime)
    {
        float moneyTec = 0;
        foreach (var item in Manager<FamilyManager>.Instance.TechConfig)
        {
            if (item.Id.Equals(3) && item.Level.Equals(m_Info.SelfInfo.Tech3Level))
            {
                // Unlike SetTimeTxt there is no break here, so if several rows match, the last
                // one's effect is used.
                moneyTec = (100 - item.Effect) / 100f;
            }
        }
        // Stops any countdown left from a previously selected upgrading entry, so its ticks no
        // longer overwrite the static text.
        if (m_Time != null)
        {
            m_Time.Stop();
        }
        System.TimeSpan t = System.TimeSpan.FromSeconds(Mathf.CeilToInt(hallTime * moneyTec));
        m_Txt_Time.text = string.Format("{0:D2}天{1:D2}时{2:D2}分{3:D2}秒", t.Days, t.Hours, t.Minutes, t.Seconds);
        m_Btn_Upgrade.Title.text = "升 级";
        m_Btn_Upgrade.enabled = true;
    }

    /// <summary>
    /// 返回剩余时间s
    /// </summary>
    void OnTimeCall()
    {
        // CurLoopTimes counts down once per tick and is shown as the seconds left.
        if (m_Time.CurLoopTimes > 0)
        {
            System.TimeSpan t = System.TimeSpan.FromSeconds(m_Time.CurLoopTimes);
            m_Txt_Time.text = string.Format("{0:D2}天{1:D2}时{2:D2}分{3:D2}秒", t.Days, t.Hours, t.Minutes, t.Seconds);
        }
        else
        {
            // When the loops run out, the panel asks the server for fresh info of its own mode and
            // stops the timer.
            if (m_Info.Type == "大厅信息")
                Manager<FamilyManager>.Instance.SendFamily("大厅信息", 0, "", "", "", 0);
            else if (m_Info.Type == "研究所信息")
                Manager<FamilyManager>.Instance.SendFamily("研究所信息", 0, "", "", "", 0);
            m_Time.Stop();
        }
    }

    /// <summary>
    /// 获取建筑等级 or 科技等级
    /// </summary>
    int GetBulidOrTechLevel(string name)
    {
        // Unknown names fall through to 0.
        int num = 0;
        switch (name)
        {
            case "大厅":
                num = m_Info.BuildingInfo.HallLevel;
                break;
            case "社区":
                num = m_Info.BuildingInfo.CommunityLevel;
                break;
            case "银行":
                num = m_Info.BuildingInfo.BankLevel;
                break;
            case "训练场":
                num = m_Info.BuildingInfo.TrainLevel;
                break;
            case "研究所":
                num = m_Info.BuildingInfo.InstituteLevel;
                break;
            case "财源广进":
                num = m_Info.SelfInfo.Tech1Level;
                break;
            case "精打细算":
                num = m_Info.SelfInfo.Tech2Level;
                break;
            case "巧夺天工":
                num = m_Info.SelfInfo.Tech3Level;
                break;
        }
        return num;
    }
    /// <summary>
    /// 点击升级按钮
    /// </summary>

    void OnClickUpgradeCallback()
    {
        // Building mode sends the selected display name; institute mode sends the numeric tech id
        // as a string. Any other Type sends nothing.
        if (m_Info.Type == "大厅信息")
        {
            Manager<FamilyManager>.Instance.SendFamily("建筑升级", 0, m_selectName, "", "", 0);
        }
        else if (m_Info.Type == "研究所信息")
        {
            Manager<FamilyManager>.Instance.SendFamily("科技升级", 0, m_selectId.ToString(), "", "", 0);
        }
    }
}
