/*
 * Drives a per-character market-stall window. The caller passes a server street message to Open,
 * which stores the character uid and shows the panel. OnShow wires every button and toggle, and a
 * first RefreshUI then picks which sub-window is shown. Later server replies arrive through
 * StallManager events and go back into RefreshUI. Each character uid keeps its own commodity list
 * in checkInfoDict and its own "already staged" map in backItemStatusDicByUid. Goods are first
 * staged locally with Status 2 through the price window, then sent in one "上架摊位" request when the
 * player starts selling.
 */
using PKSG;
using System;
using System.Collections.Generic;
using Hotfix.Core;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class StallPanel : UIPanel, IUIGeneral
{
    public string GetResPath() {
        return RESPATH;
    }

    /// <summary>
    /// Looks for a ReferenceCollector on the given object and binds through the overload below; if
    /// the object has none, every field stays unassigned.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null) {
            InitGeneralObjects(referenceCollector);
        }
    }

    /// <summary>
    /// Binds each field by its fixed position in ReferenceMap, so this order must match the
    /// prefab's collector. Nested components are created here and bind their own sub-collectors.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objects = collector.ReferenceMap;

        this.m_Btn_Close = objects[0] as CustomButton;
        this.m_Txt_Title = objects[1] as TextMeshProUGUI;
        this.m_Obj_TabList = objects[2] as GameObject;
        this.m_Tog_Tab_1 = objects[3] as CustomToggle;
        this.m_Tog_Tab_2 = objects[4] as CustomToggle;
        this.m_Tog_Tab_3 = objects[5] as CustomToggle;
        this.m_Tog_Tab_4 = objects[6] as CustomToggle;
        this.m_Tog_Tab_5 = objects[7] as CustomToggle;
        this.m_Com_Mulit = new Com_Mulit();
        this.m_Com_Mulit.InitGeneralObjects(objects[8]as ExportUI);
        this.m_Obj_Default = objects[9] as GameObject;
        this.m_Obj_shelf = objects[10] as GameObject;
        this.m_Com_ShelfItemObj = new Com_PetAndItem();
        this.m_Com_ShelfItemObj.InitGeneralObjects(objects[11]as ExportUI);
        this.m_URollv_scrollview_ShelfItem = objects[12] as ScrollRect;
        this.m_ITxt_nameInput = objects[13] as TMP_InputField;
        this.m_Btn_Confirm = objects[14] as CustomButton;
        this.m_Btn_StartSell = objects[15] as CustomButton;
        this.m_Obj_Back = objects[16] as GameObject;
        this.m_Com_Back = new Com_Back();
        this.m_Com_Back.InitGeneralObjects(objects[17]as ExportUI);
        this.m_Obj_Pet = objects[18] as GameObject;
        this.m_Com_PetSelect = new Com_PetSelect();
        this.m_Com_PetSelect.InitGeneralObjects(objects[19]as ExportUI);
        this.m_Tog_Back = objects[20] as CustomToggle;
        this.m_Tog_Pet = objects[21] as CustomToggle;
        this.m_Btn_PutOnShelf = objects[22] as CustomButton;
        this.m_Obj_management = objects[23] as GameObject;
        this.m_Tog_1 = objects[24] as CustomToggle;
        this.m_Tog_2 = objects[25] as CustomToggle;
        this.m_Tog_3 = objects[26] as CustomToggle;
        this.m_Tog_4 = objects[27] as CustomToggle;
        this.m_Tog_5 = objects[28] as CustomToggle;
        this.m_Tog_6 = objects[29] as CustomToggle;
        this.m_Tog_7 = objects[30] as CustomToggle;
        this.m_Tog_8 = objects[31] as CustomToggle;
        this.m_Com_Empty = new Com_Empty();
        this.m_Com_Empty.InitGeneralObjects(objects[32]as ExportUI);
        this.m_Obj_skin = objects[33] as GameObject;
        this.m_URollv_scrollview_Skin = objects[34] as ScrollRect;
        this.m_Com_skinlist = new Com_skinlist();
        this.m_Com_skinlist.InitGeneralObjects(objects[35]as ExportUI);
        this.m_Obj_sellLog = objects[36] as GameObject;
        this.m_GRoll_SellLogList = objects[37] as LoopGridScroll;
        this.m_Com_SellLog = new Com_StallSellLog();
        this.m_Com_SellLog.InitGeneralObjects(objects[38]as ExportUI);
        this.m_Currency = new Com_Currency();
        this.m_Currency.InitGeneralObjects(objects[40]as ExportUI);
        this.m_Obj_shelfTip = objects[41] as GameObject;
        this.m_Btn_CloseEx = objects[42] as CustomButton;
        this.m_Com_PetAndItem = new Com_PetAndItem();
        this.m_Com_PetAndItem.InitGeneralObjects(objects[43]as ExportUI);
        this.m_UITxt_totalPrice = objects[44] as InputField;
        this.m_Btn_cancel = objects[45] as CustomButton;
        this.m_Btn_submit = objects[46] as CustomButton;
        this.m_Txt_tax = objects[47] as TextMeshProUGUI;
        this.m_Tog_gold = objects[48] as CustomToggle;
        this.m_Tog_crystal = objects[49] as CustomToggle;
    }

    /// <summary>
    /// Releases the bindings made by InitGeneralObjects, clearing nested components first. It must
    /// run after InitGeneralObjects, because the nested components it calls into are created there.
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
        this.m_Obj_shelf = null;
        this.m_Com_ShelfItemObj.ClearGeneralObjects();
        this.m_Com_ShelfItemObj = null;
        this.m_URollv_scrollview_ShelfItem = null;
        this.m_ITxt_nameInput = null;
        this.m_Btn_Confirm = null;
        this.m_Btn_StartSell = null;
        this.m_Obj_Back = null;
        this.m_Com_Back.ClearGeneralObjects();
        this.m_Com_Back = null;
        this.m_Obj_Pet = null;
        this.m_Com_PetSelect.ClearGeneralObjects();
        this.m_Com_PetSelect = null;
        this.m_Tog_Back = null;
        this.m_Tog_Pet = null;
        this.m_Btn_PutOnShelf = null;
        this.m_Obj_management = null;
        this.m_Tog_1 = null;
        this.m_Tog_2 = null;
        this.m_Tog_3 = null;
        this.m_Tog_4 = null;
        this.m_Tog_5 = null;
        this.m_Tog_6 = null;
        this.m_Tog_7 = null;
        this.m_Tog_8 = null;
        this.m_Com_Empty.ClearGeneralObjects();
        this.m_Com_Empty = null;
        this.m_Obj_skin = null;
        this.m_URollv_scrollview_Skin = null;
        this.m_Com_skinlist.ClearGeneralObjects();
        this.m_Com_skinlist = null;
        this.m_Obj_sellLog = null;
        this.m_GRoll_SellLogList = null;
        this.m_Com_SellLog.ClearGeneralObjects();
        this.m_Com_SellLog = null;
        this.m_Currency.ClearGeneralObjects();
        this.m_Currency = null;
        this.m_Obj_shelfTip = null;
        this.m_Btn_CloseEx = null;
        this.m_Com_PetAndItem.ClearGeneralObjects();
        this.m_Com_PetAndItem = null;
        this.m_UITxt_totalPrice = null;
        this.m_Btn_cancel = null;
        this.m_Btn_submit = null;
        this.m_Txt_tax = null;
        this.m_Tog_gold = null;
        this.m_Tog_crystal = null;
    }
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

    public GameObject m_Obj_shelf;

    public Com_PetAndItem m_Com_ShelfItemObj;

    public ScrollRect m_URollv_scrollview_ShelfItem;

    public TMP_InputField m_ITxt_nameInput;

    public CustomButton m_Btn_Confirm;

    public CustomButton m_Btn_StartSell;

    public GameObject m_Obj_Back;

    public Com_Back m_Com_Back;

    public GameObject m_Obj_Pet;

    public Com_PetSelect m_Com_PetSelect;

    public CustomToggle m_Tog_Back;

    public CustomToggle m_Tog_Pet;

    public CustomButton m_Btn_PutOnShelf;

    public GameObject m_Obj_management;

    public CustomToggle m_Tog_1;

    public CustomToggle m_Tog_2;

    public CustomToggle m_Tog_3;

    public CustomToggle m_Tog_4;

    public CustomToggle m_Tog_5;

    public CustomToggle m_Tog_6;

    public CustomToggle m_Tog_7;

    public CustomToggle m_Tog_8;

    public Com_Empty m_Com_Empty;

    public GameObject m_Obj_skin;

    public ScrollRect m_URollv_scrollview_Skin;

    public Com_skinlist m_Com_skinlist;

    public GameObject m_Obj_sellLog;

    public LoopGridScroll m_GRoll_SellLogList;

    public Com_StallSellLog m_Com_SellLog;

    public Com_Currency m_Currency;

    public GameObject m_Obj_shelfTip;

    public CustomButton m_Btn_CloseEx;

    public Com_PetAndItem m_Com_PetAndItem;

    public InputField m_UITxt_totalPrice;

    public CustomButton m_Btn_cancel;

    public CustomButton m_Btn_submit;

    public TextMeshProUGUI m_Txt_tax;

    public CustomToggle m_Tog_gold;

    public CustomToggle m_Tog_crystal;

    /// <summary>
    /// Prefab path returned by GetResPath.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/stallpanel/stallpanel.prefab";

    /// <summary>
    /// Selected skin row; -1 means none. It is reset each time the skin list is refreshed.
    /// </summary>
    private int skinListIndex = -1;

    /// <summary>
    /// Position in checkInfo.List of the shelf entry being edited, or -1 when the price window is
    /// for a new good. The submit button branches on this value.
    /// </summary>
    private int shelfListIndex = -1;

    /// <summary>
    /// Position in the character's pet list picked for listing; -1 means none. Only one of this,
    /// selectBackPackIndex and shelfListIndex is meant to be set at a time.
    /// </summary>
    private int selectPetIndex = -1;

    /// <summary>
    /// Backpack index picked for listing; -1 means none.
    /// </summary>
    private int selectBackPackIndex = -1;

    /// <summary>
    /// Number of shelf cells cloned in OnShow, and the size of shelfObjDict.
    /// </summary>
    private int shelfCount = 20;

    /// <summary>
    /// Sub-windows in fixed order: 0 shelf, 1 management, 2 price window, 3 skin, 4 sell log. The
    /// code elsewhere uses these positions directly.
    /// </summary>
    private GameObject[] winObjArr;

    /// <summary>
    /// The eight management toggles. The position of each toggle picks its action in OnShow, and
    /// RefreshUI shows a subset of them for each stall status.
    /// </summary>
    private Toggle[] manageItemButtonArr;

    /// <summary>
    /// Currency toggles; position 0 and 1 become shelfTipCurrencyType.
    /// </summary>
    private CustomToggle[] shelfTipCurrencyToggle;

    /// <summary>
    /// The backpack (0) and pet (1) page toggles on the shelf window.
    /// </summary>
    private CustomToggle[] shelfPage;

    /// <summary>
    /// The sub-window now shown. RefreshUI and OnClickClose hide it before they switch to another
    /// one.
    /// </summary>
    private GameObject backObj;

    /// <summary>
    /// Highlight object of the shelf cell that was clicked last, so that the next click or a cancel
    /// can hide it.
    /// </summary>
    private GameObject m_SelectPetAndItem;

    /// <summary>
    /// Commodity list of the current uid, taken from checkInfoDict when a "摊位管理" reply arrives.
    /// Entries have Status 1 when they are on the server, Status 2 when staged locally, and Status
    /// 4 when skipped by slot and count logic.
    /// </summary>
    private Proto_commodityInfoArr checkInfo;

    private Dictionary<string, Proto_commodityInfoArr> checkInfoDict;

    /// <summary>
    /// Price taken from the "摊位状态" reply.
    /// </summary>
    private int extendTimePric;

    /// <summary>
    /// Stall name. It is shown as the default in the rename dialog and is sent as the request Id
    /// when selling starts.
    /// </summary>
    private string nowName;

    private List<Proto_SkinInfo> skinListInfo;

    /// <summary>
    /// Status from the last "摊位状态" reply. When it is 3, the first management toggle sends "我要摆摊"
    /// instead of "摊位管理".
    /// </summary>
    private int stallStatus;

    /// <summary>
    /// 0 or 1, the position in shelfTipCurrencyToggle. It is also stored as PricType on entries and
    /// in requests.
    /// </summary>
    private int shelfTipCurrencyType;

    /// <summary>
    /// The current uid's map from a staged good's Id to its value: 1 for items, or the pet's list
    /// position for pets. It is used to refuse listing the same good twice.
    /// </summary>
    private Dictionary<int, int> backItemStatusDic;

    /// <summary>
    /// One staged map per uid, so that switching characters keeps each character's staged state.
    /// </summary>
    private Dictionary<string, Dictionary<int, int>> backItemStatusDicByUid;

    /// <summary>
    /// Shelf slot number mapped to its cloned cell.
    /// </summary>
    private Dictionary<int, Com_PetAndItem> shelfObjDict;

    /// <summary>
    /// Skin row index mapped to its cloned row. Rows are created lazily and reused.
    /// </summary>
    private Dictionary<int, Com_skinlist> skinObjDict;

    private MEventHandle m_EventHandle;

    private MEventHandle mRedPointEventHandle;


    /// <summary>
    /// Opens on the normal layer with no repel, and joins the ALL repel group.
    /// </summary>
    public StallPanel()
        : base(EUILayer.Normal, EUIRepelType.None)
    {
        customRepelGroupId = (int)EUIRepelGroup.ALL;
    }

    private string m_Uid;

    private Proto_SC_Street m_Info;

    private bool isOpen;

    /// <summary>
    /// Stores the message and its uid before Open, so that the first RefreshUI in OnShow passes its
    /// uid check. isOpen stays true until OnShow ends.
    /// </summary>
    public void Open(Proto_SC_Street info)
    {
        m_Info = info;
        isOpen = true;
        m_Uid = info.KUid;

        Open();
    }

    /// <summary>
    /// Builds state for this showing, clones the shelf cells, wires all listeners and renders
    /// m_Info. Listeners are added with AddListener on every show, so each show adds another
    /// listener to these controls.
    /// </summary>
    protected override void OnShow()
    {
        m_Txt_Title.text = "摊位管理";

        skinListInfo = new List<Proto_SkinInfo> ();

        shelfObjDict = new Dictionary <int, Com_PetAndItem>();

        skinObjDict = new Dictionary<int, Com_skinlist>();

        winObjArr = new GameObject[]
        {
            m_Obj_shelf,
            m_Obj_management,
            m_Obj_shelfTip,
            m_Obj_skin,
            m_Obj_sellLog
        };

        manageItemButtonArr = new Toggle[]
        {
            m_Tog_1,m_Tog_2,m_Tog_3,m_Tog_4,m_Tog_5,m_Tog_6,m_Tog_7,m_Tog_8,
        };

        shelfTipCurrencyToggle = new CustomToggle[]
        {
            m_Tog_gold,m_Tog_crystal
        };

        checkInfoDict = new Dictionary<string, Proto_commodityInfoArr>();

        backItemStatusDicByUid = new Dictionary<string, Dictionary<int, int>>();

        m_EventHandle = Manager<StallManager>.Instance.OnEvent.Add(OnEvent);
        mRedPointEventHandle = Manager<RedDotManager>.Instance.OnRedPointEvent.Add(OnRedPointEvent);

        shelfPage = new CustomToggle[]{
            m_Tog_Back,m_Tog_Pet
        };
        
        // Starts with the management window as the current sub-window.
        backObj = winObjArr[1];

        m_ChangeName = string.Empty;

        RectTransform content = m_URollv_scrollview_ShelfItem.content;
        // Clones the template cell once for each slot under the scroll content. Each clone is
        // bound and activated, and is then filled or emptied by refreshShelfConnect.
        for (int i = 0; i < shelfCount; i++)
        {
            // A copy of the loop variable, so that each closure keeps its own index.
            int index = i;
            if (!shelfObjDict.ContainsKey(index))
            {
                GameObject obj = GameObject.Instantiate(m_Com_ShelfItemObj.collector.gameObject, content);
                Com_PetAndItem newItem = new Com_PetAndItem();
                newItem.InitGeneralObjects(obj);
                
                newItem.collector.gameObject.SetActive(true);

                shelfObjDict.Add(index,newItem);
            }
        }

        // Page 0 shows the backpack and page 1 shows pets. Switching pages drops every selection,
        // so a pick from the hidden page can't be submitted.
        for (int i = 0; i < 2; i++)
        {
            int index = i;
            shelfPage[i].gameObject.SetActive(true);
            
            shelfPage[index].onValueChanged.AddListener((bool ison) => {
                if(ison)
                {
                    m_Obj_Pet.SetActive(index == 1);
                    m_Obj_Back.SetActive(index == 0);
                    m_SelectPetAndItem?.SetActive(false);
                    shelfListIndex = -1;
                    selectBackPackIndex = -1;
                    m_Com_Back.ClearSelect();
                    selectPetIndex = -1;
                    m_Com_PetSelect.ClearSelect();
                }
            } );
        }

        // The position of each toggle in manageItemButtonArr picks the request it sends. Three of
        // the actions first ask for confirmation or a new name in a dialog.
        for (int i = 0; i < manageItemButtonArr.Length; i++)
        {
            int index = i;
            manageItemButtonArr[i].onValueChanged.AddListener((bool ison) => {
                if(ison)
                {
                    switch (index)
                    {
                        case 0:
                        {  
                            if(stallStatus == 3)
                            {
                                // When stallStatus is 3, this toggle sends "我要摆摊"; in every other
                                // state it sends "摊位管理", like toggle 1.
                                Manager<StallManager>.Instance.SendStallMessage(m_Uid, "我要摆摊", "",1);
                            }
                            else
                            {
                                Manager<StallManager>.Instance.SendStallMessage(m_Uid, "摊位管理", "",1);
                            }
                            break;
                        }
                        case 1:
                            {
                                Manager<StallManager>.Instance.SendStallMessage(m_Uid, "摊位管理", "",1);
                                break;
                            }
                        case 2:
                            {
                                Manager<StallManager>.Instance.SendStallMessage(m_Uid, "增加时间", "", 1);
                                break;
                            }
                        case 3:
                            {
                                Manager<NotifyManager>.Instance.ShowMessageBox("是否收起摊位？", "",
                                    () =>
                                    {
                                        Manager < StallManager >.Instance.SendStallMessage(m_Uid, "收起摊位","", 1);
                                    }, "", "", MessageBoxType.Confirm);
                                break;
                            }
                        case 4:
                            {
                                Manager<StallManager>.Instance.SendStallMessage(m_Uid, "摊位形象", "", 1);
                                break;
                            }
                        case 5:
                            {
                                // Opens a rename dialog prefilled with nowName, and sends the
                                // entered name as "摊位名修改".
                                Manager<NotifyManager>.Instance.ShowChangeName("请输入摊位名字:",
                                    "摊位改名",
                                    nowName,
                                    (string name) =>
                                    {
                                        Manager<StallManager>.Instance.SendStallMessage(m_Uid, "摊位名修改", name, 1);
                                    },
                                     ChangeNameData.ChangeNameType.Stall);
                                break;
                            }
                        case 6:
                            {
                                Manager<NotifyManager>.Instance.ShowMessageBox("是否飞到摆摊位置？", "",
                                    () =>
                                    {
                                        Manager<StallManager>.Instance.SendStallMessage(m_Uid, "寻找摊位", "", 1);
                                    }, "", "", MessageBoxType.Confirm);
                                break;
                            }
                        case 7:
                            {
                                Manager<StallManager>.Instance.SendStallMessage(m_Uid, "摊位日志", "", 1);
                                break;
                            }
                    }
                }
            } );
        }

        // Sends every staged (Status 2) entry in one "上架摊位" request, using the name field as the
        // request Id. A pending edit of the name field is then sent as a separate rename.
        m_Btn_StartSell.onClick.AddListener(() =>
        {
            // Refuses when the current list has no entries at all, whatever their status.
            if(checkInfo.List.Count == 0)
            {
                Manager<NotifyManager>.Instance.Tip("您尚未上架物品哟");

                return;
            }

            nowName = m_ITxt_nameInput.text;
            
            Proto_CS_Street request = new Proto_CS_Street();
            request.List = new Proto_commodityInfoArr();
            var list = request.List;
            request.Id = nowName;
            list.Id = "";
                
            for (int i = 0; i < checkInfo.List.Count; i++)
            {
                if (checkInfo.List[i].Status == 2)
                {
                    list.List.Add(checkInfo.List[i]);
                    
                    int index = list.List.Count - 1;
                    
                    // For Type 1 entries the Item field is set to null before the request is sent;
                    // for every other type the Pet field is set to null.
                    if (list.List[index].Type == 1)
                    {
                        list.List[index].Item = null;
                    }
                    else
                    {
                        list.List[index].Pet = null;
                    }
                }
            }

            request.Type = "上架摊位";
            request.KUid = m_Uid;

            Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_STREET_FUNC, request);

            // m_ChangeName is filled by OnEndEditCallback. It stays empty until the name field
            // finishes an edit, and in that case no rename is sent.
            if(m_ChangeName != string.Empty)
            {
                Manager<StallManager>.Instance.SendStallMessage(m_Uid, "摊位名修改", m_ChangeName, 1);
            }

        } );

        // Price window confirm. It validates the price, then edits the entry at shelfListIndex, or
        // stages a new entry from the picked backpack item or pet. Afterwards it closes the window
        // and clears every selection.
        m_Btn_submit.onClick.AddListener(() => {

            int price;
            // The price must parse as an int and be at least 10. For example, "9" and "abc" are
            // both refused with a tip.
            if(!int.TryParse(m_UITxt_totalPrice.text, out price) || price < 10)
            {
                Manager<NotifyManager>.Instance.Tip("商品价格不能小于10");
                
                return;
            }

            if(shelfTipCurrencyType == -1)
            {
                Manager<NotifyManager>.Instance.Tip("尚未选择出售货币");
                
                return;
            }
            
                if (shelfListIndex != -1)
                {
                    // An entry already on the server (Status 1) is changed on the server only when
                    // the price or currency differs from the window. For example, price 10 changed
                    // to 15 sends "修改商品" with the updated entry.
                    if(checkInfo.List[shelfListIndex].Status == 1)
                    {
                        if(checkInfo.List[shelfListIndex].Pric != int.Parse(m_UITxt_totalPrice.text) || checkInfo.List[shelfListIndex].PricType != shelfTipCurrencyType)
                        {
                            Proto_CS_Street request = new Proto_CS_Street();
                            checkInfo.List[shelfListIndex].Pric = int.Parse(m_UITxt_totalPrice.text);
                            checkInfo.List[shelfListIndex].PricType = shelfTipCurrencyType;
                            request.Type = "修改商品";
                            request.List = new Proto_commodityInfoArr();
                            request.List.List.Add(checkInfo.List[shelfListIndex]);
                            request.KUid = m_Uid;
                            Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_STREET_FUNC, request);
                        }
                    }
                    else if (checkInfo.List[shelfListIndex].Status == 2)
                    {
                        // A staged entry (Status 2) is only changed in the local list; it reaches
                        // the server with the next start-sell request.
                        if(checkInfo.List[shelfListIndex].Pric != int.Parse(m_UITxt_totalPrice.text) || checkInfo.List[shelfListIndex].PricType != shelfTipCurrencyType)
                        {
                            checkInfo.List[shelfListIndex].Pric = int.Parse(m_UITxt_totalPrice.text);
                            checkInfo.List[shelfListIndex].PricType = shelfTipCurrencyType;
                        }
                    }
                }
                else
                {
                    if (selectBackPackIndex != -1)
                    {
                        // A new item entry uses the backpack index as its Id, and Status 2 marks
                        // it as staged.
                        Proto_CommodityInfo request = new Proto_CommodityInfo();
                        request.Status = 2;
                        request.Id = selectBackPackIndex.ToString();
                        request.Type = 1;
                        request.Item = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[selectBackPackIndex].data;
                        request.Pric = int.Parse(m_UITxt_totalPrice.text);
                        request.PricType = shelfTipCurrencyType;
                        checkInfo.List.Add(request);
                    }
                    else if (selectPetIndex != -1)
                    {
                        // A pet entry's Id is the pet's Index plus 1. The same rule is used when
                        // staged pets are looked up in backItemStatusDic and in the cancel path.
                        int index = PlayerDataHolder.GetPetDatasFromUid(m_Uid)[selectPetIndex].data.Index + 1;
                        Proto_CommodityInfo request = new Proto_CommodityInfo();
                        request.Status = 2;
                        request.Id = index.ToString();
                        request.Type = 2;
                        request.Pet = PlayerDataHolder.GetPetDatasFromUid(m_Uid)[selectPetIndex].data;
                        request.Pric = int.Parse(m_UITxt_totalPrice.text);
                        request.PricType =  shelfTipCurrencyType;
                        checkInfo.List.Add(request);
                    }

                    // Marks the just-added entry as used. An item is found in m_Com_Items at its
                    // Id minus 8. A pet is found by scanning the first five pet entries for a
                    // matching Index plus 1.
                    int temp = checkInfo.List.Count - 1;

                    if (checkInfo.List[temp].Type == 1)
                    {
                        int num = int.Parse(checkInfo.List[temp].Id);
                        if (backItemStatusDic.ContainsKey(num))
                        {
                            backItemStatusDic[num] = 1;
                        }
                        else
                        {
                            backItemStatusDic.Add(num, 1);
                        }

                        m_Com_Back.m_Com_Items[int.Parse(checkInfo.List[temp].Id) - 8].UseFlag = false;
                    }
                    else
                    {
                        for (int i = 0; i < 5; i++)
                        {
                            if ((PlayerDataHolder.GetPetDatasFromUid(m_Uid)[i].data.Index + 1) == int.Parse(checkInfo.List[temp].Id))
                            {
                                backItemStatusDic.Add(int.Parse(checkInfo.List[temp].Id), i);
                                m_Com_PetSelect.SetUseFlg(i, true);
                                break;
                            }
                        }
                    }

                    m_Com_Back.ClearSelect();

                    // Refills all shelf cells so that the new entry shows up.
                    refreshShelfConnect(0);
                }

            winObjArr[2].SetActive(false);

            if(m_SelectPetAndItem != null)
            {
                m_SelectPetAndItem.SetActive(false);
            }

            shelfListIndex = -1;
                selectBackPackIndex = -1;
                selectPetIndex = -1;
        });

        m_Btn_cancel.onClick.AddListener(() => {
            shelfTipCancelCall();
        });

        m_ITxt_nameInput.onEndEdit.AddListener(OnEndEditCallback);

        // The currency toggle stores its position as the currency type and updates the tax label.
        for (int i = 0; i < 2; i++)
        {
            int index = i;
            shelfTipCurrencyToggle[index].onValueChanged.AddListener((bool ison) =>
            {
                if (ison)
                {
                    shelfTipCurrencyType = index;
                    string str = index == 0 ? "魔币" : "钻石";
                    m_Txt_tax.text = "以" + str + "售卖 税率10%";
                }
            });
        }

        // Lists whichever pick is set, with backpack first. Because PutItemOnShelf is called with
        // the index that is already selected, it goes straight to validation and the price window.
        m_Btn_PutOnShelf.onClick.AddListener(() =>
        {
            if(selectBackPackIndex != -1)
            {
                PutItemOnShelf(selectBackPackIndex);
            }
            else if (selectPetIndex != -1)
            {
                PutPetOnShelf (selectPetIndex);
            }
            else
            {
                Manager<NotifyManager>.Instance.Tip("请先选择要上架的商品");
            }
            
        });

        m_Btn_Close.onClick.AddListener(() =>
        {
            OnClickClose();
        });

        // m_Com_Mulit reports character switches through OnChangeUid.
        m_Com_Mulit.Init(OnChangeUid);

        // Renders the message passed to Open. Its uid equals m_Uid, so the refresh is not skipped.
        RefreshUI(m_Info);

        // Cleared here, so that from now on OnChangeUid asks StallManager to open the stall for
        // the newly picked character.
        isOpen = false;
    }

    /// <summary>
    /// Switches the panel to another character. A character is accepted only when its mapId is 0
    /// and its floor is 1000; otherwise the tip is shown and the selector goes back to its last
    /// pick. On success it returns to the management window, makes sure the uid has a commodity
    /// list and a staged map, and requests that stall unless the panel is still opening.
    /// </summary>
    private void OnChangeUid(string uid)
    {
        PlayerData playerData = PlayerDataHolder.GetPlayerFromUid(uid);

        if(playerData.mapId != 0 || playerData.floor != 1000)
        {
            Manager<NotifyManager>.Instance.Tip("该角色不在法兰城，不能摆摊");

            m_Com_Mulit.ReturnLastSelect();
            
            return;
        }
       
        m_Uid = uid;

        if(backObj != winObjArr[1])
        {
            backObj.SetActive(false);
            winObjArr[1].SetActive(true);
            backObj = winObjArr[1];

            m_Txt_Title.text = "摊位管理";

            // Clears the staged map of the character being left, before backItemStatusDic is
            // switched to the new uid's map below.
            backItemStatusDic.Clear();
        }
            
        if(!checkInfoDict.ContainsKey(uid))
        {
            checkInfoDict.Add(uid, new Proto_commodityInfoArr());
        }
        if(!backItemStatusDicByUid.ContainsKey(uid))
        {
            backItemStatusDicByUid.Add(uid, new Dictionary<int, int>());
        }

        backItemStatusDic = backItemStatusDicByUid[uid];
        
        if(!isOpen)
        {
            Manager<StallManager>.Instance.OpenStall(uid);
        }

        m_Currency.SetUid(uid);
    }

    /// <summary>
    /// A two-step pick. When index differs from the current selection, the call only selects the
    /// item and shows its info popup, if its useFlag is 1. When it is called again with the same
    /// index, it validates and opens the price window. m_Com_Back gets this method as its callback,
    /// so a first click selects and a second click lists.
    /// </summary>
    private void PutItemOnShelf(int index)
    {
        var data = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[index];
        if(index != selectBackPackIndex)
        {
            m_SelectPetAndItem?.SetActive(false);

            shelfListIndex = -1;

            selectBackPackIndex = index;

            selectPetIndex = -1;
            
            if(data != null && data.useFlag == 1)
            {
                Vector2 screenPos = new Vector2(-252.4f,0f);
                Manager<ItemManager>.Instance.ShowItem(data.data,screenPos, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), ITEM_INFO_PANEL_TYPE.NONE);
            }
            return;
        }
        else
        {
            // Refused if the slot is empty, has useFlag 0, is already staged, or if its component
            // shows the use marker.
            if(data == null || data.useFlag == 0 || selectBackPackIndex == -1)
            {
                Manager<NotifyManager>.Instance.Tip("请选择要上架的物品");
                
                return;
            }
            
            if(backItemStatusDic.ContainsKey(index))
            {
                Manager<NotifyManager>.Instance.Tip("该道具已上架");
                return;
            }

            if(m_Com_Back.m_Com_Items[index - 8].m_Obj_Use.activeSelf)
            {
                Manager<NotifyManager>.Instance.Tip("该道具不能上架");

                return;
            }

            // Counts entries whose Status is not 4. Listing is refused once 20 of them exist,
            // which matches the number of shelf cells.
            int num = 0;
            for (int i = 0; i < checkInfo.List.Count; i++)
            {
                if (checkInfo.List[i].Status != 4)
                {
                    num++;
                }
            }

            if(num >= 20)
            {
                Manager<NotifyManager>.Instance.Tip("商品数量不能超过20");

                return;
            }

            winObjArr[2].SetActive(true);

            // Prefills the window with the minimum price 10 and turns on the toggle of the current
            // currency.
            m_UITxt_totalPrice.text = 10.ToString();
            shelfTipCurrencyToggle[shelfTipCurrencyType].IsOn = true;

            m_Com_PetAndItem.SetData(data.data);
        }
    }

    /// <summary>
    /// Unlike items, pets go straight to validation. The other selections are cleared first, and
    /// index becomes the pet selection.
    /// </summary>
    private void PutPetOnShelf(int index)
    {
        m_SelectPetAndItem?.SetActive(false);

        shelfListIndex = -1;

        selectBackPackIndex = -1;

        selectPetIndex = index;

        if(selectPetIndex == -1)
        {
            Manager<NotifyManager>.Instance.Tip("请选择要上架的宠物");
            
            return;
        }
        
        int num = 0;
        // Builds the pet's shelf Id (Index plus 1), so that it can be found in backItemStatusDic.
        int petIndex = PlayerDataHolder.GetPetDatasFromUid(m_Uid)[index].data.Index + 1;
        if(backItemStatusDic.ContainsKey(petIndex))
        {
            Manager<NotifyManager>.Instance.Tip("该宠物已上架");
            return;
        }
        // A pet that GetShut reports as true can't be listed.
        if(m_Com_PetSelect.GetShut(index))
        {            
            Manager<NotifyManager>.Instance.Tip("该宠物不能上架");

            return;
        }
        for (int i = 0; i < checkInfo.List.Count; i++)
        {
            if (checkInfo.List[i].Status != 4)
            {
                num++;
            }
        }
        if(num >= 20)
        {
            Manager<NotifyManager>.Instance.Tip("商品数量不能超过20");

            return;
        }

        winObjArr[2].SetActive(true);

        m_UITxt_totalPrice.text = 10.ToString();

        m_Com_PetAndItem.SetData(PlayerDataHolder.GetPetDatasFromUid(m_Uid)[index].data);

        shelfTipCurrencyToggle[shelfTipCurrencyType].IsOn = true;
    }

    /// <summary>
    /// Releases the cloned cells and event subscriptions, clears every per-uid cache and resets the
    /// selections. The lists are recreated in OnShow on the next showing.
    /// </summary>
    protected override void OnDestroy()
    {
        foreach (var item in shelfObjDict)
        {
            item.Value.ClearGeneralObjects();
        }
        shelfObjDict.Clear();
        shelfObjDict = null;

        Manager<StallManager>.Instance.OnEvent.Remove(m_EventHandle);
        m_EventHandle = null;
        m_SelectPetAndItem = null;
        Manager<RedDotManager>.Instance.OnRedPointEvent.Remove(mRedPointEventHandle);
        mRedPointEventHandle = null;
        foreach (var item in skinObjDict)
        {
            item.Value.ClearGeneralObjects();
        }
        skinObjDict.Clear();
        skinObjDict = null;
        shelfListIndex = -1;
        selectPetIndex = -1;
        selectBackPackIndex = -1;
        shelfTipCurrencyType = 0;
        checkInfoDict.Clear();
        checkInfoDict = null;
        foreach (var item in backItemStatusDicByUid)
        {
            item.Value.Clear();
        }
        backItemStatusDicByUid.Clear();
        backItemStatusDicByUid = null;
        m_Uid = null;
    }

    /// <summary>
    /// Applies one server street reply. The string in info.Type picks the branch. Replies for any
    /// uid other than m_Uid are ignored, and the empty-state message is hidden first. After the
    /// branch it refreshes the sell-log red dot and shows backObj.
    /// </summary>
    private void RefreshUI(Proto_SC_Street info)
    {
        if(info.KUid != m_Uid)
        {
            return;
        }

        m_Com_Empty.collector.gameObject.SetActive(false);
        
        switch (info.Type)
        {
            // Removes the entry whose Id matches. This is how a server-listed good leaves the list
            // after shelfTipCancelCall sent "下架商品".
            case "下架商品":
                {
                    for (int i = 0; i < checkInfo.List.Count; i++)
                    {
                        if(info.Id == checkInfo.List[i].Id)
                        {
                            checkInfo.List.RemoveAt(i);
                            refreshShelfConnect(0);
                            break;
                        }
                    }
                    break;
                }
            // Only the price is copied from the reply; the currency type of the entry stays
            // unchanged.
            case "修改商品":
                {
                    for (int i = 0; i < checkInfo.List.Count; i++)
                    {
                        if (info.Id == checkInfo.List[i].Id)
                        {
                            checkInfo.List[i].Pric = info.Pric;
                            refreshShelfConnect(0);
                            break;
                        }
                    }
                    break;
                }
            // Resets the window to the management view, clears the staged map and records status,
            // price and name. Then it shows the toggles for the status: 1 shows toggles 0 and 7; 2
            // shows toggles 1 to 7 with the expiry time; any other value shows 0, 1 and 7.
            case "摊位状态":
                {
                    m_Txt_Title.text = "摊位管理";
                    backItemStatusDic.Clear();

                    for (int i = 0; i < winObjArr.Length; i++)
                    {
                        winObjArr[i].SetActive(false);
                    }

                    backObj = winObjArr[1];

                    stallStatus = info.Status;

                    for (int i = 0; i < manageItemButtonArr.Length; i++)
                    {
                        // Turns each toggle off before hiding it, so the same toggle can fire its
                        // action again on the next click.
                        manageItemButtonArr[i].isOn = false;
                        manageItemButtonArr[i].gameObject.SetActive(false);
                    }

                    extendTimePric = info.Pric;

                    nowName = info.Name;

                    if (info.Status == 1)
                    {
                        manageItemButtonArr[0].gameObject.SetActive(true);
                        manageItemButtonArr[7].gameObject.SetActive(true);
                        m_Com_Empty.collector.gameObject.SetActive(true);
                        m_Com_Empty.m_Txt_Msg.text = "你可以在这里管理摊位" +
                            "\n祝你游戏愉快";
                    }
                    else if(info.Status == 2)
                    {
                        manageItemButtonArr[1].gameObject.SetActive(true);
                        manageItemButtonArr[2].gameObject.SetActive(true);
                        manageItemButtonArr[3].gameObject.SetActive(true);
                        manageItemButtonArr[4].gameObject.SetActive(true);
                        manageItemButtonArr[5].gameObject.SetActive(true);
                        manageItemButtonArr[6].gameObject.SetActive(true);
                        manageItemButtonArr[7].gameObject.SetActive(true);
                        m_Com_Empty.collector.gameObject.SetActive(true);
                        m_Com_Empty.m_Txt_Msg.text = "你可以在这里管理摊位" +
                            "\n摊位到期时间：" + TimeFormat.GetDateTime(info.Time.ToString()).ToString("MM-dd HH:mm") +
                            "\n祝你游戏愉快";
                    }
                       else
                    {
                        manageItemButtonArr[0].gameObject.SetActive(true);
                        manageItemButtonArr[1].gameObject.SetActive(true);
                        manageItemButtonArr[7].gameObject.SetActive(true);
                        m_Com_Empty.collector.gameObject.SetActive(true);
                        m_Com_Empty.m_Txt_Msg.text = "你可以在这里管理摊位" +
                            "\n祝你游戏愉快";
                    }
                    break;
                }
            // Opens the shelf window. The server list replaces any local list for this uid, so
            // staged entries that were not sent are discarded. The name field, the pet and
            // backpack pickers and the backpack page are reset.
            case "摊位管理":
                {
                    m_Txt_Title.text = "商品管理";

                    backObj.SetActive(false);
                    backObj = winObjArr[0];
                    
                    checkInfoDict[info.KUid] = info.Info;
                
                    checkInfo = checkInfoDict[info.KUid];
                
                    refreshShelfConnect(0);
                    
                    m_ITxt_nameInput.text = info.Name;
                    nowName = info.Name;

                    m_Com_PetSelect.InitPanel(info.KUid, 0);

                    // Picking a pet only records the index; listing happens through the PutOnShelf
                    // button.
                    m_Com_PetSelect.OnChangeSelect = (index) =>
                    {
                        selectPetIndex = index;
                    };

                    m_Obj_Back.SetActive(true);
                    backObj.SetActive(true);

                    // The backpack component gets PutItemOnShelf as its pick callback and bio as
                    // its per-slot test.
                    m_Com_Back.SetData(m_Uid, PutItemOnShelf, bio);
                    m_Obj_Pet.SetActive(false);

                    shelfListIndex = -1;

                    shelfPage[0].isOn = true;

                    break;
                }
            // Shows the skin window with the skins from the reply, and clears the skin selection.
            case "摊位形象":
                {
                    m_Txt_Title.text = "摊位形象";

                    backObj.SetActive(false);
                    
                    backObj = winObjArr[3];

                    skinListInfo.Clear();
                    skinListInfo.AddRange(info.SkinList);

                    refreshSkinConnect();

                    skinListIndex = -1;

                    break;
                }
            default:
                {
                    break;
                }
        }

        // The eighth management toggle shows a "Dot" child, driven by the first dot of the street
        // red point for this uid.
        Proto_SC_RedPoint temInfo = Manager<RedDotManager>.Instance.GetRedPointInfoByType(PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_STREET, m_Uid);
        if (temInfo != null)
        {
            manageItemButtonArr[7].transform.Find("Dot").gameObject.SetActive(temInfo.Dots[0].Status);
        }

        backObj.SetActive(true);
    }

    /// <summary>
    /// Handles StallManager events; only MANAGE_STALL is handled, and its payload goes to
    /// RefreshUI.
    /// </summary>
    private void OnEvent(STALLTYPE type, object _obj)
    {
        switch (type)
        {
            case STALLTYPE.MANAGE_STALL:
            {
                    RefreshUI(_obj as Proto_SC_Street);
                
                    break;
            }
            default:
                {
                    break;
                }
        }
    }

    /// <summary>
    /// Removes the selected shelf entry, or turns it back. With no selection it does nothing. A
    /// staged entry (Status 2) is taken out of the local list, and its backpack or pet marker is
    /// restored. A server entry with type 0 sends "下架商品", and the list shrinks only when the reply
    /// arrives. With type 1, a staged entry found in backItemStatusDic only loses its selection;
    /// with type 1 a server entry is left unchanged.
    /// </summary>
    public void shelfTipCancelCall(int type = 0)
    {
        if(shelfListIndex == -1)
        {
            return;
        }
        
        if(checkInfo.List[shelfListIndex].Status == 2)
        {
            // Staged Ids are backpack indexes or pet Index plus 1, so they parse as ints.
            int shelfId = int.Parse(checkInfo.List[shelfListIndex].Id);
            if(backItemStatusDic.ContainsKey(shelfId))
            {
                if(type == 1)
                {
                    
                    if(m_SelectPetAndItem != null)
                    {
                        m_SelectPetAndItem.SetActive(false);
                    }
                    shelfListIndex = -1;
                    return;
                }
                
                if(checkInfo.List[shelfListIndex].Type == 1)
                {
                    m_Com_Back.m_Com_Items[int.Parse(checkInfo.List[shelfListIndex].Id) - 8].UseFlag = true;
                }
                else
                {
                    for (int i = 0; i < 5; i++)
                    {
                        if (PlayerDataHolder.GetPetDatasFromUid(m_Uid)[i].data.Index + 1 == int.Parse(checkInfo.List[shelfListIndex].Id))
                        {
                            m_Com_PetSelect.SetUseFlg(i, false);

                            break;
                        }
                    }
                }

                backItemStatusDic.Remove(shelfId);
            }
            // The cell is emptied before RemoveAt, while GetShelfSlot can still map the list index
            // to its slot.
            shelfObjDict[GetShelfSlot(shelfListIndex)].SetEmpty();
            checkInfo.List.RemoveAt(shelfListIndex);
            refreshShelfConnect(0);
        }
        else
        {
            if(type == 0)
            {
                Proto_CS_Street request = new Proto_CS_Street();
                request.Type = "下架商品";
                request.List = new Proto_commodityInfoArr();
                request.List.List.Add(checkInfo.List[shelfListIndex]);
                request.KUid = m_Uid;
                Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_STREET_FUNC, request);

                shelfObjDict[GetShelfSlot(shelfListIndex)].SetEmpty();
            }
                
        }

        if(m_SelectPetAndItem != null)
        {
            m_SelectPetAndItem.SetActive(false);
        }

        winObjArr[2].SetActive(false);

        shelfListIndex = -1;
    }

    /// <summary>
    /// Fills a shelf cell from entry index and adds its click handler. When type is 0, a click
    /// opens the price window prefilled with the entry's currency and price, and sets
    /// shelfListIndex so that submit edits this entry.
    /// </summary>
    private void initBuyListPrefab(Com_PetAndItem prefab, int index, int type = 0)
    {
        if (checkInfo.List[index].Type == 1)
        {
            prefab.SetData(checkInfo.List[index].Item);
        }
        else
        {
            prefab.SetData(checkInfo.List[index].Pet);

            prefab.m_Com_PetHead.m_Obj_Level.SetActive(true);
        }

        prefab.button.onClick.AddListener(() =>
        {
            if (m_SelectPetAndItem != null)
            {
                m_SelectPetAndItem.SetActive(false);
            }

            m_SelectPetAndItem = prefab.m_Obj_Select;
            m_SelectPetAndItem.SetActive(true);

            if (type == 0)
            {
                winObjArr[2].SetActive(true);
                shelfListIndex = index;
                shelfTipCurrencyType = checkInfo.List[index].PricType;
                (shelfTipCurrencyType == 0 ? shelfTipCurrencyToggle[0] : shelfTipCurrencyToggle[1]).isOn = true;
                m_UITxt_totalPrice.text = checkInfo.List[index].Pric.ToString();

                if(checkInfo.List[index].Type == 1)
                {
                    m_Com_PetAndItem.SetData(checkInfo.List[index].Item);

                }
                else
                {
                    m_Com_PetAndItem.SetData(checkInfo.List[index].Pet);
                }
            }
        });

        prefab.collector.gameObject.SetActive(true);
    }

    /// <summary>
    /// Empties every cell and removes its click listeners before refilling, because
    /// initBuyListPrefab adds a new listener each time. With type 0, each entry whose Status is not
    /// 4 is drawn in its slot. With type 1, only the cell with the given index is filled, using
    /// that index as both the slot and the list position.
    /// </summary>
    private void refreshShelfConnect(int type, int index = -1)
    {
        foreach (var item in shelfObjDict)
        {
            item.Value.SetEmpty();

            item.Value.button.onClick.RemoveAllListeners();
        }

        if (type == 0)
        {
            for (int i = 0; i < checkInfo.List.Count; i++)
            {
                if(checkInfo.List[i].Status != 4)
                {
                    var prefab = shelfObjDict[GetShelfSlot(i)];

                    initBuyListPrefab(prefab, i, 0);
                }
            }
        }
        else if(type == 1)
        {
            var prefab = shelfObjDict[index];
            initBuyListPrefab(prefab, index, 0);
        }
        
    }

    /// <summary>
    /// Maps a list position to a shelf cell by counting the entries before it whose Status is not
    /// 4. For example, with statuses [2, 4, 1], listIndex 2 gives slot 1.
    /// </summary>
    private int GetShelfSlot(int listIndex)
    {
        int slot = 0;
        for (int i = 0; i < listIndex; i++)
        {
            if (checkInfo.List[i].Status != 4)
            {
                slot++;
            }
        }
        return slot;
    }

    /// <summary>
    /// Fills one skin row with price, animation and toggle. Old listeners are removed and the
    /// toggle joins the content's ToggleGroup. Turning a row on sends "修改形象" with the 1-based row
    /// number, so row 0 sends "1".
    /// </summary>
    private void initSkinListPrefab(Com_skinlist prefab, int index)
    {
        Proto_SkinInfo skinInfo = skinListInfo[index];

        prefab.collector.gameObject.SetActive(true);

        prefab.m_Com_Money.SetData(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_COINS, skinInfo.Pric, true, "#77C200", "#FF7E56");

        prefab.SetAnim((uint)skinListInfo[index].GraNo);

        Toggle toggle = prefab.collector.GetComponent<Toggle>();

        toggle.onValueChanged.RemoveAllListeners();
        toggle.group = m_URollv_scrollview_Skin.content.GetComponent<ToggleGroup>();

        toggle.onValueChanged.AddListener((ison) =>
        {
            if (ison)
            {
                skinListIndex = index;
                Manager<StallManager>.Instance.SendStallMessage(m_Uid, "修改形象", (skinListIndex + 1).ToString());
            }
        });
    }

    /// <summary>
    /// Hides every cached row, then creates any missing rows and fills one row per skin. Rows
    /// beyond the current count stay hidden.
    /// </summary>
    private void refreshSkinConnect()
    {
        foreach (var item in skinObjDict)
        {
            item.Value.collector.gameObject.SetActive(false);
        }

        for (int i = 0; i < skinListInfo.Count; i++)
        {
            int index = i;
            if (!skinObjDict.ContainsKey(index))
            {
                Com_skinlist newSkinItem = new Com_skinlist();
                GameObject obj = GameObject.Instantiate(m_Com_skinlist.collector.gameObject, m_URollv_scrollview_Skin.content);
                newSkinItem.InitGeneralObjects(obj);
                skinObjDict.Add(index, newSkinItem);
            }

            initSkinListPrefab(skinObjDict[index], index);
        }
    }

    /// <summary>
    /// Stall name edited in the shelf window. Start-sell sends it as a rename when it is not empty.
    /// </summary>
    private string m_ChangeName;
    /// <summary>
    /// Updates the sell-log dot when a street red point for the current uid arrives. Updates for
    /// other uids or types are ignored.
    /// </summary>
    private void OnRedPointEvent(string uid, object obj)
    {
        Proto_SC_RedPoint info = obj as Proto_SC_RedPoint;
        if (info.KUid != m_Uid)
            return;

        if (info.Type == PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_STREET)
        {
            manageItemButtonArr[7].transform.Find("Dot").gameObject.SetActive(info.Dots[0].Status);
        }
    }

    /// <summary>
    /// From any sub-window this returns to the management view and clears the staged map. Only from
    /// the management view does it close the panel.
    /// </summary>
    private void OnClickClose()
    {
        if (backObj != winObjArr[1])
        {
            backObj.SetActive(false);
            winObjArr[1].SetActive(true);
            backObj = winObjArr[1];

            m_Txt_Title.text = "摊位管理";
            m_Com_Empty.collector.gameObject.SetActive(true);

            backItemStatusDic.Clear();
        }
        else
        {
            Close();
        }
    }

    private void OnEndEditCallback(string value)
    {
        m_ChangeName = value;
    }

    /// <summary>
    /// Returns true only when the backpack item has the appraisal flag, lacks both pass flags and
    /// is not locked. m_Com_Back receives it in SetData.
    /// </summary>
    private bool bio(int index)
    {
        ItemData data = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[index];

        PROTO_ITEM_FLAG _flg = data.data.Flg;
        if (_flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL)
            && !_flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_LOGOUT_PASS)
            && !_flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_DICE_PASS)
            && data.data.Locked == 0)
            return true;

        return false;
    }
}
