/*
 * Drives a pray screen where the player picks a race tab, then a pet entry, and prays to unlock or
 * level up that entry's attribute. On show, configuration rows are grouped by race, one cloned
 * button is made per race, and the first race and first visible cell are selected by invoking
 * their click handlers. Server state lives in m_Info, which Open seeds and OnEvent replaces or
 * patches. After each pray event, OnEvent refreshes the grid, the counters and the detail text.
 * The confirm popup builds its cost list from level and cost tables, using GetNum as the second
 * table key, then sends the request through PetManager.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;
using TMPro;
using cfg;
using cfg.Pet;
using Hotfix.Core;

/// <summary>
/// A middle-layer panel bound to a prefab through a ReferenceCollector, which also implements the
/// general-objects binding interface.
/// </summary>
public class PrayPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/roleinfopanel/praypanel.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;
    public TextMeshProUGUI m_Txt_Title;
    public GameObject m_Obj_TabList;
    public CustomToggle m_Tog_Tab_1;
    public CustomToggle m_Tog_Tab_2;
    public CustomToggle m_Tog_Tab_3;
    public CustomToggle m_Tog_Tab_4;
    public CustomToggle m_Tog_Tab_5;
    public Com_Mulit m_Com_Mulit;
    public GameObject m_Obj_Default;
    public Com_PetRaceButton m_Com_PetRaceButton;
    public ScrollRect m_URollv_LeftBtns;
    public TextMeshProUGUI m_Txt_PrayNum;
    public TextMeshProUGUI m_Txt_UnUsed;
    public Com_TipBtn m_Com_TipBtn;
    public LoopGridScroll m_GRoll_PetItems;
    public Com_PrayItem m_Com_PrayItem;
    public TextMeshProUGUI m_Txt_AttrName;
    public TextMeshProUGUI m_Txt_AttrExplain;
    public CustomButton m_Btn_Pray;
    public TextMeshProUGUI m_Txt_ActionName;
    public CustomButton m_Btn_Max;
    public Com_Currency m_Currency;
    public GameObject m_Obj_PrayInfo;
    public Button m_Btn_InfoBg;
    public TextMeshProUGUI m_Txt_InfoTitle;
    public TextMeshProUGUI m_Txt_State;
    public TextMeshProUGUI m_Txt_Attr;
    public TextMeshProUGUI m_Txt_Level;
    public TextMeshProUGUI m_Txt_NextLevelAttr;
    public TextMeshProUGUI m_Txt_NeedTitle;
    public RectTransform m_Tran_NeedItem;
    public Com_PetAndItem m_Com_PetAndItem;
    public CustomButton m_Btn_Sure;
    public CustomButton m_Btn_Cancel;

    string m_Uid;
    Proto_SC_Pray m_Info;
    /// <summary>
    /// Pray base rows grouped by the ETTRIBE of their matching common-enemy entry; keys are race
    /// ids and also key m_RaceButtons.
    /// </summary>
    Dictionary<int, List<PrayBaseConfig>> m_BaseConfig;
    List<PrayBaseConfig> m_NowBaseList;
    /// <summary>
    /// Cell wrappers keyed by the hash code of the pooled cell GameObject, so a recycled cell
    /// reuses its wrapper.
    /// </summary>
    Dictionary<int, Com_PrayItem> m_PrayItems;
    Dictionary<int, Com_PetRaceButton> m_RaceButtons;
    /// <summary>
    /// Cost-row wrappers keyed by their position in the latest cost list, reused by index across
    /// popups.
    /// </summary>
    Dictionary<int, Com_PetAndItem> m_CostItem;
    /// <summary>
    /// True from Open(info) until OnShow finishes, so OnUidChange skips its data request while the
    /// panel is being set up.
    /// </summary>
    bool isOpen;
    /// <summary>
    /// Total count of pray base rows, used as the denominator of the pray counter; rows with no
    /// common-enemy match are still counted.
    /// </summary>
    int m_MaxPayNum;
    int m_SelectRace = -1;
    int m_NowSelectIndex = -1;
    MEventHandle m_Handle;
    GameObject m_SelectObj;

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


	
    /// <summary>
    /// Binding is positional: every index must match the order of the prefab's ReferenceMap, and
    /// the composite widgets get fresh wrapper objects built from their ExportUI entries.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Btn_Close = objs[0] as CustomButton;
        m_Txt_Title = objs[1] as TextMeshProUGUI;
        m_Obj_TabList = objs[2] as GameObject;
        m_Tog_Tab_1 = objs[3] as CustomToggle;
        m_Tog_Tab_2 = objs[4] as CustomToggle;
        m_Tog_Tab_3 = objs[5] as CustomToggle;
        m_Tog_Tab_4 = objs[6] as CustomToggle;
        m_Tog_Tab_5 = objs[7] as CustomToggle;
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(objs[8] as ExportUI);
        m_Obj_Default = objs[9] as GameObject;
        m_Com_PetRaceButton = new Com_PetRaceButton();
        m_Com_PetRaceButton.InitGeneralObjects(objs[10] as ExportUI);
        m_URollv_LeftBtns = objs[11] as ScrollRect;
        m_Txt_PrayNum = objs[12] as TextMeshProUGUI;
        m_Txt_UnUsed = objs[13] as TextMeshProUGUI;
        m_Com_TipBtn = new Com_TipBtn();
        m_Com_TipBtn.InitGeneralObjects(objs[14] as ExportUI);
        m_GRoll_PetItems = objs[15] as LoopGridScroll;
        m_Com_PrayItem = new Com_PrayItem();
        m_Com_PrayItem.InitGeneralObjects(objs[16] as ExportUI);
        m_Txt_AttrName = objs[17] as TextMeshProUGUI;
        m_Txt_AttrExplain = objs[18] as TextMeshProUGUI;
        m_Btn_Pray = objs[19] as CustomButton;
        m_Txt_ActionName = objs[20] as TextMeshProUGUI;
        m_Btn_Max = objs[21] as CustomButton;
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(objs[22] as ExportUI);
        m_Obj_PrayInfo = objs[23] as GameObject;
        m_Btn_InfoBg = objs[24] as Button;
        m_Txt_InfoTitle = objs[25] as TextMeshProUGUI;
        m_Txt_State = objs[26] as TextMeshProUGUI;
        m_Txt_Attr = objs[27] as TextMeshProUGUI;
        m_Txt_Level = objs[28] as TextMeshProUGUI;
        m_Txt_NextLevelAttr = objs[29] as TextMeshProUGUI;
        m_Txt_NeedTitle = objs[30] as TextMeshProUGUI;
        m_Tran_NeedItem = objs[31] as RectTransform;
        m_Com_PetAndItem = new Com_PetAndItem();
        m_Com_PetAndItem.InitGeneralObjects(objs[32] as ExportUI);
        m_Btn_Sure = objs[33] as CustomButton;
        m_Btn_Cancel = objs[34] as CustomButton;
    }

    /// <summary>
    /// Nested wrappers are cleared before their references are dropped, so their own bindings are
    /// released too.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Btn_Close = null;
        this.m_Txt_Title = null;
        this.m_Obj_TabList = null;
        this.m_Tog_Tab_1 = null;
        this.m_Tog_Tab_2 = null;
        this.m_Tog_Tab_3 = null;
        this.m_Tog_Tab_4 = null;
        this.m_Tog_Tab_5 = null;
        this.m_Com_Mulit.ClearGeneralObjects();
        this.m_Com_Mulit = null;
        this.m_Obj_Default = null;
        this.m_Com_PetRaceButton.ClearGeneralObjects();
        this.m_Com_PetRaceButton = null;
        this.m_URollv_LeftBtns = null;
        this.m_Txt_PrayNum = null;
        this.m_Txt_UnUsed = null;
        this.m_Com_TipBtn.ClearGeneralObjects();
        this.m_Com_TipBtn = null;
        this.m_GRoll_PetItems = null;
        this.m_Com_PrayItem.ClearGeneralObjects();
        this.m_Com_PrayItem = null;
        this.m_Txt_AttrName = null;
        this.m_Txt_AttrExplain = null;
        this.m_Btn_Pray = null;
        this.m_Txt_ActionName = null;
        this.m_Btn_Max = null;
        this.m_Currency.ClearGeneralObjects();
        this.m_Currency = null;
        this.m_Obj_PrayInfo = null;
        this.m_Btn_InfoBg = null;
        this.m_Txt_InfoTitle = null;
        this.m_Txt_State = null;
        this.m_Txt_Attr = null;
        this.m_Txt_Level = null;
        this.m_Txt_NextLevelAttr = null;
        this.m_Txt_NeedTitle = null;
        this.m_Tran_NeedItem = null;
        this.m_Com_PetAndItem.ClearGeneralObjects();
        this.m_Com_PetAndItem = null;
        this.m_Btn_Sure = null;
        this.m_Btn_Cancel = null;
    }
	

    /// <summary>
    /// The repel group is set to ALL after the base constructor runs.
    /// </summary>
    public PrayPanel() : base(EUILayer.Middle, (EUIRepelType)60, (EUIRepelType)62, 0)
    {
        customRepelGroupId = (int)EUIRepelGroup.ALL;
    }


    /// <summary>
    /// Stores the initial server snapshot and uid before Open runs, so OnShow can render counters
    /// from m_Info at once.
    /// </summary>
    public void Open(Proto_SC_Pray info)
    {
        m_Info = info;
        m_Uid = info.KUid;
        isOpen = true;
        Open();
    }

    /// <summary>
    /// Pools are rebuilt on each show. Order matters here: InitConfig must fill m_BaseConfig before
    /// InitLeftPageBtn reads it, and the race-button click it triggers loads the grid, which reads
    /// m_Info.
    /// </summary>
    protected override void OnShow()
    {
        m_RaceButtons = new Dictionary<int, Com_PetRaceButton>();
        m_PrayItems = new Dictionary<int, Com_PrayItem>();
        m_CostItem = new Dictionary<int, Com_PetAndItem>();
        m_Handle = Manager<PetManager>.Instance.OnEvent.Add(OnEvent);
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Pray.onClick.AddListener(OnClickPray);
        m_Btn_Cancel.onClick.AddListener(() => { m_Obj_PrayInfo.SetActive(false); });
        m_Btn_InfoBg.onClick.AddListener(() => { m_Obj_PrayInfo.SetActive(false); });
        m_Btn_Sure.onClick.AddListener(OnClickPraySure);
        m_Btn_Max.onClick.AddListener(OnClickMax);
        m_GRoll_PetItems.OnCellValid = OnCellValid;
        InitConfig();
        InitLeftPageBtn();
        RefreshPanelData();
        // isOpen stays true until this Init returns, so any uid callback raised during it does not
        // send a fetch.
        m_Com_Mulit.Init(OnUidChange, "", true);
        isOpen = false;
    }


    /// <summary>
    /// Selection state is reset to -1 here so the next OnShow selects the first race and cell
    /// again.
    /// </summary>
    protected override void OnDestroy()
    {
        Manager<PetManager>.Instance.OnEvent.Remove(m_Handle);
        foreach (var raceBtn in m_RaceButtons.Values)
        {
            raceBtn.ClearGeneralObjects();
        }
        m_RaceButtons.Clear();
        m_RaceButtons = null;
        foreach (var prayItem in m_PrayItems.Values)
        {
            prayItem.ClearGeneralObjects();
        }
        m_PrayItems.Clear();
        m_PrayItems = null;
        foreach(var item in m_CostItem.Values)
        {
            item.ClearGeneralObjects();
        }
        m_CostItem.Clear();
        m_CostItem = null;
        isOpen = false;
        m_NowSelectIndex = -1;
        m_SelectRace = -1;
        m_SelectObj = null;
    }

    /// <summary>
    /// After setup, each uid change points currency at the new uid and asks for fresh data; the
    /// reply comes back through OnEvent under the same type string.
    /// </summary>
    void OnUidChange(string uid)
    {
        m_Uid = uid;
        m_Currency.SetUid(uid);
        if (!isOpen)
        {
            Manager<PetManager>.Instance.SendPrayMsg("获取数据", m_Uid, -1);
        }        
    }

    /// <summary>
    /// Builds the race-to-rows map. Example: rows A and B whose PetIds map to ETTRIBE 2, and row C
    /// whose PetId has no common-enemy entry, give {2: [A, B]} while m_MaxPayNum is still 3.
    /// </summary>
    void InitConfig()
    {
        //种族列表
        m_BaseConfig = new Dictionary<int, List<PrayBaseConfig>>();
        var racelist = Manager<ConfigManager>.Instance.GetTbPrayBaseConfig().DataList;
        var comEnemys = Manager<ConfigManager>.Instance.GetTbCommEnemyBaseConfig().DataMap;
        m_MaxPayNum = racelist.Count;
        for (int i = 0; i < racelist.Count; i++)
        {
            var tmp = racelist[i];
            if (comEnemys.TryGetValue(tmp.PetId, out var comRacelist))
            {
                if (!m_BaseConfig.ContainsKey(comRacelist.ETTRIBE))
                {
                    m_BaseConfig.Add(comRacelist.ETTRIBE, new List<PrayBaseConfig>());
                }
                m_BaseConfig[comRacelist.ETTRIBE].Add(tmp);
            }
        }
    }


    /// <summary>
    /// Creates or reuses one button per race under the scroll content. While m_SelectRace is -1,
    /// the first race the loop reaches gets a simulated click; that click sets m_SelectRace, so no
    /// later race is auto-clicked.
    /// </summary>
    void InitLeftPageBtn()
    {
        foreach (var kv in m_BaseConfig)
        {
            int raceId = kv.Key;
            Com_PetRaceButton btn;
            if (m_RaceButtons.ContainsKey(raceId))
            {
                btn = m_RaceButtons[raceId];
            }
            else
            {
                btn = new Com_PetRaceButton();
                var obj = GameObject.Instantiate(m_Com_PetRaceButton.collector.gameObject, m_URollv_LeftBtns.content);
                btn.InitGeneralObjects(obj);
                btn.SetClickCallBack(OnClickPageBtn);
                m_RaceButtons.Add(raceId, btn);
            }
            var raceName = Manager<PetManager>.Instance.GetTribe(raceId);
            btn.SetData(raceName, raceId);
            btn.collector.gameObject.SetActive(true);
            if (m_SelectRace == -1)
            {
                btn.button.onClick.Invoke();
            }

        }
    }

    /// <summary>
    /// Moves the highlight to the new race and resets m_NowSelectIndex, so the first cell that
    /// becomes valid after the grid reloads is auto-selected.
    /// </summary>
    void OnClickPageBtn(int raceId)
    {
        if (m_SelectRace != -1)
        {
            m_RaceButtons[m_SelectRace].SetSelected(false);
        }
        m_SelectRace = raceId;
        m_NowSelectIndex = -1;
        m_RaceButtons[m_SelectRace].SetSelected(true);
        // A race id with no rows leaves m_NowBaseList as the TryGetValue default and the grid is
        // not reloaded.
        if (m_BaseConfig.TryGetValue(raceId, out m_NowBaseList))
        {
            m_GRoll_PetItems.Load(m_NowBaseList.Count, 0);
        }
    }

    /// <summary>
    /// Called by the loop grid for each visible cell. The listener is rebuilt on every call because
    /// a pooled cell can be shown for a different index.
    /// </summary>
    void OnCellValid(int index, GameObject obj)
    {
        var info = m_NowBaseList[index];
        var id = obj.GetHashCode();
        Com_PrayItem com;
        if(m_PrayItems.ContainsKey(id))
        {
            com = m_PrayItems[id];
        }
        else
        {
            com = new Com_PrayItem();
            com.InitGeneralObjects(obj);
            m_PrayItems.Add(id, com);
        }
        // A pet missing from PrayInfoMap has not been prayed yet and is shown at level 0.
        int level = 0;
        if (m_Info.PrayInfoMap.TryGetValue(info.PetId, out var netInfo))
        {
            level = netInfo.Level;
        }
        com.Button.onClick.RemoveAllListeners();
        com.Button.onClick.AddListener(() =>
        {
            // Only one selection marker is shown at a time: the previous cell's marker is hidden
            // before the new one is stored and shown.
            if(m_SelectObj != null)
            {
                m_SelectObj.gameObject.SetActive(false);
            }
            OnClickCallback(index); 
            m_SelectObj = com.m_Obj_Select;
            m_SelectObj.SetActive(true);
        });
        com.SetData(info, level);
        // Auto-select applies only while nothing is selected; the invoked click sets
        // m_NowSelectIndex, so later cells skip it.
        if(m_NowSelectIndex == -1)
        {
            com.Button.onClick.Invoke();
        }
    }
    /// <summary>
    /// Fills the detail area for the given index and chooses between the pray/upgrade button and
    /// the max-level button.
    /// </summary>
    void OnClickCallback(int index)
    {
        m_NowSelectIndex = index;
        var baseInfo = m_NowBaseList[index];
        m_Txt_AttrName.text = baseInfo.AttrName;
        int nowlevel = 0;
        // PrayInfoMap is keyed by PetId, while the level table below is keyed by the base row's
        // Id.
        if(m_Info.PrayInfoMap.TryGetValue(baseInfo.PetId, out var level))
        {
            // Below MaxLevel the action is an upgrade; at MaxLevel only the max button shows, and
            // clicking it just gives a tip.
            if(level.Level < baseInfo.MaxLevel)
            {
                m_Btn_Pray.gameObject.SetActive(true);
                m_Txt_ActionName.text = "升级";
                m_Btn_Max.gameObject.SetActive(false);
            }
            else
            {
                m_Btn_Pray.gameObject.SetActive(false);
                m_Btn_Max.gameObject.SetActive(true);
            }
            nowlevel = level.Level;
        }
        else
        {
            m_Btn_Pray.gameObject.SetActive(true);
            m_Txt_ActionName.text = "祈愿";
            m_Btn_Max.gameObject.SetActive(false);
        }

        // An unprayed entry shows the level-1 explanation, since no level-0 row is requested.
        if(nowlevel == 0)
        {
            nowlevel = 1;
        }

        var config = Manager<ConfigManager>.Instance.GetTbPrayLevelConfig().Get(baseInfo.Id, nowlevel);
        if(config != null)
        {
            m_Txt_AttrExplain.text = config.Explain;
        }
    }

    /// <summary>
    /// Ignores events for other uids. A fetch reply replaces the whole snapshot; an update reply
    /// patches a single PrayInfoMap entry plus the point and pray counts, then the grid, counters
    /// and current detail are redrawn.
    /// </summary>
    void OnEvent(PET_TYPE_EVENT type, object obj)
    {
        if(type == PET_TYPE_EVENT.PET_PRAY)
        {
            var info = obj as Proto_SC_Pray;
            if(info.KUid != m_Uid)
            {
                return;
            }
            if (info.Type == "获取数据")
            {
                m_Info = info;
            }
            else if(info.Type == "更新数据")
            {
                var updateData = info.UpdateData;
                m_Info.PrayInfoMap[updateData.PetId] = updateData;
                m_Info.Point = info.Point;
                m_Info.PrayNum = info.PrayNum;
            }
            m_GRoll_PetItems.Refresh();
            RefreshPanelData();
            OnClickCallback(m_NowSelectIndex);
        }
    }

    /// <summary>
    /// Shows prayed count over the total row count, plus the unused pray points.
    /// </summary>
    void RefreshPanelData()
    {
        m_Txt_PrayNum.text = $"{m_Info.PrayNum}/{m_MaxPayNum}";
        m_Txt_UnUsed.text = m_Info.Point.ToString();
    }

    /// <summary>
    /// Opens the confirm popup for the selected entry. The cost list joins the per-entry level cost
    /// with a shared cost row looked up through GetNum.
    /// </summary>
    void OnClickPray()
    {
        var info = m_NowBaseList[m_NowSelectIndex];
        m_Txt_InfoTitle.text = info.AttrName;
        if (m_Info.PrayInfoMap.TryGetValue(info.PetId, out var netInfo))
        {
            m_Txt_State.text = "当前状态：已祈愿";
            var levelConfig = Manager<ConfigManager>.Instance.GetTbPrayLevelConfig().Get(info.Id, netInfo.Level);
            if (levelConfig != null)
            {
                m_Txt_Attr.text = $"祈愿属性：{levelConfig.SimpleExplain}";
            }
            m_Txt_Level.text = $"当前等级： <color=#FFD73E>Lv.{netInfo.Level}</color>";
            m_Txt_NeedTitle.text = "升级所需";
            // The upgrade preview and cost use level + 1. The shared cost row is keyed by that
            // next level and by how many entries already sit above the current level.
            var nextConfig = Manager<ConfigManager>.Instance.GetTbPrayLevelConfig().Get(info.Id, netInfo.Level + 1);
            m_Txt_NextLevelAttr.text = $"升级属性：{nextConfig.LevelExplain}";
            // The list is copied so that adding the shared cost does not change the config's own
            // list.
            var costlist = new List<Award_s>(nextConfig.Cost);
            int num = GetNum(netInfo.Level);
            var cost = Manager<ConfigManager>.Instance.GetTbPrayLevelupCostConfig().Get(netInfo.Level + 1, num);
            if(cost != null)
            {
                costlist.AddRange(cost.Cost);
                RefreshCost(costlist);
            }

            m_Btn_Sure.Title.text = "升级";
            m_Obj_PrayInfo.SetActive(true);
        }
        else
        {
            m_Txt_State.text = "当前状态：未祈愿";
            var levelConfig = Manager<ConfigManager>.Instance.GetTbPrayLevelConfig().Get(info.Id, 1);
            List<Award_s> costList = new List<Award_s>();
            if(levelConfig != null)
            {
                costList.AddRange(levelConfig.Cost);
                m_Txt_Attr.text = $"祈愿属性：{levelConfig.LevelExplain}";
            }

            m_Txt_Level.text = $"当前等级：<color=#FFD73E>Lv.0</color>";
            m_Txt_NeedTitle.text = "祈愿所需";
            m_Txt_NextLevelAttr.text = "";
            // GetNum(0) counts every entry with level above 0, that is, how many entries are
            // already prayed, which picks the pray-cost row and its point price.
            int num = GetNum(0);
            var cost = Manager<ConfigManager>.Instance.GetTbPrayCostConfig().GetOrDefault(num);
            if(cost != null)
            {
                costList.AddRange(cost.PrayCost);
                RefreshCost(costList);
                m_Txt_State.text = m_Txt_State.text + $"(需祈愿点{cost.PrayCostPoint})";
            }
            m_Btn_Sure.Title.text = "祈愿";
            m_Obj_PrayInfo.SetActive(true);
        }
    }

    /// <summary>
    /// Hides every pooled cost row, then shows and fills exactly costList.Count of them, cloning
    /// the template under m_Tran_NeedItem when the pool is too short. Example: a 3-item list after
    /// a 5-item one reuses rows 0–2 and leaves rows 3–4 hidden.
    /// </summary>
    void RefreshCost(List<Award_s> costList)
    {
        foreach( var item in m_CostItem.Values)
        {
            item.collector.gameObject.SetActive(false);
        }
        for (int i = 0; i < costList.Count; i++)
        {
            int tmpI = i;
            var info = costList[i];
            Com_PetAndItem com;
            if(m_CostItem.ContainsKey(i))
            {
                com  = m_CostItem[tmpI];
            }
            else
            {
                com = new Com_PetAndItem();
                var obj = GameObject.Instantiate(m_Com_PetAndItem.collector.gameObject, m_Tran_NeedItem);
                com.InitGeneralObjects(obj);
                m_CostItem.Add(tmpI, com);
            }
            com.SetData(info);
            com.collector.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Sends the same request for both first pray and upgrade, keyed by the base row Id, and closes
    /// the popup; the screen is redrawn only when OnEvent receives the reply.
    /// </summary>
    void OnClickPraySure()
    {
        var info = m_NowBaseList[m_NowSelectIndex];
        Manager<PetManager>.Instance.SendPrayMsg("祈愿升级", m_Uid, info.Id);
        m_Obj_PrayInfo.SetActive(false);
    }

    void OnClickMax()
    {
        Manager<NotifyManager>.Instance.Tip("已达到最大等级", false);
    }

    /// <summary>
    /// Counts entries whose level is strictly above the given level. Example: levels {1, 3, 2} give
    /// GetNum(1) = 2 and GetNum(0) = 3.
    /// </summary>
    int GetNum(int level)
    {
        int num = 0;
        foreach(var kv in m_Info.PrayInfoMap.Values)
        {
            if(kv.Level > level)
            {
                num++;
            }
        }
        return num;
    }
}
