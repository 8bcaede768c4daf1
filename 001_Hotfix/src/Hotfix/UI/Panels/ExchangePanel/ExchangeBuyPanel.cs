/*
 * Drives the exchange buy screen, moving from category browsing to paged listings and purchase
 * requests. The flow runs top category, then optional pet tribe, then sub-type counts, then a
 * 12-slot listing page, then a trade popup whose confirm action sends the buy request. Each
 * browse, sort, page or search action sends a TradeManager request, and RefreshPanel takes the
 * reply into m_Info and redraws. The selection fields, m_SearchingData and m_Sort decide which
 * request kind and arguments are rebuilt for sorting, paging and ReSendNowPage. Open must set
 * m_Info before the panel shows, because OnShow renders sub-types from it straight away.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections.Generic;
using cfg;
using cfg.Pet;
using System;
/// <summary>
/// Panel hosted inside a parent UIBase; it binds its widgets by index through InitGeneralObjects
/// and renders server trade-bank replies.
/// </summary>
public class ExchangeBuyPanel : UIChild, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/exchangepanel/exchangebuypanel.prefab";
    #region UI引用
    public ReferenceCollector collector;
    public ScrollRect m_URollv_MainTypeList;//类型
    public Com_PageSecondBtn m_Com_PageSecondBtn;
    public Com_PageToggle m_Com_PageToggle;
    public TMP_CustomDropdown m_Drd_SortType;//类型排序
    public InputField m_UITxt_Search;//输入关键词
    public CustomButton m_Btn_Search;//搜索
    public GameObject m_Obj_TypeList;
    public Com_ExchangeItem m_Com_ExchangeItem;
    public LoopGridScroll m_GRoll_TypeList;//类型列表
    public Toggle m_UTog_ShowNotEmpty;//不显示为空选项
    public CustomButton m_Btn_Record;//交易记录
    public GameObject m_Obj_HaveGoods;
    public Com_ExchangeItem m_Com_ExchangeItem0;
    public Com_ExchangeItem m_Com_ExchangeItem1;
    public Com_ExchangeItem m_Com_ExchangeItem2;
    public Com_ExchangeItem m_Com_ExchangeItem3;
    public Com_ExchangeItem m_Com_ExchangeItem4;
    public Com_ExchangeItem m_Com_ExchangeItem5;
    public Com_ExchangeItem m_Com_ExchangeItem6;
    public Com_ExchangeItem m_Com_ExchangeItem7;
    public Com_ExchangeItem m_Com_ExchangeItem8;
    public Com_ExchangeItem m_Com_ExchangeItem9;
    public Com_ExchangeItem m_Com_ExchangeItem10;
    public Com_ExchangeItem m_Com_ExchangeItem11;
    public TextMeshProUGUI m_Txt_ShowPage;//第几页
    public Button m_Btn_TurnPageCut;//上一页
    public Button m_Btn_TurnPageAdd;//下一页
    public Com_Empty m_Com_Empty;
    public GameObject m_Obj_Search;
    public Button m_Btn_SearchBg;//搜索名称
    public CustomButton m_Btn_SearchClose;
    public InputField m_UITxt_PanelSearch;//搜索名称
    public CustomButton m_Btn_SearchSearch;
    public LoopGridScroll m_GRoll_SearchList;//搜索列表
    public Com_PageToggle m_Com_SearchTog;
    public Com_Empty m_Com_SearchEmpty;
    #endregion 
    
    /// <summary>
    /// Top-category toggles keyed by the config Id, so one clone per category is made and reused
    /// across shows.
    /// </summary>
    private Dictionary<int, Com_PageToggle> m_MainTypeBtnList;
    /// <summary>
    /// Pet tribe buttons keyed by their zero-based position in the pet book data; requests send
    /// this index plus one.
    /// </summary>
    private Dictionary<int, Com_PageSecondBtn> m_PetTypeBtnList;
    /// <summary>
    /// Wrappers for recycled sub-type grid cells, keyed by GameObject instance id so a reused cell
    /// keeps one wrapper.
    /// </summary>
    private Dictionary<int, Com_ExchangeItem> m_SubTypeBtnList;
    private Dictionary<int, Com_PageToggle> m_SearchBtnList;
    private List<cfg.Trade.TradeTypeConfig> m_MainTypeConfig;
    private List<cfg.Trade.TradeSubTypeConfig> m_SubTypeConfig;
    /// <summary>
    /// The 12 fixed listing slots, filled in order by RefreshCommodity; one page never shows more
    /// than 12 entries.
    /// </summary>
    private Com_ExchangeItem[] m_CommodityList;
    /// <summary>
    /// Main type Id used for the pet category in sub-type config lookup, RefreshPanel filtering and
    /// pet search navigation.
    /// </summary>
    private readonly int m_PetMainType = 2;
    /// <summary>
    /// Each -1 below means nothing is selected; m_SelectPetType != -1 is what routes requests to
    /// the pet variants.
    /// </summary>
    private int m_SelectMainType = -1;
    private int m_SelectPetType = -1;
    private int m_SelectSubType = -1;
    private int m_SelectCommodity = -1;
    /// <summary>
    /// Results of the last name search, kept so reopening the overlay shows them again.
    /// </summary>
    private List<SearchData> m_SearchDataList;
    private bool showPetType;
    /// <summary>
    /// Latest server reply; it is either a stats reply (Type and Nums) or a listing page (List,
    /// Page, SumPage).
    /// </summary>
    private Proto_SC_TradeBank m_Info;
    /// <summary>
    /// A default value means no search is active; any other value makes sort and paging resend the
    /// search request instead of the detail request.
    /// </summary>
    private SearchData m_SearchingData;
    /// <summary>
    /// Dropdown index: 0 is the low-to-high option and 1 the high-to-low option, in the order
    /// OnShow adds them.
    /// </summary>
    private int m_Sort;
    private string m_Uid;
    #region UI代码
    public string GetResPath()
    {
        return RESPATH;
    }
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null)
            InitGeneralObjects(referenceCollector);
    }
    /// <summary>
    /// Binds the prefab references by fixed position in ReferenceMap (entries 0 to 35), so the
    /// order must match the prefab. Composite widgets get a fresh wrapper initialised from their
    /// ExportUI entry.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;				
        m_URollv_MainTypeList = objs[0] as ScrollRect;
        m_Com_PageSecondBtn = new Com_PageSecondBtn();
        m_Com_PageSecondBtn.InitGeneralObjects(objs[1] as ExportUI);
        m_Com_PageToggle = new Com_PageToggle();
        m_Com_PageToggle.InitGeneralObjects(objs[2] as ExportUI);
        m_Drd_SortType = objs[3] as TMP_CustomDropdown;
        m_UITxt_Search = objs[4] as InputField;
        m_Btn_Search = objs[5] as CustomButton;
        m_Obj_TypeList = objs[6] as GameObject;
        m_Com_ExchangeItem = new Com_ExchangeItem();
        m_Com_ExchangeItem.InitGeneralObjects(objs[7] as ExportUI);
        m_GRoll_TypeList = objs[8] as LoopGridScroll;
        m_UTog_ShowNotEmpty = objs[9] as Toggle;
        m_Btn_Record = objs[10] as CustomButton;
        m_Obj_HaveGoods = objs[11] as GameObject;
        m_Com_ExchangeItem0 = new Com_ExchangeItem();
        m_Com_ExchangeItem0.InitGeneralObjects(objs[12] as ExportUI);
        m_Com_ExchangeItem1 = new Com_ExchangeItem();
        m_Com_ExchangeItem1.InitGeneralObjects(objs[13] as ExportUI);
        m_Com_ExchangeItem2 = new Com_ExchangeItem();
        m_Com_ExchangeItem2.InitGeneralObjects(objs[14] as ExportUI);
        m_Com_ExchangeItem3 = new Com_ExchangeItem();
        m_Com_ExchangeItem3.InitGeneralObjects(objs[15] as ExportUI);
        m_Com_ExchangeItem4 = new Com_ExchangeItem();
        m_Com_ExchangeItem4.InitGeneralObjects(objs[16] as ExportUI);
        m_Com_ExchangeItem5 = new Com_ExchangeItem();
        m_Com_ExchangeItem5.InitGeneralObjects(objs[17] as ExportUI);
        m_Com_ExchangeItem6 = new Com_ExchangeItem();
        m_Com_ExchangeItem6.InitGeneralObjects(objs[18] as ExportUI);
        m_Com_ExchangeItem7 = new Com_ExchangeItem();
        m_Com_ExchangeItem7.InitGeneralObjects(objs[19] as ExportUI);
        m_Com_ExchangeItem8 = new Com_ExchangeItem();
        m_Com_ExchangeItem8.InitGeneralObjects(objs[20] as ExportUI);
        m_Com_ExchangeItem9 = new Com_ExchangeItem();
        m_Com_ExchangeItem9.InitGeneralObjects(objs[21] as ExportUI);
        m_Com_ExchangeItem10 = new Com_ExchangeItem();
        m_Com_ExchangeItem10.InitGeneralObjects(objs[22] as ExportUI);
        m_Com_ExchangeItem11 = new Com_ExchangeItem();
        m_Com_ExchangeItem11.InitGeneralObjects(objs[23] as ExportUI);
        m_Txt_ShowPage = objs[24] as TextMeshProUGUI;
        m_Btn_TurnPageCut = objs[25] as Button;
        m_Btn_TurnPageAdd = objs[26] as Button;
        m_Com_Empty = new Com_Empty();
        m_Com_Empty.InitGeneralObjects(objs[27] as ExportUI);
        m_Obj_Search = objs[28] as GameObject;
        m_Btn_SearchBg = objs[29] as Button;
        m_Btn_SearchClose = objs[30] as CustomButton;
        m_UITxt_PanelSearch = objs[31] as InputField;
        m_Btn_SearchSearch = objs[32] as CustomButton;
        m_GRoll_SearchList = objs[33] as LoopGridScroll;
        m_Com_SearchTog = new Com_PageToggle();
        m_Com_SearchTog.InitGeneralObjects(objs[34] as ExportUI);
        m_Com_SearchEmpty = new Com_Empty();
        m_Com_SearchEmpty.InitGeneralObjects(objs[35] as ExportUI);
    }
    /// <summary>
    /// Calls ClearGeneralObjects on each composite wrapper before dropping it, so it relies on
    /// InitGeneralObjects having created them.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_URollv_MainTypeList = null;
        m_Com_PageSecondBtn.ClearGeneralObjects();
        m_Com_PageSecondBtn = null;
        m_Com_PageToggle.ClearGeneralObjects();
        m_Com_PageToggle = null;
        m_Drd_SortType = null;
        m_UITxt_Search = null;
        m_Btn_Search = null;
        m_Obj_TypeList = null;
        m_Com_ExchangeItem.ClearGeneralObjects();
        m_Com_ExchangeItem = null;
        m_GRoll_TypeList = null;
        m_UTog_ShowNotEmpty = null;
        m_Btn_Record = null;
        m_Obj_HaveGoods = null;
        m_Com_ExchangeItem0.ClearGeneralObjects();
        m_Com_ExchangeItem0 = null;
        m_Com_ExchangeItem1.ClearGeneralObjects();
        m_Com_ExchangeItem1 = null;
        m_Com_ExchangeItem2.ClearGeneralObjects();
        m_Com_ExchangeItem2 = null;
        m_Com_ExchangeItem3.ClearGeneralObjects();
        m_Com_ExchangeItem3 = null;
        m_Com_ExchangeItem4.ClearGeneralObjects();
        m_Com_ExchangeItem4 = null;
        m_Com_ExchangeItem5.ClearGeneralObjects();
        m_Com_ExchangeItem5 = null;
        m_Com_ExchangeItem6.ClearGeneralObjects();
        m_Com_ExchangeItem6 = null;
        m_Com_ExchangeItem7.ClearGeneralObjects();
        m_Com_ExchangeItem7 = null;
        m_Com_ExchangeItem8.ClearGeneralObjects();
        m_Com_ExchangeItem8 = null;
        m_Com_ExchangeItem9.ClearGeneralObjects();
        m_Com_ExchangeItem9 = null;
        m_Com_ExchangeItem10.ClearGeneralObjects();
        m_Com_ExchangeItem10 = null;
        m_Com_ExchangeItem11.ClearGeneralObjects();
        m_Com_ExchangeItem11 = null;
        m_Txt_ShowPage = null;
        m_Btn_TurnPageCut = null;
        m_Btn_TurnPageAdd = null;
        m_Com_Empty.ClearGeneralObjects();
        m_Com_Empty = null;
        m_Obj_Search = null;
        m_Btn_SearchBg = null;
        m_Btn_SearchClose = null;
        m_UITxt_PanelSearch = null;
        m_Btn_SearchSearch = null;
        m_GRoll_SearchList = null;
        m_Com_SearchTog.ClearGeneralObjects();
        m_Com_SearchTog = null;
        m_Com_SearchEmpty.ClearGeneralObjects();
        m_Com_SearchEmpty = null;
    }
    #endregion


    #region 外部接口
    public string Uid { set { m_Uid = value; } }
    /// <summary>
    /// Stores the reply and uid before base.Open because OnShow renders sub-types from m_Info right
    /// away.
    /// </summary>
    public void Open(UIBase ui, Transform trans, Proto_SC_TradeBank info)
    {
        m_Info = info;
        m_Uid = info.KUid;
        base.Open(ui, trans);
    }
    #endregion

    #region 内部接口
    /// <summary>
    /// Rebuilds every cache and list on each show. It wires all callbacks, selects the top category
    /// with Id 1 and renders the sub-types from the m_Info set in Open.
    /// </summary>
    protected override void OnShow()
    {
        m_MainTypeBtnList = new Dictionary<int, Com_PageToggle>();
        m_PetTypeBtnList = new Dictionary<int, Com_PageSecondBtn>();
        m_SubTypeBtnList = new Dictionary<int, Com_ExchangeItem>();
        m_SearchBtnList = new Dictionary<int, Com_PageToggle>();
        m_SearchDataList = new List<SearchData>();
        m_SubTypeNum = new List<KeyValuePair<int, int>>();
        // Slot order here fixes which listing index each widget shows and reports back in
        // OnCommodityCallback.
        m_CommodityList = new Com_ExchangeItem[12] { m_Com_ExchangeItem0, m_Com_ExchangeItem1, m_Com_ExchangeItem2, m_Com_ExchangeItem3,
         m_Com_ExchangeItem4, m_Com_ExchangeItem5, m_Com_ExchangeItem6, m_Com_ExchangeItem7, m_Com_ExchangeItem8, m_Com_ExchangeItem9, m_Com_ExchangeItem10, m_Com_ExchangeItem11 };
        m_MainTypeConfig = Manager<ConfigManager>.Instance.GetTbTradeTypeConfig().DataList;
        List<TMP_Dropdown.OptionData> optionDatas = new List<TMP_Dropdown.OptionData>();
        optionDatas.Add(new TMP_Dropdown.OptionData("按价格从低到高"));
        optionDatas.Add(new TMP_Dropdown.OptionData("按价格从高到低"));
        m_Drd_SortType.options = optionDatas; 
        m_Drd_SortType.Rotation_Z = 0;
        m_Drd_SortType.onValueChanged.AddListener(OnSortTypeChange);
        // The loop grids call these with a cell index and a recycled GameObject whenever a cell
        // needs content.
        m_GRoll_TypeList.OnCellValid = OnSubTypeChange;
        m_GRoll_SearchList.OnCellValid = RefreshSearchList;
        m_Btn_TurnPageCut.onClick.AddListener(OnClickPrePage);
        m_Btn_TurnPageAdd.onClick.AddListener(OnClickNextPage);
        m_Btn_Search.onClick.AddListener(OnClickSearch);
        m_Btn_Record.onClick.AddListener(OnClickRecord);
        m_Btn_SearchBg.onClick.AddListener(()=> { m_Obj_Search.SetActive(false); });
        m_Btn_SearchClose.onClick.AddListener(()=> { m_Obj_Search.SetActive(false); });
        m_UTog_ShowNotEmpty.onValueChanged.AddListener((bool ison) => { OnClickShowHaveGood(ison); });
        InitMainTypeList();
        RefreshSubType();
        NeedUpdate = true;
    }
    #region 刷新上方类型
    /// <summary>
    /// Clones the template toggle into the scroll content for each category config, or reuses the
    /// clone already keyed by Id. Only the category named "宠物" gets the expand arrow, which starts
    /// unrotated.
    /// </summary>
    private void InitMainTypeList()
    {
        for (int i = 0; i < m_MainTypeConfig.Count; i++)
        {
            cfg.Trade.TradeTypeConfig config = m_MainTypeConfig[i];
            Com_PageToggle mainType;
            if (m_MainTypeBtnList.ContainsKey(config.Id))
            {
                mainType = m_MainTypeBtnList[config.Id];
            }
            else
            {
                GameObject go = GameObject.Instantiate(m_Com_PageToggle.collector.gameObject, m_URollv_MainTypeList.content);
                mainType = new Com_PageToggle();
                mainType.InitGeneralObjects(go);
                m_MainTypeBtnList.Add(config.Id, mainType);
            }
            mainType.collector.gameObject.SetActive(true);
            mainType.SetName(config.Name);
            mainType.ItemIndex = config.Id;
            if (config.Name == "宠物")
            {
                mainType.m_Img_Shrink.gameObject.SetActive(true);
                mainType.RotateShrink(false);
            }
            else
            {
                mainType.m_Img_Shrink.gameObject.SetActive(false);
            }
            mainType.SetClickCallBack(OnClickMainType);
        }
        // Selects Id 1 directly without SwitchMainTypeBtn, so a config with Id 1 must exist or the
        // indexer throws. No pet list is expanded at this point.
        m_MainTypeBtnList[1].IsClick = true;
        m_SelectMainType = 1;
    }
    /// <summary>
    /// Re-selecting the current sort does nothing. Otherwise it shows a tip and, only when a
    /// listing page is visible, re-requests from page 1, or page 0 for searches. An example:
    /// switching from 0 to 1 while browsing item sub-type 5 sends an item detail request for
    /// sub-type 5, page 1, sort 1.
    /// </summary>
    private void OnSortTypeChange(int index)
    {
        if (m_Sort == index)
        {
            return;
        }
        m_Sort = index;
        string tipMsg = "";
        if(m_Sort == 0)
        {            
            tipMsg = "已切换为按价格从低到高排序";
        }
        else
        {
            tipMsg = "已切换为按价格从高到低排序";
        }
        Manager<NotifyManager>.Instance.Tip(tipMsg);
        if (!m_Obj_HaveGoods.activeSelf)
        {
            return;
        }
        // Struct Equals compares every field, so this holds only when no search result has been
        // chosen or the search was cleared.
        if (m_SearchingData.Equals(default(SearchData)))
        {
            if (m_SelectPetType != -1)
            {
                // The pet tribe index is zero-based locally and sent one higher, so tribe button 0
                // is requested as 1.
                Manager<TradeManager>.Instance.SendExchangePetMsg("宠物详情", m_SelectPetType + 1, m_SelectSubType, m_Uid, 1, m_Sort);
            }
            else
            {
                Manager<TradeManager>.Instance.SendExchangeItemMsg("道具详情", m_SelectMainType, m_SelectSubType, m_Uid, 1, m_Sort);
            }
        }
        else
        {
            if(m_SearchingData.type == 1)
            {
                Manager<TradeManager>.Instance.SendExchangeSearch("道具搜索", m_Uid, 0, m_SearchingData.id, -1, m_Sort);
            }
            else if(m_SearchingData.type == 2)
            {
                Manager<TradeManager>.Instance.SendExchangeSearch("宠物搜索", m_Uid, 0, -1, m_SearchingData.id, m_Sort);
            }
        }
    }

    /// <summary>
    /// Moves the highlight between top categories and collapses the pet tribe list when leaving the
    /// pet category. It matches the pet category by the label text "宠物". doPetAction is false when
    /// a search is driving navigation, so the first tribe is not auto-clicked.
    /// </summary>
    private void SwitchMainTypeBtn(int index, bool doPetAction = true)
    {
        if (m_SelectMainType == index)
        {
            return;
        }
        if (m_SelectMainType != -1)
        {
            m_MainTypeBtnList[m_SelectMainType].IsClick = false;
            if (showPetType)
            {
                // HidePetTypeList indexes with m_SelectPetType, so it runs before the selection is
                // reset to -1.
                HidePetTypeList();
                showPetType = false;
                m_SelectPetType = -1;
            }
        }
        m_SelectMainType = index;
        var mainType = m_MainTypeBtnList[index];
        mainType.IsClick = true;
        if (mainType.m_Txt_Name.text == "宠物")
        {
            // The sibling index lets ShowPetTypeList insert the tribe buttons directly under the
            // pet toggle.
            int petBtnIndex = mainType.collector.transform.GetSiblingIndex();
            ShowPetTypeList(petBtnIndex, doPetAction);
            showPetType = true;
        }
        else
        {
            showPetType = false;
        }
    }
    /// <summary>
    /// For non-pet categories this drops any active search, loads that category's sub-type table
    /// and asks for counts on sub-type 0, page 0, sort 0. For the pet category, the auto-click
    /// inside ShowPetTypeList sends the request instead.
    /// </summary>
    private void OnClickMainType(int index)
    {
        SwitchMainTypeBtn(index);
        if (m_MainTypeBtnList[index].m_Txt_Name.text != "宠物")
        {
            m_SearchingData = default(SearchData);
            m_SubTypeConfig = Manager<TradeManager>.Instance.m_TradeTypeData[index];
            Manager<TradeManager>.Instance.SendExchangeItemMsg("道具统计", m_SelectMainType, 0, m_Uid, 0, 0);
        }
    }

    /// <summary>
    /// Creates one tribe button per pet book entry on first use and re-activates them later. Each
    /// button is placed after the pet toggle; for example, with the toggle at sibling 1, tribes 0,
    /// 1 and 2 go to siblings 2, 3 and 4.
    /// </summary>
    private void ShowPetTypeList(int petBtnIndex, bool clickBtn)
    {
        var enemyDict = Manager<PetManager>.Instance.petBookData;
        for (int i = 0; i < enemyDict.Count; i++)
        {
            // Copying the loop variable gives each listener its own index instead of a shared one.
            int index = i;
            if (!m_PetTypeBtnList.ContainsKey(index))
            {
                var go = GameObject.Instantiate(m_Com_PageSecondBtn.collector.gameObject, m_URollv_MainTypeList.content);
                var btn = new Com_PageSecondBtn();
                btn.InitGeneralObjects(go);
                btn.m_button.onClick.AddListener(() => { OnClickPetTypeBtn(index, false); });
                string type = Manager<PetManager>.Instance.GetTribe(index);
                btn.SetName(type);
                btn.collector.transform.SetSiblingIndex(petBtnIndex + index + 1);
                m_PetTypeBtnList.Add(index, btn);
            }
            m_PetTypeBtnList[i].collector.gameObject.SetActive(true);
        }
        if (clickBtn)
        {
            // Invoking the first button runs OnClickPetTypeBtn(0, false), which sends the pet
            // stats request for tribe 1.
            m_PetTypeBtnList[0].m_button.onClick.Invoke();
        }
    }
    private void HidePetTypeList()
    {
        m_PetTypeBtnList[m_SelectPetType].SetItemSelected(false);
        foreach (var btn in m_PetTypeBtnList.Values)
        {
            btn.collector.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Keeps a single highlighted tribe. When dontSendMsg is true, the search flow only moves the
    /// highlight and does not replace the search results with a stats request.
    /// </summary>
    private void OnClickPetTypeBtn(int btnIndex, bool dontSendMsg = false)
    {
        if (m_SelectPetType != -1 && m_SelectPetType < m_PetTypeBtnList.Count)
        {
            m_PetTypeBtnList[m_SelectPetType].SetItemSelected(false);
        }
        m_SelectPetType = btnIndex;
        m_PetTypeBtnList[m_SelectPetType].SetItemSelected(true);
        if (!dontSendMsg)
        {
            m_SearchingData = default(SearchData);
            Manager<TradeManager>.Instance.SendExchangePetMsg("宠物统计", btnIndex + 1, 0, m_Uid, 0, 0);
        }
    }

    #endregion
    #region 刷新品类
    private void OnClickShowHaveGood(bool ison)
    {
        RefreshSubType();
    }

    /// <summary>
    /// Switches to the sub-type grid and hides any listing page. It picks the sub-type table by
    /// reply kind: item stats use the reply's ItemMainType and anything else uses the pet main
    /// type. It then rebuilds m_SubTypeNum from the reply counts.
    /// </summary>
    private void RefreshSubType()
    {
        m_Obj_TypeList.SetActive(true);
        if (m_Obj_HaveGoods.activeSelf)
        {
            HideAllCommodity();
            m_Obj_HaveGoods.SetActive(false);
        }
        m_Com_Empty.collector.gameObject.SetActive(false);
        m_SubTypeConfig = null;
        if (m_Info.Type == "道具统计")
        {
            m_SubTypeConfig = Manager<TradeManager>.Instance.m_TradeTypeData[m_Info.ItemMainType];
        }
        else
        {
            m_SubTypeConfig = Manager<TradeManager>.Instance.m_TradeTypeData[m_PetMainType];
        }
        m_SubTypeNum.Clear();
        // With the toggle on, key 0 is kept whatever its count, plus every sub-type with a
        // positive count. For example, Nums {0:5, 1:5, 3:0} becomes [0:5, 1:5]; with the toggle
        // off, all three stay.
        if (m_UTog_ShowNotEmpty.isOn)
        {
            foreach (var pair in m_Info.Nums)
            {
                if (pair.Key == 0 || pair.Value > 0)
                {
                    m_SubTypeNum.Add(pair);
                }
            }
        }
        else
        {
            m_SubTypeNum.AddRange(m_Info.Nums);
        }
        // Ascending by key, so key 0 lands at index 0, which OnSubTypeChange draws as the "全部"
        // total cell.
        m_SubTypeNum.Sort((x, y) =>
        {
            if (x.Key > y.Key) return 1;
            else return -1;
        });
        m_GRoll_TypeList.Load(m_SubTypeNum.Count);
        m_GRoll_TypeList.Refresh();
    }
    /// <summary>
    /// Filtered and sorted (sub-type key, listing count) pairs shown by the sub-type grid; the grid
    /// index maps straight into this list.
    /// </summary>
    private List<KeyValuePair<int, int>> m_SubTypeNum;
    /// <summary>
    /// Fills one recycled grid cell. Index 0 is the all-types total; other entries are drawn from
    /// the sub-type config for item replies or from the enemy base config for pet replies.
    /// </summary>
    private void OnSubTypeChange(int index, GameObject obj)
    {
        int instanceId = obj.GetInstanceID();
        Com_ExchangeItem item;
        if (!m_SubTypeBtnList.ContainsKey(instanceId))
        {
            item = new Com_ExchangeItem();
            item.InitGeneralObjects(obj);
            m_SubTypeBtnList.Add(instanceId, item);
        }
        else
        {
            item = m_SubTypeBtnList[instanceId];
        }
        if (index == 0)
        {
            item.ShowType("全部", m_SubTypeNum[0].Value);
        }
        else
        {
            int subId = m_SubTypeNum[index].Key;
            if (m_Info.Type == "道具统计")
            {
                var subTypeConfig = m_SubTypeConfig.Find(x => { return x.SubId == subId; });
                int num = m_SubTypeNum[index].Value;
                item.ShowType(subTypeConfig.SubName, num, subTypeConfig);
            }
            else if (m_Info.Type == "宠物统计")
            {
                // GetOrDefault can return no entry for an unknown id, and the code below reads its
                // fields directly.
                var petData = Manager<ConfigManager>.Instance.GetTbCommEnemyBaseConfig().GetOrDefault(subId);
                int num = m_SubTypeNum[index].Value;
                var pet = new Proto_PetInfo();
                pet.AnimationDataID = petData.ETIMGNUMBER;
                // The head id is clamped into 1..7; for example, ETGET 0 becomes 1 and ETGET 9
                // becomes 7.
                int headId = petData.ETGET;
                if (headId < 1)
                {
                    headId = 1;
                }
                else if (headId > 7)
                {
                    headId = 7;
                }
                pet.Headid = headId;
                item.ShowPetType(petData.ETNAME, num, pet);
            }
        }        
        // Rebinds on every fill because the recycled cell may now stand for a different index.
        item.SetCallBack(index, OnClickSubType);
    }

    /// <summary>
    /// Stores the sub-type key rather than the grid index, because requests use the key. A
    /// zero-count entry redraws from the current m_Info without a request; otherwise page 1 of the
    /// listing is requested with the current sort.
    /// </summary>
    private void OnClickSubType(int index, Proto_ItemData item, Proto_PetInfo pet)
    {
        m_SelectSubType = m_SubTypeNum[index].Key;
        if (m_SubTypeNum[index].Value < 1)
        {
            RefreshCommodity();
            return;
        }
        if (m_SelectPetType != -1)
        {
            Manager<TradeManager>.Instance.SendExchangePetMsg("宠物详情", m_SelectPetType + 1, m_SelectSubType, m_Uid, 1, m_Sort);
        }
        else
        {
            Manager<TradeManager>.Instance.SendExchangeItemMsg("道具详情", m_SelectMainType, m_SelectSubType, m_Uid, 1, m_Sort);
        }
    }
    #endregion
    #region 商品
    /// <summary>
    /// Hides the sub-type grid. It shows the empty message when the reply has no listings;
    /// otherwise it writes "Page/SumPage" (for example "2/5") and fills slots in order, hiding
    /// those past the reply's count.
    /// </summary>
    private void RefreshCommodity()
    {
        m_Obj_TypeList.SetActive(false);
        if (m_Info.List.Count <= 0)
        {
            //没有数据
            m_Obj_HaveGoods.SetActive(false);
            HideAllCommodity();
            m_Com_Empty.collector.gameObject.SetActive(true);
            m_Com_Empty.m_Txt_Msg.text = "没有当前商品";
            return;
        }
        m_Obj_HaveGoods.SetActive(true);
        m_Com_Empty.collector.gameObject.SetActive(false);
        m_Txt_ShowPage.text = string.Format("{0}/{1}", m_Info.Page, m_Info.SumPage);
        var items = m_Info.List;
        for (int i = 0; i < m_CommodityList.Length; i++)
        {
            var item = m_CommodityList[i];
            if (i < items.Count)
            {
                item.ShowCommodity(items[i],m_Uid);
                item.SetCallBack(i, OnCommodityCallback);
            }
            else
            {
                item.Hide();
            }
        }
    }

    /// <summary>
    /// Keeps one highlighted slot and opens the item or pet trade popup for that listing. The
    /// popup's confirm is wired to BuyCommodity, which reads the stored m_SelectCommodity.
    /// </summary>
    private void OnCommodityCallback(int index, Proto_ItemData item, Proto_PetInfo pet)
    {
        if(m_SelectCommodity != -1 && m_SelectCommodity < m_CommodityList.Length)
        {
            m_CommodityList[m_SelectCommodity].IsClick = false;
        }
        m_SelectCommodity = index;
        m_CommodityList[m_SelectCommodity].IsClick = true;
        var product = m_Info.List[index];
        TradeData trade = new TradeData();
        trade.m_Price = product.Price;
        trade.m_Currency = product.Tcost;
        // Pets have no item data, so their quantity cap is 1; items may be bought up to their Pile
        // value.
        trade.m_MaxNum = item == null ? 1 : item.Pile;
        trade.m_Action = BuyCommodity;
        trade.m_Uid = m_Uid;
        if(item != null)
        {           
            Manager<ItemManager>.Instance.ShowTradePanel(item, trade, true);
        }
        else
        {
            if(pet != null)
            {
                Manager<PetManager>.Instance.ShowPetTrade(pet, trade, true);
            }
        }
    }

    /// <summary>
    /// Blocks buying the player's own listing (seller key equal to m_Uid) and listings whose Dtime
    /// is already past server time. It then sends the listing's order id, chosen count and unit
    /// price.
    /// </summary>
    private void BuyCommodity(int num, int totlePrice, int currType)
    {
        var product = m_Info.List[m_SelectCommodity];
        if (product.Cdkey == m_Uid)
        {
            Manager<NotifyManager>.Instance.Tip("不能购买自己的商品哟！");
            return;
        }
        if (TimeManager.GetServerTime() > product.Dtime)
        {
            Manager<NotifyManager>.Instance.Tip("商品已过期，无法购买");
            return;
        }
        Manager<TradeManager>.Instance.SendExchangeBuyMsg("购买商品", m_Uid, product.Order, num, product.Price);
    }    

    /// <summary>
    /// Hides all 12 listing slots.
    /// </summary>
    private void HideAllCommodity()
    {
        for (int i = 0; i < m_CommodityList.Length; i++)
        {
            m_CommodityList[i].Hide();
        }
    }
    /// <summary>
    /// Ignored on page 1 or below. Otherwise it resends the active detail or search request for the
    /// previous page; for example, page 3 requests 2.
    /// </summary>
    private void OnClickPrePage()
    {
        if (m_Info.Page <= 1)
        {
            return;
        }
        if (m_SearchingData.Equals(default(SearchData)))
        {
            if (m_SelectPetType != -1)
            {
                Manager<TradeManager>.Instance.SendExchangePetMsg("宠物详情", m_SelectPetType + 1, m_SelectSubType, m_Uid, m_Info.Page - 1, m_Sort);
            }
            else
            {
                Manager<TradeManager>.Instance.SendExchangeItemMsg("道具详情", m_SelectMainType, m_SelectSubType, m_Uid, m_Info.Page - 1, m_Sort);
            }
        }
        else
        {
            if (m_SearchingData.type == 1)
            {
                Manager<TradeManager>.Instance.SendExchangeSearch("道具搜索", m_Uid, m_Info.Page - 1, m_SearchingData.id, -1, m_Sort);
            }
            else if (m_SearchingData.type == 2)
            {
                Manager<TradeManager>.Instance.SendExchangeSearch("宠物搜索", m_Uid, m_Info.Page - 1, -1, m_SearchingData.id, m_Sort);
            }
        }
    }
    /// <summary>
    /// Ignored on the last page or beyond. Otherwise it requests the next page through the same
    /// branches; for example, page 3 of 5 requests 4.
    /// </summary>
    private void OnClickNextPage()
    {
        if (m_Info.Page >= m_Info.SumPage)
        {
            return;
        }
        if (m_SearchingData.Equals(default(SearchData)))
        {
            if (m_SelectPetType != -1)
            {
                Manager<TradeManager>.Instance.SendExchangePetMsg("宠物详情", m_SelectPetType + 1, m_SelectSubType, m_Uid, m_Info.Page + 1, m_Sort);
            }
            else
            {
                Manager<TradeManager>.Instance.SendExchangeItemMsg("道具详情", m_SelectMainType, m_SelectSubType, m_Uid, m_Info.Page + 1, m_Sort);
            }
        }
        else
        {
            if (m_SearchingData.type == 1)
            {
                Manager<TradeManager>.Instance.SendExchangeSearch("道具搜索", m_Uid, m_Info.Page + 1, m_SearchingData.id, -1, m_Sort);
            }
            else if (m_SearchingData.type == 2)
            {
                Manager<TradeManager>.Instance.SendExchangeSearch("宠物搜索", m_Uid, m_Info.Page + 1, -1, m_SearchingData.id, m_Sort);
            }
        }
    }
    #endregion
    #region 搜索
    /// <summary>
    /// The first call only opens the overlay, showing earlier results or a prompt. While the
    /// overlay is open, each call runs a substring search over the item and pet whitelists. Update
    /// also calls it repeatedly while the search field has focus.
    /// </summary>
    private void OnClickSearch()
    {
        if (!m_Obj_Search.gameObject.activeSelf)
        {
            m_Obj_Search.gameObject.SetActive(true);
            if (m_SearchDataList.Count > 0)
            {
                m_GRoll_SearchList.gameObject.SetActive(true);
                m_Com_SearchEmpty.collector.gameObject.SetActive(false);
                m_GRoll_SearchList.Load(m_SearchDataList.Count);
                m_GRoll_SearchList.Refresh();
                return;
            }
            m_GRoll_SearchList.gameObject.SetActive(false);
            m_Com_SearchEmpty.collector.gameObject.SetActive(true);
            m_Com_SearchEmpty.m_Txt_Msg.text = "请输入商品名称";
            return;
        }
        string searchTxt = m_UITxt_PanelSearch.text;
        if (string.IsNullOrEmpty(searchTxt))
        {
            // An empty query leaves the previous results in place.
            return;
        }
        m_SearchDataList.Clear();
        // string.Contains is ordinal and case-sensitive, so matching is exact on characters.
        var items = Manager<ConfigManager>.Instance.GetTbTradeItemWhiteListConfig().DataList.FindAll(x => { return x.Name.Contains(searchTxt); });
        var tradeSubTypeConfig = Manager<ConfigManager>.Instance.GetTbTradeSubTypeConfig().DataMap;
        for (int i = 0; i < items.Count; i++)
        {
            SearchData search = new SearchData();
            search.type = 1;
            search.id = items[i].Id;
            search.name = items[i].Name;
            // The dictionary indexer throws if a whitelist SortId has no sub-type entry.
            var config = tradeSubTypeConfig[items[i].SortId];
            search.mainType = config.MainType;
            m_SearchDataList.Add(search);
        }
        var pets = Manager<ConfigManager>.Instance.GetTbTradePetWhiteListConfig().DataList.FindAll(x => { return x.Name.Contains(searchTxt); });
        for (int i = 0; i < pets.Count; i++)
        {
            SearchData search = new SearchData();
            search.type = 2;
            search.id = pets[i].Id;
            search.name = pets[i].Name;
            var config = tradeSubTypeConfig[pets[i].SortId];
            // Pet results store the sub-type's SubId in mainType; pet navigation in
            // OnClickSearchName uses m_PetMainType instead of this field.
            search.mainType = config.SubId;
            m_SearchDataList.Add(search);
        }
        if (m_SearchDataList.Count > 0)
        {
            m_GRoll_SearchList.gameObject.SetActive(true);
            m_Com_SearchEmpty.collector.gameObject.SetActive(false);
            m_GRoll_SearchList.Load(m_SearchDataList.Count);
            m_GRoll_SearchList.Refresh();
            return;
        }
        m_GRoll_SearchList.gameObject.SetActive(false);
        m_Com_SearchEmpty.collector.gameObject.SetActive(true);
        m_Com_SearchEmpty.m_Txt_Msg.text = "抱歉，没有找到你搜索的商品";
    }

    /// <summary>
    /// Binds a recycled search cell; removing old listeners first means a reused cell fires only
    /// for its current index.
    /// </summary>
    private void RefreshSearchList(int index, GameObject obj)
    {
        int instanceId = obj.GetInstanceID();
        Com_PageToggle item;
        if (!m_SearchBtnList.ContainsKey(instanceId))
        {
            item = new Com_PageToggle();
            item.InitGeneralObjects(obj);
            m_SearchBtnList.Add(instanceId, item);
        }
        else
        {
            item = m_SearchBtnList[instanceId];
        }

        item.SetName(m_SearchDataList[index].name);
        item.button.onClick.RemoveAllListeners();
        item.button.onClick.AddListener(() => { OnClickSearchName(index); });
    }
    /// <summary>
    /// Makes the chosen result the active search and requests its first listing page, sent as page
    /// 0. It then moves the category highlight to match without requesting stats. For pets the
    /// tribe comes from EnemyData and is only highlighted.
    /// </summary>
    private void OnClickSearchName(int index)
    {
        m_SearchingData = m_SearchDataList[index];
        m_Obj_Search.gameObject.SetActive(false);
        m_UITxt_Search.text = m_SearchingData.name;
        if(m_SearchingData.type == 1)
        {
            Manager<TradeManager>.Instance.SendExchangeSearch("道具搜索", m_Uid, 0, m_SearchingData.id, -1, m_Sort);
            SwitchMainTypeBtn(m_SearchingData.mainType);
        }
        else if(m_SearchingData.type == 2)
        {
            Manager<TradeManager>.Instance.SendExchangeSearch("宠物搜索", m_Uid, 0, -1, m_SearchingData.id, m_Sort);
            SwitchMainTypeBtn(m_PetMainType, false);
            EnemyCommBaseConfig tribe;
            Manager<PetManager>.Instance.EnemyData.TryGetValue(m_SearchingData.id, out tribe);
            if (tribe != null)
            {
                OnClickPetTypeBtn(tribe.ETTRIBE, true);
            }
        }
    }
    #endregion

    #region 刷新
    /// <summary>
    /// Type 0 is a stats reply, applied only if it matches the current selection, so replies for a
    /// category the player has already left are dropped. For example, with item category 3
    /// selected, a reply for ItemMainType 4 is ignored. Type 1 is a listing page and is always
    /// applied.
    /// </summary>
    public void RefreshPanel(int type, Proto_SC_TradeBank info)
    {
        if (type == 0)
        {
            //分类
            if (m_SelectMainType != m_PetMainType && m_SelectMainType != info.ItemMainType)
            {
                return;
            }
            // For the pet category, the reply's PetMainType must equal the selected tribe index
            // plus one.
            if (m_SelectMainType == m_PetMainType && m_SelectPetType + 1 != info.PetMainType)
            {
                return;
            }
            m_Info = info;
            RefreshSubType();
        }
        else if (type == 1)
        {
            //物品
            m_Info = info;
            RefreshCommodity();
        }
    }

    /// <summary>
    /// Re-requests the page currently shown, through the same branch choice as paging, so the
    /// listing can be refreshed in place.
    /// </summary>
    public void ReSendNowPage()
    {
        if (m_SearchingData.Equals(default(SearchData)))
        {
            if (m_SelectPetType != -1)
            {
                Manager<TradeManager>.Instance.SendExchangePetMsg("宠物详情", m_SelectPetType + 1, m_SelectSubType, m_Uid, m_Info.Page, m_Sort);
            }
            else
            {
                Manager<TradeManager>.Instance.SendExchangeItemMsg("道具详情", m_SelectMainType, m_SelectSubType, m_Uid, m_Info.Page, m_Sort);
            }
        }
        else
        {
            if (m_SearchingData.type == 1)
            {
                Manager<TradeManager>.Instance.SendExchangeSearch("道具搜索", m_Uid, m_Info.Page, m_SearchingData.id, -1, m_Sort);
            }
            else if (m_SearchingData.type == 2)
            {
                Manager<TradeManager>.Instance.SendExchangeSearch("宠物搜索", m_Uid, m_Info.Page, -1, m_SearchingData.id, m_Sort);
            }
        }
    }
    #endregion
    private void OnClickRecord()
    {
        Manager<TradeManager>.Instance.SendExchangeNormalMsg("交易记录", m_Uid);
    }
    #endregion

    #region 销毁
    /// <summary>
    /// Search result entry: type 1 is an item and 2 a pet, id is the whitelist id, and mainType is
    /// the category used for highlight navigation.
    /// </summary>
    struct SearchData
    {
        public int type;
        public int id;
        public string name;
        public int mainType;
    }

    /// <summary>
    /// Releases every cached wrapper and resets the selection, sort and search state, so the next
    /// OnShow starts from defaults. It also detaches the grid callbacks and stops Update.
    /// </summary>
    protected override void OnDestroy()
    {
        foreach (var item in m_MainTypeBtnList.Values)
        {
            item.ClearGeneralObjects();
        }
        m_MainTypeBtnList.Clear();
        m_MainTypeBtnList = null;
        foreach (var item in m_PetTypeBtnList.Values)
        {
            item.ClearGeneralObjects();
        }
        m_PetTypeBtnList.Clear();
        m_PetTypeBtnList = null;
        foreach (var item in m_SubTypeBtnList.Values)
        {
            item.ClearGeneralObjects();
        }
        m_SubTypeBtnList.Clear();
        m_SubTypeBtnList = null;
        foreach (var item in m_SearchBtnList.Values)
        {
            item.ClearGeneralObjects();
        }
        m_SearchBtnList.Clear();
        m_SearchBtnList = null;
        m_SearchDataList.Clear();
        m_SearchDataList = null;
        m_MainTypeConfig = null;
        m_SubTypeConfig = null;

        m_SelectMainType = -1;
        m_SelectPetType = -1;
        m_SelectSubType = -1;
        m_SelectCommodity = -1;
        showPetType = false;
        m_SearchingData = default(SearchData);
        m_Sort = 0;
        m_GRoll_TypeList.OnCellValid = null;
        m_GRoll_SearchList.OnCellValid = null;
        NeedUpdate = false;
        m_CheckSearchTime = 0;
    }
    #endregion

    /// <summary>
    /// Seconds of focused typing since the last automatic search run.
    /// </summary>
    private float m_CheckSearchTime;
    /// <summary>
    /// Runs only while the search overlay's background is active. While the field has focus it
    /// re-runs the search once the accumulator passes 0.2 s; at 60 fps that is every 13th frame.
    /// The timer does not reset when focus is lost.
    /// </summary>
    protected override void Update()
    {
        if(!m_Btn_SearchBg.gameObject.activeSelf)
        {
            return;
        }
        if (m_UITxt_PanelSearch.isFocused)
        {
            m_CheckSearchTime += Time.deltaTime;
            if (m_CheckSearchTime > 0.2f)
            {
                OnClickSearch();
                m_CheckSearchTime = 0;
            }
        }
    }
}
