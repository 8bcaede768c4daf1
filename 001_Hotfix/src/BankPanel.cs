/*
 * Runs a bank panel with three tabs: items, pets and coins. It shows one character's backpack
 * beside the bank's contents and sends bank requests through RoleManager. InitGeneralObjects first
 * binds every widget by its fixed position in the prefab's ReferenceCollector. OnShow then
 * subscribes to data events, builds the backpack and bank slot grids, sets the title and layout
 * for bankType, and hands OnChangeUid to m_Com_Mulit as the callback that supplies the character
 * uid. Server replies arrive in OnBankMessageEvent and are drawn by RefreshUI, which branches on
 * the message's Type string. The two multi-selection lists and the selected indices are shared by
 * all click handlers, and a selection on one side clears the other side.
 */
using cfg;
using cfg.Other;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using DG.Tweening;
using Hotfix.Core;
using UnityEngine;
using UnityEngine.UI;
using System;

public class BankPanel : UIPanel,IUIGeneral
{
    
    /// <summary>
    /// Prefab asset path that GetResPath hands back to the UI loader.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/bankpanel.prefab";
	
	public ReferenceCollector collector;
    public CustomButton m_Btn_Close;//
    public TextMeshProUGUI m_Txt_Title;//
    public GameObject m_Obj_TabList;//
    public CustomToggle m_UTog_SaveItem;
    public CustomToggle m_UTog_SavePet;
    public CustomToggle m_UTog_SaveMagicCoin;
    public CustomToggle m_Tog_Tab_4;
    public CustomToggle m_Tog_Tab_5;
    public Com_Mulit m_Com_Mulit;
    public GameObject m_Obj_Default;
    public GameObject m_Obj_PetPanel;//
    public Com_PetListTog m_Com_PetListTog;//
    public ScrollRect m_URollv_PetScrollviewLeft;
    public CustomButton m_Btn_takeOutPet;
    public TextMeshProUGUI m_Txt_PetGridNum;
    public CustomButton m_Btn_AddPetStorage;
    public Com_PetSelect m_Com_PetBack;
    public GameObject m_Obj_itemPanel;//
    public ScrollRect m_URollv_ScrollViewBackPack;
    public Com_Item m_Com_item;
    public GameObject m_Obj_ItemLeft;
    public CustomButton m_Btn_tidyBank;
    public CustomButton m_Btn_takeOutItem;
    public ScrollRect m_URollv_ItemScrollLeft;
    public Com_Item m_Com_Itemleft;
    public TextMeshProUGUI m_Txt_ItemGridNum;
    public GameObject m_Obj_GoldPanel;
    public Com_Money m_UITxt_BankTotalNum;
    public Com_Money m_UITxt_WillTakeOutNum;
    public GameObject m_Obj_leftNumKey;
    public CustomButton m_Btn_ClearLeft;
    public CustomButton m_Btn_SureLeft;
    public CustomButton m_Btn_TakeOutCoin;
    public Com_Money m_UITxt_BagTotalNum;
    public Com_Money m_UITxt_WillSaveNum;
    public GameObject m_Obj_rightNumKey;
    public CustomButton m_Btn_ClearRight;
    public CustomButton m_Btn_SureRight;
    public CustomButton m_Btn_Save;
    public Com_Currency m_Currency;

    
    public string GetResPath()
    {
        return RESPATH;
    }

    // 使用导出ui对象，而不是ReferenceCollector
    public void InitGeneralObjects(GameObject collectorObj)
    {
        // If the object has no ReferenceCollector, nothing is bound and every widget field keeps
        // its previous value.
        ReferenceCollector ec = collectorObj.GetComponent<ReferenceCollector>();
        if (ec != null)
        {
            InitGeneralObjects(ec);
        }
    }

    /// <summary>
    /// Binds each widget by its fixed position in ReferenceMap, so the prefab's collector entries
    /// must stay in exactly this order, 0 through 39. A wrong entry type gives null through the as
    /// cast, not an exception. Each composite widget (Com_Mulit, Com_Item, Com_Money and the
    /// others) is newly created here and initialised from its own ExportUI entry.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)                      
    {
        this.collector = collector;
        var colletorArr = collector.ReferenceMap; 
        this.m_Btn_Close = colletorArr[0] as CustomButton;        
        this.m_Txt_Title = colletorArr[1] as TextMeshProUGUI;        
        this.m_Obj_TabList = colletorArr[2] as GameObject;        
        this.m_UTog_SaveItem = colletorArr[3] as CustomToggle;        
        this.m_UTog_SavePet = colletorArr[4] as CustomToggle;        
        this.m_UTog_SaveMagicCoin = colletorArr[5] as CustomToggle;        
        this.m_Tog_Tab_4 = colletorArr[6] as CustomToggle;        
        this.m_Tog_Tab_5 = colletorArr[7] as CustomToggle;        
        this.m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(colletorArr[8] as ExportUI);           
        this.m_Obj_Default = colletorArr[9] as GameObject;        
        this.m_Obj_PetPanel = colletorArr[10] as GameObject;        
        this.m_Com_PetListTog = new Com_PetListTog();
        m_Com_PetListTog.InitGeneralObjects(colletorArr[11] as ExportUI);           
        this.m_URollv_PetScrollviewLeft = colletorArr[12] as ScrollRect;        
        this.m_Btn_takeOutPet = colletorArr[13] as CustomButton;        
        this.m_Txt_PetGridNum = colletorArr[14] as TextMeshProUGUI;        
        this.m_Btn_AddPetStorage = colletorArr[15] as CustomButton;        
        this.m_Com_PetBack = new Com_PetSelect();
        m_Com_PetBack.InitGeneralObjects(colletorArr[16] as ExportUI);           
        this.m_Obj_itemPanel = colletorArr[17] as GameObject;        
        this.m_URollv_ScrollViewBackPack = colletorArr[18] as ScrollRect;        
        this.m_Com_item = new Com_Item();
        m_Com_item.InitGeneralObjects(colletorArr[19] as ExportUI);           
        this.m_Obj_ItemLeft = colletorArr[20] as GameObject;        
        this.m_Btn_tidyBank = colletorArr[21] as CustomButton;        
        this.m_Btn_takeOutItem = colletorArr[22] as CustomButton;        
        this.m_URollv_ItemScrollLeft = colletorArr[23] as ScrollRect;        
        this.m_Com_Itemleft = new Com_Item();
        m_Com_Itemleft.InitGeneralObjects(colletorArr[24] as ExportUI);           
        this.m_Txt_ItemGridNum = colletorArr[25] as TextMeshProUGUI;        
        this.m_Obj_GoldPanel = colletorArr[26] as GameObject;        
        this.m_UITxt_BankTotalNum = new Com_Money();
        m_UITxt_BankTotalNum.InitGeneralObjects(colletorArr[27] as ExportUI);           
        this.m_UITxt_WillTakeOutNum = new Com_Money();
        m_UITxt_WillTakeOutNum.InitGeneralObjects(colletorArr[28] as ExportUI);           
        this.m_Obj_leftNumKey = colletorArr[29] as GameObject;        
        this.m_Btn_ClearLeft = colletorArr[30] as CustomButton;        
        this.m_Btn_SureLeft = colletorArr[31] as CustomButton;        
        this.m_Btn_TakeOutCoin = colletorArr[32] as CustomButton;        
        this.m_UITxt_BagTotalNum = new Com_Money();
        m_UITxt_BagTotalNum.InitGeneralObjects(colletorArr[33] as ExportUI);           
        this.m_UITxt_WillSaveNum = new Com_Money();
        m_UITxt_WillSaveNum.InitGeneralObjects(colletorArr[34] as ExportUI);           
        this.m_Obj_rightNumKey = colletorArr[35] as GameObject;        
        this.m_Btn_ClearRight = colletorArr[36] as CustomButton;        
        this.m_Btn_SureRight = colletorArr[37] as CustomButton;        
        this.m_Btn_Save = colletorArr[38] as CustomButton;        
        this.m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(colletorArr[39] as ExportUI);           
    }

    /// <summary>
    /// Undoes InitGeneralObjects. Each composite widget clears its own references before its field
    /// is nulled, so this must run after InitGeneralObjects; otherwise the first nested
    /// ClearGeneralObjects call dereferences a null field.
    /// </summary>
    public void ClearGeneralObjects()       
    {           
        this.collector = null;        
        this.m_Btn_Close = null;        
        this.m_Txt_Title = null;        
        this.m_Obj_TabList = null;        
        this.m_UTog_SaveItem = null;        
        this.m_UTog_SavePet = null;        
        this.m_UTog_SaveMagicCoin = null;        
        this.m_Tog_Tab_4 = null;        
        this.m_Tog_Tab_5 = null;        
        m_Com_Mulit.ClearGeneralObjects();
        this.m_Com_Mulit = null;        
        this.m_Obj_Default = null;        
        this.m_Obj_PetPanel = null;        
        m_Com_PetListTog.ClearGeneralObjects();
        this.m_Com_PetListTog = null;        
        this.m_URollv_PetScrollviewLeft = null;        
        this.m_Btn_takeOutPet = null;        
        this.m_Txt_PetGridNum = null;        
        this.m_Btn_AddPetStorage = null;        
        m_Com_PetBack.ClearGeneralObjects();
        this.m_Com_PetBack = null;        
        this.m_Obj_itemPanel = null;        
        this.m_URollv_ScrollViewBackPack = null;        
        m_Com_item.ClearGeneralObjects();
        this.m_Com_item = null;        
        this.m_Obj_ItemLeft = null;        
        this.m_Btn_tidyBank = null;        
        this.m_Btn_takeOutItem = null;        
        this.m_URollv_ItemScrollLeft = null;        
        m_Com_Itemleft.ClearGeneralObjects();
        this.m_Com_Itemleft = null;        
        this.m_Txt_ItemGridNum = null;        
        this.m_Obj_GoldPanel = null;        
        m_UITxt_BankTotalNum.ClearGeneralObjects();
        this.m_UITxt_BankTotalNum = null;        
        m_UITxt_WillTakeOutNum.ClearGeneralObjects();
        this.m_UITxt_WillTakeOutNum = null;        
        this.m_Obj_leftNumKey = null;        
        this.m_Btn_ClearLeft = null;        
        this.m_Btn_SureLeft = null;        
        this.m_Btn_TakeOutCoin = null;        
        m_UITxt_BagTotalNum.ClearGeneralObjects();
        this.m_UITxt_BagTotalNum = null;        
        m_UITxt_WillSaveNum.ClearGeneralObjects();
        this.m_UITxt_WillSaveNum = null;        
        this.m_Obj_rightNumKey = null;        
        this.m_Btn_ClearRight = null;        
        this.m_Btn_SureRight = null;        
        this.m_Btn_Save = null;        
        m_Currency.ClearGeneralObjects();
        this.m_Currency = null;        
    }                                                                                                                                       
    
    /// <summary>
    /// Single-selection indices, where -1 means nothing is selected. selectedSaveItem and
    /// selectedBackPackItem hold the last item slot picked on the bank side and the backpack side.
    /// selectBankPet and selectBackPet are written only by OnClickPet.
    /// </summary>
    private int selectedSaveItem = -1;
    private int selectedBackPackItem = -1;
    private int selectBankPet = -1;
    private int selectBackPet = -1;
    /// <summary>
    /// Slot widgets whose list positions equal the slot indices that the click handlers receive:
    /// bank slots in saveItemBtnList, backpack slots in backpackItemBtnList.
    /// </summary>
    private List<Com_Item> saveItemBtnList;
    private List<Com_Item> backpackItemBtnList;
    /// <summary>
    /// Multi-selected slot indices for the bank side and the backpack side. Each selecting path
    /// clears the opposite list first, so at most one of the two holds entries.
    /// </summary>
    private List<int> multipleSaveList;
    private List<int> multipleBackList;
    /// <summary>
    /// Pool of pet rows that RefreshUI reuses across pet updates. It only grows; rows past the
    /// current pet count are hidden, not removed.
    /// </summary>
    private List<Com_PetListTog> petStoreBtnList;
    /// <summary>
    /// Set by Open before OnShow. It picks the slot-count config, the title and button layout, the
    /// deposit filter, and whether reply payloads are typed fields or encoded bytes.
    /// </summary>
    private BANK_TYPE bankType;
    private MEventHandle eventHandle;
    /// <summary>
    /// storePetInfo and storeItemInfo are copies of the latest bank pet and item lists. Bank slot
    /// or row index i maps to entry i, which the take-out requests rely on.
    /// </summary>
    private List<Proto_Bank_UpdatePet> storePetInfo;//当前仓库托页面宠物
    private List<Proto_Bank_UpdateItem> storeItemInfo;//当前仓库托页面道具

    /// <summary>
    /// m_Uid and playerData describe the character chosen through OnChangeUid. m_ItemInfo and
    /// m_PetInfo keep the last item and pet update messages, so a later grid-size message can patch
    /// GridNum and draw them again.
    /// </summary>
    string m_Uid;
    PlayerData playerData;
    Proto_SC_Bank m_ItemInfo;
    Proto_SC_Bank m_PetInfo;

    /// <summary>
    /// Opens on the Normal layer with no repel type on either side; the repel group is then set to
    /// the ALL group.
    /// </summary>
    public BankPanel() : base(EUILayer.Normal, EUIRepelType.None, EUIRepelType.None)
    {
        customRepelGroupId = (int)EUIRepelGroup.ALL;
    }

    /// <summary>
    /// Stores the bank type before calling Open so that OnShow sees it. The obj argument is not
    /// used.
    /// </summary>
    public void Open(object obj, BANK_TYPE type)
    {
        bankType = type;
        Open();
    }
    /// <summary>
    /// Runs on every show: wires all listeners, allocates the working lists and builds the slot
    /// grids. OnDestroy releases what this creates.
    /// </summary>
    protected override void OnShow()
    {
        // The close button goes through MyClose, which notifies the server before closing.
        m_Btn_Close.onClick.AddListener(MyClose);//关闭

        // Static event subscriptions and the RoleManager event handle. OnDestroy removes them;
        // eventHandle is kept only for that removal.
        PlayerDataHolder.OnGoldChanged += RefreshCurrency;
        PlayerDataHolder.OnItemDataChanged += OnItemDataChanged;
        eventHandle = Manager<RoleManager>.Instance.OnEvent.Add(OnBankMessageEvent);



        // Fresh lists on each show, so selections and cached bank contents never carry over from
        // an earlier opening.
        saveItemBtnList = new List<Com_Item>();
        backpackItemBtnList = new List<Com_Item>();
        petStoreBtnList = new List<Com_PetListTog>();
        storePetInfo = new List<Proto_Bank_UpdatePet>();
        storeItemInfo = new List<Proto_Bank_UpdateItem>();
        multipleSaveList = new List<int>();
        multipleBackList = new List<int>();

        //道具托
        m_UTog_SaveItem.onValueChanged.AddListener((ison)=> {
            m_Obj_PetPanel.SetActive(false);
            m_Obj_itemPanel.SetActive(true);
            m_Obj_GoldPanel.SetActive(false);
        });
        m_UTog_SavePet.onValueChanged.AddListener((ison) => {//宠物托
            m_Obj_PetPanel.SetActive(true);
            m_Obj_itemPanel.SetActive(false);
            m_Obj_GoldPanel.SetActive(false);
            CleanBackSelect();
            CleanSaveSelect();
        });
        m_UTog_SaveMagicCoin.onValueChanged.AddListener((ison) => {//魔币托
            m_Obj_PetPanel.SetActive(false);
            m_Obj_itemPanel.SetActive(false);
            m_Obj_GoldPanel.SetActive(true);//魔币
            CleanBackSelect();
            CleanSaveSelect();
        });

        //初始化魔币托
        for (int i = 0; i < 10; i++)
        {
            // The first ten children of each keypad are its digit keys, and the transform name is
            // passed as the text to append. Side 0 is the left take-out pad; side 1 is the right
            // save pad.
            Transform key = m_Obj_leftNumKey.transform.GetChild(i);
            key.GetComponent<Button>().onClick.AddListener(() => {
                OnClickGoldKeyInput(0, key.name);
            });

            key = m_Obj_rightNumKey.transform.GetChild(i);
            key.GetComponent<Button>().onClick.AddListener(() => {
                OnClickGoldKeyInput(1, key.name);
            });
        }
        // The Clear and Sure buttons use the same side numbers as the keypads: 0 is take-out from
        // the bank, 1 is save into the bank.
        m_Btn_ClearRight.onClick.AddListener(() => {
            OnClickGoldKeyClear(1);
        });
        m_Btn_SureRight.onClick.AddListener(() => {
            OnClickGoldSure(1);
        });
        m_Btn_ClearLeft.onClick.AddListener(() => {
            OnClickGoldKeyClear(0);
        });
        m_Btn_SureLeft.onClick.AddListener(() => {
            OnClickGoldSure(0);
        });
        //整理仓库
        m_Btn_tidyBank.onClick.AddListener(() => {
            // Only sends the request. The reordered item list comes back later through
            // OnBankMessageEvent and RefreshUI.
            Manager<RoleManager>.Instance.SendBankMessage(bankType, m_Uid, "整理仓库");
        });
        //仓库增加格子
        m_Btn_AddPetStorage.onClick.AddListener(AddBankPetCell);

        //初始化背包道具格子
        for (int i = 0; i < 60; i++)
        {
            // Copies i into index so each closure keeps its own slot number. The 60 backpack slots
            // are spread over content children in groups of 20, so slots 0–19 go under child 0,
            // 20–39 under child 1 and 40–59 under child 2. The content therefore needs at least
            // three children.
            int index = i;
            var par = m_URollv_ScrollViewBackPack.content.GetChild(i / 20);
            var itemGo = GameObject.Instantiate(m_Com_item.collector.gameObject, par);
            var itemBtn = new Com_Item();
            itemBtn.InitGeneralObjects(itemGo);
            itemGo.SetActive(true);
            // SignInt stores the slot index on the button, and the double-click handler reads it
            // back from the PointerClickListener instead of capturing it.
            itemBtn.Button.onClick = delegate (GameObject a) {
                OnClickBagBtn(1, index);
            };
            itemBtn.Button.SignInt = index;
            itemBtn.Button.onDoubleClick = delegate (GameObject go) {
                OnDoubleClickBackPack(go.GetComponent<PointerClickListener>());
            };
            backpackItemBtnList.Add(itemBtn);
        }
        //仓库最大格子
        int bankItemTotal = 0;
        // The number of bank item slots comes from the config for the bank type. Any other bank
        // type gets zero slots, so its item grid stays empty.
        if (bankType == BANK_TYPE.PERSONAL_BANK)
        {
            TbRoleBankBaseConfig config = Manager<ConfigManager>.Instance.GetTbRoleBankBaseConfig();
            bankItemTotal = config.ITEMPOOLMAX;
        }
        else if (bankType == BANK_TYPE.ACCOUNT_BANK)
        {
            TbAccountBankBaseConfig config = Manager<ConfigManager>.Instance.GetTbAccountBankBaseConfig();
            bankItemTotal = config.ITEMPOOLMAX;
        }

        //初始化仓库道具格子
        for (int i = 0; i < bankItemTotal; i++)
        {
            // Each bank slot starts unlocked and empty until an item update message reaches
            // RefreshUI and sets its lock state and contents.
            int index = i;
            Com_Item m_Com_ItemLeft = new Com_Item();
            var itemGoLeft = GameObject.Instantiate(m_Com_Itemleft.collector.gameObject, m_URollv_ItemScrollLeft.content.transform);
            m_Com_ItemLeft = new Com_Item();
            m_Com_ItemLeft.InitGeneralObjects(itemGoLeft);
            itemGoLeft.SetActive(true);
            m_Com_ItemLeft.LockFlag = false;
            m_Com_ItemLeft.SetEmpty();
            m_Com_ItemLeft.m_Button.onClick.AddListener(() => {
                OnClickBagBtn(0, index);
            });
            m_Com_ItemLeft.m_Button.SignInt = index;
            // A double click records the slot in selectedSaveItem before OnDoubleClickStore runs.
            // AccountBankTakeOut reads that field later if a quantity picker opens.
            m_Com_ItemLeft.m_Button.SetDoubleClickListener(delegate (CustomButton go) {
                selectedSaveItem = index;
                OnDoubleClickStore(index);
            });
            saveItemBtnList.Add(m_Com_ItemLeft);
        }
        //初始化金币
        Color32 color = new Color32(142, 70, 15, 255);
        m_UITxt_WillSaveNum.SetNormalData(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_COINS, 0, color, false);
        m_UITxt_BagTotalNum.SetNormalData(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_COINS, 0, color, false);
        m_UITxt_WillTakeOutNum.SetNormalData(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_COINS, 0, color, false);
        m_UITxt_BankTotalNum.SetNormalData(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_COINS, 0, color, false);

        // Bottom buttons. Each one acts only when its own tab is active, as checked inside the
        // handler.
        m_Btn_Save.onClick.AddListener(OnClickSaveBtn);//存
        m_Btn_takeOutPet.onClick.AddListener(OnClickTakeOutPetBtn);//取出宠
        m_Btn_takeOutItem.onClick.AddListener(OnClickTakeOutItemBtn);//取
        m_Btn_TakeOutCoin.onClick.AddListener(OnClickTakeOutCoinBtn);//取

        //初始化标题
        string title = "";
        // Only the personal bank shows the tidy button. The take-out button is moved to fill the
        // gap, and each bank type gets its own title text.
        if (bankType == BANK_TYPE.PERSONAL_BANK)
        {
            m_Btn_tidyBank.gameObject.SetActive(true);
            m_Btn_takeOutItem.transform.rectTransform().anchoredPosition = new Vector2(134f, -248f);
            title = "银 行";
        }
        else if (bankType == BANK_TYPE.ACCOUNT_BANK)
        {
            m_Btn_tidyBank.gameObject.SetActive(false);
            m_Btn_takeOutItem.transform.rectTransform().anchoredPosition = new Vector2(11.9f, -248f);
            title = "账号银行";
        }
        else
        {
            title = "工会银行";
        }
        m_Txt_Title.text = title;
        // Turning the item tab on starts the panel on the item sub-panel.
        m_UTog_SaveItem.IsOn = true;

        // "0" marks an empty amount; OnClickGoldKeyInput replaces it with the first digit typed
        // instead of appending to it.
        m_UITxt_WillTakeOutNum.m_Txt_Money.text = "0";
        m_UITxt_WillSaveNum.m_Txt_Money.text = "0";
        // Registers OnChangeUid as the callback through which the chosen character's uid arrives.
        // All per-character data is loaded from there.
        m_Com_Mulit.Init(OnChangeUid, "", true);
    }

    /// <summary>
    /// Loads one character's currency, backpack slots and backpack pets, then the bank contents.
    /// For the personal bank it uses RoleManager's per-uid cache and sends a bank request when that
    /// cache is null. The account bank uses the shared accountBankData, and other types use an
    /// empty dictionary. Cached messages go through RefreshUI exactly like live replies. Selections
    /// are cleared afterwards because their indices belong to the previous character.
    /// </summary>
    void OnChangeUid(string uid)
    {
        m_Uid = uid;

        playerData = PlayerDataHolder.GetPlayerFromUid(uid);
        RefreshCurrency(m_Uid);
        OnItemDataChanged(m_Uid);
        RefreshPet(m_Uid);

        Dictionary<string, Proto_SC_Bank> dataDic = null;
        if (bankType == BANK_TYPE.PERSONAL_BANK)
        {
            dataDic = Manager<RoleManager>.Instance.GetBankDataByUid(uid);
            if (dataDic == null)
            {
                Manager<RoleManager>.Instance.SendBankMessage(bankType, m_Uid, "个人仓库");
            }
        }
        else if (bankType == BANK_TYPE.ACCOUNT_BANK)
        {
            dataDic = Manager<RoleManager>.Instance.accountBankData;
        }
        else
        {
            dataDic = new Dictionary<string, Proto_SC_Bank>();
        }
        

        if (dataDic != null)
        {
            foreach (var item in dataDic)
            {
                RefreshUI(item.Value);
            }
        }

        CleanBackSelect();
        CleanSaveSelect();

        m_Currency.SetUid(uid);
    }

    /// <summary>
    /// Teardown. Selections are cleared first, while the slot lists they index still exist. Then
    /// the slot widgets are cleared, the static events and the RoleManager handler are removed, and
    /// the cached messages are dropped.
    /// </summary>
    protected override void OnDestroy()
    {
        CleanBackSelect();
        CleanSaveSelect();

        for (int i = 0; i < saveItemBtnList.Count; i++)
        {
            saveItemBtnList[i].ClearGeneralObjects();
        }
        saveItemBtnList.Clear();
        saveItemBtnList = null;
        for (int i = 0; i < backpackItemBtnList.Count; i++)
        {
            backpackItemBtnList[i].ClearGeneralObjects();
        }
        backpackItemBtnList.Clear();
        backpackItemBtnList = null;
        foreach (var item in petStoreBtnList)
        {
            item.ClearGeneralObjects();
        }
        petStoreBtnList.Clear();
        petStoreBtnList = null;
        PlayerDataHolder.OnGoldChanged -= RefreshCurrency;
        PlayerDataHolder.OnItemDataChanged -= OnItemDataChanged;
        storePetInfo.Clear();
        storePetInfo = null;
        storeItemInfo.Clear();
        storeItemInfo = null;
        Manager<RoleManager>.Instance.OnEvent.Remove(eventHandle);
        playerData = null;
        m_ItemInfo = null;
        m_PetInfo = null;
    }

    /// <summary>
    /// Appends a digit to the amount on the given side and caps it at that side's total. Example:
    /// the bank total reads "500" and the take-out input reads "45"; pressing "7" gives "457",
    /// which is kept; pressing "0" next gives "4570", which exceeds 500, so the input becomes
    /// "500". A lone "0" is replaced, not appended to, so no leading zero appears.
    /// </summary>
    private void OnClickGoldKeyInput(int type, string keyName)
    {
        TextMeshProUGUI moneyTxt;
        TextMeshProUGUI totalTxt;
        if (type == 0)
        {
            moneyTxt = m_UITxt_WillTakeOutNum.m_Txt_Money;
            totalTxt = m_UITxt_BankTotalNum.m_Txt_Money;
        }
        else
        {
            moneyTxt = m_UITxt_WillSaveNum.m_Txt_Money;
            totalTxt = m_UITxt_BagTotalNum.m_Txt_Money;
        }
        if (moneyTxt.text == "0")
        {
            moneyTxt.text = keyName;
        }
        else
        {
            moneyTxt.text += keyName;
        }

        // Both texts are converted with ToInt before comparing, so the cap is numeric rather than
        // by string length.
        if (HexStringExtensions.ToInt(moneyTxt.text, 0) > HexStringExtensions.ToInt(totalTxt.text, 0))
        {
            moneyTxt.text = totalTxt.text;
        }
    }
    /// <summary>
    /// Resets only the typed amount on the given side. The totals are untouched.
    /// </summary>
    private void OnClickGoldKeyClear(int type)
    {
        if (type == 0)
        {
            m_UITxt_WillTakeOutNum.m_Txt_Money.text = "0";
        }
        else
        {
            m_UITxt_WillSaveNum.m_Txt_Money.text = "0";
        }
    }
    /// <summary>
    /// Sends a coin request for the typed amount: side 0 takes coins out of the bank, side 1 saves
    /// them. Amounts below 1 show a tip and send nothing. The input resets to "0" right after
    /// sending; the totals change only when the server's reply is handled by RefreshUI or
    /// RefreshCurrency.
    /// </summary>
    private void OnClickGoldSure(int type)
    {
        if (type == 0)
        {
            //取魔币
            int moneyNum = HexStringExtensions.ToInt(m_UITxt_WillTakeOutNum.m_Txt_Money.text, 0);
            if (moneyNum < 1)
            {
                Manager<NotifyManager>.Instance.Tip("请输入要取出的金额");
                return;
            }
            Manager<RoleManager>.Instance.SendBankMessage(bankType, m_Uid, "取魔币", 0, moneyNum);
            m_UITxt_WillTakeOutNum.m_Txt_Money.text = "0";
            
        }
        else
        {
            int num = HexStringExtensions.ToInt(m_UITxt_WillSaveNum.m_Txt_Money.text, 0);
            if (num < 1)
            {
                Manager<NotifyManager>.Instance.Tip("请输入要存入的金额");
                return;
            }
            Manager<RoleManager>.Instance.SendBankMessage(bankType, m_Uid, "存魔币", 0, num);
            //存魔币
            m_UITxt_WillSaveNum.m_Txt_Money.text = "0";
        }
    }

    /// <summary>
    /// Opens the item detail popup. Type 0 is a bank item, shown at x 218 with the take-out action.
    /// For an equipment item carrying the APPRAISAL flag, it shows a comparison when the character
    /// has an item equipped for the same Type. Type 1 is a backpack item, shown at x -218. It gets
    /// the put-in action only if the item passes the current bank's deposit filter; otherwise it
    /// opens with panel type NONE and no callback.
    /// </summary>
    private void InitItemInfo(int type, Proto_ItemData item)
    {
        Vector2 pos = Vector2.zero;
        if (type == 0)
        {
            pos = new Vector3(218f, 0);

            if (Manager<ItemManager>.Instance.IsEquip(item) && item.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL))
            {
                ItemData tempItem = Manager<ItemManager>.Instance.GetEuqipedItem(item.Type, m_Uid);
                if (tempItem == null)
                {
                    Manager<ItemManager>.Instance.ShowItem(item, pos, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), ITEM_INFO_PANEL_TYPE.WAREHOUSE_TAKEOUT, OnClickItemHouseUse);
                }
                else
                {
                    Manager<ItemManager>.Instance.ShowEuqipCompare(item, tempItem.data, ITEM_INFO_PANEL_TYPE.WAREHOUSE_TAKEOUT, OnClickItemHouseUse);
                }
            }
            else
            {
                Manager<ItemManager>.Instance.ShowItem(item, pos, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), ITEM_INFO_PANEL_TYPE.WAREHOUSE_TAKEOUT, OnClickItemHouseUse);
            }
           
        }
        else
        {
            pos = new Vector3(-218f, 0);
            if (bankType == BANK_TYPE.ACCOUNT_BANK)
            {
                // Deposit filter: the account bank rejects LOGOUT_PASS, DICE_PASS and item type
                // 60. The personal bank rejects LOGOUT_PASS and type 60.
                if (!item.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_LOGOUT_PASS) && !item.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_DICE_PASS) && item.Type != 60)
                {
                    Manager<ItemManager>.Instance.ShowItem(item, pos, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), ITEM_INFO_PANEL_TYPE.WAREHOUSE_PUTIN, OnClickItemHouseUse);
                    return;
                }
            }
            else
            {
                if (!item.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_LOGOUT_PASS) && item.Type != 60)
                {
                    Manager<ItemManager>.Instance.ShowItem(item, pos, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), ITEM_INFO_PANEL_TYPE.WAREHOUSE_PUTIN, OnClickItemHouseUse);
                    return;
                }
            }
            Manager<ItemManager>.Instance.ShowItem(item, pos, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), ITEM_INFO_PANEL_TYPE.NONE);
        }
    }

    /// <summary>
    /// Single click on a slot; type 0 is the bank side, type 1 the backpack side. Clicking a slot
    /// that is already selected deselects it and closes the detail popup. Selecting a slot clears
    /// the other side's selection first.
    /// </summary>
    private void OnClickBagBtn(int type, int index)
    {
        if (type == 0)
        {
            Com_Item itemBtn = saveItemBtnList[index];
            // A locked bank slot sends a grid-expansion request instead of selecting.
            if (itemBtn.LockFlag == true)
            {
                AddBankItemCell();
                return;
            }
            // Only bank slots showing an item icon or the pray icon react; empty slots are
            // ignored.
            if (itemBtn.m_Img_Icon.enabled || itemBtn.m_Obj_PrayIcon.activeSelf)
            {
                if (multipleBackList.Count > 0)
                {
                    CleanBackSelect();
                    selectedBackPackItem = -1;
                }
                if (multipleSaveList.Contains(index))//再次点击取消选中
                {
                    saveItemBtnList[index].m_Obj_Select.SetActive(false);
                    multipleSaveList.Remove(index);
                    selectedSaveItem = -1;
                    Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.EXIT_ITEMINFO, null);
                }
                else
                {
                    // A slot past the end of storeItemInfo has no stored item to look up, so it is
                    // not selected. A selected bank item asks the server for details, and the
                    // popup opens when that reply reaches RefreshUI.
                    if (index < storeItemInfo.Count)
                    {
                        selectedSaveItem = index;
                        saveItemBtnList[index].m_Obj_Select.SetActive(true);
                        multipleSaveList.Add(index);

                        //点击显示道具详情
                        Manager<RoleManager>.Instance.SendBankMessage(bankType, m_Uid, "获取道具信息", storeItemInfo[index].Index);
                    }
                }
            }
        }
        else
        {
            // Backpack slots at or above itemGridNum are ignored. Slot i reads itemList[i + 8], so
            // slot 0 shows entry 8.
            if (index >= playerData.itemGridNum)
            {
                return;
            }

            var itemList = PlayerDataHolder.GetItemDatasFromUid(m_Uid);
            ItemData item = itemList[index + 8];
            if (item != null && item.useFlag == 1)
            {
                if (multipleSaveList.Count > 0)
                {
                    CleanSaveSelect();
                    selectedSaveItem = -1;
                }
                if (multipleBackList.Contains(index))//再次点击取消选中
                {
                    backpackItemBtnList[index].m_Obj_Select.SetActive(false);
                    multipleBackList.Remove(index);
                    selectedBackPackItem = -1;
                    Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.EXIT_ITEMINFO, null);
                }
                else
                {
                    // Only items that pass the deposit filter join the backpack multi-selection.
                    // Filtered items still open an info popup below.
                    if ((bankType == BANK_TYPE.ACCOUNT_BANK && (!item.data.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_LOGOUT_PASS) && !item.data.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_DICE_PASS) && item.data.Type != 60)) || (bankType == BANK_TYPE.PERSONAL_BANK &&  (!item.data.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_LOGOUT_PASS) && item.data.Type != 60)))
                    {
                        backpackItemBtnList[index].m_Obj_Select.SetActive(true);
                        multipleBackList.Add(index);
                        selectedBackPackItem = index;
                    }
                }

                // The popup is shown both when selecting and when deselecting. For a filtered
                // item, InitItemInfo opens it without the put-in action.
                InitItemInfo(type, item.data);
            }
        }
    }

    /// <summary>
    /// Sends one pet request. Type 0 takes a pet out and turns the row index into the stored pet's
    /// Index through storePetInfo. Type 1 deposits and sends the index unchanged. A negative index,
    /// meaning nothing is selected, sends nothing.
    /// </summary>
    private void OnClickPetHouseUse(int type, int index)
    {
        if (index < 0)
        {
            return;
        }
        if (type == 0)//取
        {
            Manager<RoleManager>.Instance.SendBankMessage(bankType, m_Uid, "取宠物", storePetInfo[index].Index);
        }
        else//存自己的时：type=1 , index=宠物序号
        {
            Manager<RoleManager>.Instance.SendBankMessage(bankType, m_Uid, "存宠物", index);
        }
    }

    /// <summary>
    /// Action callback from the item popup; the type and index arguments are not read. A backpack
    /// selection deposits every selected item through OnClickSaveBtn. For a bank selection, the
    /// personal bank takes out every selected item. Other banks open a quantity picker for stacks
    /// over 1, which calls AccountBankTakeOut. Single items are sent at once with their Index.
    /// </summary>
    void OnClickItemHouseUse(ITEM_INFO_CLICK_TYPE type, int index)
    {
        if (selectedBackPackItem != -1)//多选框
        {
            OnClickSaveBtn();
        }
        else if (selectedSaveItem != -1)//选中了道具
        {
            if (bankType == BANK_TYPE.PERSONAL_BANK)//个人仓库取出 
            {
                OnClickTakeOutItemBtn();
            }
            else
            {
                Proto_Bank_UpdateItem item = storeItemInfo[selectedSaveItem];
                if (item.Pile > 1)
                {
                    Manager<NotifyManager>.Instance.ShowSelectNum("请选择要取出的数量", "取出物品", "取出数量：", item.Pile, AccountBankTakeOut, defaultNum : "1");
                }
                else
                {
                    List<int> list = new List<int>() { item.Index };
                    Manager<RoleManager>.Instance.SendBankMessage(bankType, m_Uid, "取道具", selectedSaveItem, 0, list);
                    CleanSaveSelect();
                }
            }
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("未选中道具");
        }
    }

    //更新魔币
    private void RefreshCurrency(string uid)
    {
        // Skips updates for other characters and does nothing while the panel's GameObject is
        // inactive. The save amount resets because the bag total it was capped against has
        // changed.
        if (uid != m_Uid)
        {
            return;
        }
        if (gameObject.activeSelf)
        {
            m_UITxt_BagTotalNum.m_Txt_Money.text = playerData.unBindGold.ToString();
            m_UITxt_WillSaveNum.m_Txt_Money.text = "0";
        }
    }

    /// <summary>
    /// Redraws every backpack slot for the current character. Slot i is locked when i + 8 is not
    /// below itemGridNum; for example, itemGridNum 28 unlocks slots 0–19 and locks 20 onward.
    /// UseFlag is false for items that fail the current bank's deposit filter, the same filter as
    /// in OnClickBagBtn and InitItemInfo.
    /// </summary>
    private void OnItemDataChanged(string uid)
    {
        if (uid != m_Uid)
        {
            return;
        }
        if (gameObject.activeSelf)
        {
            for (int i = 0; i < backpackItemBtnList.Count; i++)
            {
                Com_Item itemBtn = backpackItemBtnList[i];
                if (i + 8 < playerData.itemGridNum)
                {
                    itemBtn.LockFlag = false;
                }
                else
                {
                    itemBtn.LockFlag = true;
                }
                var itemList = PlayerDataHolder.GetItemDatasFromUid(uid);
                var item = itemList[i + 8];
                itemBtn.SetData(item, true, false, true);

                if (item != null && item.useFlag == 1)
                {
                    if (bankType == BANK_TYPE.PERSONAL_BANK && (item.data.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_LOGOUT_PASS)))
                    {
                        itemBtn.UseFlag = false;
                    }
                    else
                    {
                        if (bankType == BANK_TYPE.ACCOUNT_BANK)
                        {
                            if (item.data.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_DICE_PASS) || item.data.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_LOGOUT_PASS))
                            {
                                itemBtn.UseFlag = false;
                                // The item is already marked unusable, so the rest of the checks
                                // for this slot are skipped.
                                continue;
                            }
                        }

                        if (item.data.Type == 60)
                        {
                            itemBtn.UseFlag = false;
                        }
                        else
                        {
                            itemBtn.UseFlag = true;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Loads the character's pets into the backpack pet list. A single click there records
    /// selectBackPet, and a double click deposits that pet.
    /// </summary>
    private void RefreshPet(string uid)
    {
        m_Com_PetBack.InitPanel(uid);//仓库
        m_Com_PetBack.OnChangeSelect = delegate(int index) {
            OnClickPet(1, index);
        };
        m_Com_PetBack.OnDoubleClickCallback = delegate(int index) {
            OnClickPetHouseUse(1, index);
        };
    }
    

    /// <summary>
    /// RoleManager event handler. BANK_MESSAGE payloads are drawn directly. An ACCOUNT_BANK message
    /// of the grid-info type carries only item and pet grid sizes. Those sizes are patched into the
    /// last stored update messages, which are redrawn only when a size changed. This requires
    /// m_ItemInfo and m_PetInfo to have been set by an earlier update.
    /// </summary>
    private void OnBankMessageEvent(ROLE_TYPE_EVENT type, object obj)
    {
        if (type == ROLE_TYPE_EVENT.BANK_MESSAGE)
        {
            Proto_SC_Bank info = obj as Proto_SC_Bank;
            RefreshUI(info);
        }
        else if (type == ROLE_TYPE_EVENT.ACCOUNT_BANK)
        {
            Proto_SC_Bank info = obj as Proto_SC_Bank;
            if (info.Type == "仓库信息")
            {
                if (m_ItemInfo.GridNum != info.AitemSize)
                {
                    m_ItemInfo.GridNum = info.AitemSize;
                    RefreshUI(m_ItemInfo);
                }
                if (m_PetInfo.GridNum != info.ApetSize)
                {
                    m_PetInfo.GridNum = info.ApetSize;
                    RefreshUI(m_PetInfo);
                }
            }
            else
            {
                RefreshUI(info);
            }
        }
    }

    /// <summary>
    /// Draws one bank message, chosen by its Type string. For the personal bank, messages whose
    /// KUid is another character are dropped; account bank messages are always accepted. Account
    /// bank pet and item details arrive as encoded bytes and are decoded with NetManager.ReadMsg;
    /// the personal bank sends them as typed fields.
    /// </summary>
    private void RefreshUI(Proto_SC_Bank info)
    {
        if (bankType == BANK_TYPE.PERSONAL_BANK)
        {
            if (info.KUid != m_Uid)
            {
                return;
            }
        }
        if (info.Type == "更新魔币")//更新
        {
            // A coin update only replaces the bank total text. The typed take-out amount is not
            // capped again here.
            m_UITxt_BankTotalNum.m_Txt_Money.text = info.PickTotalNum.ToString();
        }
        else if (info.Type == "更新道具")//更新
        {
            m_ItemInfo = info;
            storeItemInfo = info.UpdateItem.ToList();
            // Count label as stored/grid: 12 items in a 40-slot grid shows "12/40".
            m_Txt_ItemGridNum.text = info.UpdateItem.Count.ToString() + "/" + info.GridNum.ToString();

            // Slots below GridNum are unlocked and filled from UpdateItem[i], or emptied past the
            // end of the list. Slots at or above GridNum are locked with a blank count. Because
            // slot i shows UpdateItem[i], storeItemInfo[i] later matches the clicked slot.
            for (int i = 0; i < saveItemBtnList.Count; i++)
            {
                Com_Item itemBtn = saveItemBtnList[i];
                if (i < info.GridNum)
                {
                    itemBtn.LockFlag = false;
                    if (i < info.UpdateItem.Count)
                    {
                        itemBtn.SetData(info.UpdateItem[i], true);
                    }
                    else
                    {
                        itemBtn.SetEmpty();
                    }
                }
                else
                {
                    itemBtn.LockFlag = true;
                    itemBtn.m_Txt_Num.text = "";
                }
            }
            // Closes any open detail popup, since item positions may have shifted under it.
            Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.EXIT_ITEMINFO, null);
            
        }
        else if (info.Type == "宠物信息")//点击宠物显示宠物属性
        {
            if (bankType == BANK_TYPE.PERSONAL_BANK)
            {
                // Pet detail reply; it opens the pet popup at the screen origin.
                Manager<PetManager>.Instance.ShowPet(info.PetInfo, Vector2.zero);
            }
            else if (bankType == BANK_TYPE.ACCOUNT_BANK)
            {
                Proto_PetInfo petInfoPro = NetManager.ReadMsg<Proto_PetInfo>(info.PetByte.ToByteArray());
                Manager<PetManager>.Instance.ShowPet(petInfoPro, Vector2.zero);
            }
        }
        else if (info.Type == "更新宠物")//存入宠物时，仓库宠物栏更新
        {
            // Stores the message so a later grid-size message can patch its GridNum.
            m_PetInfo = info;
            storePetInfo = info.UpdatePet.ToList();
            m_Txt_PetGridNum.text = info.UpdatePet.Count.ToString() + "/" + info.GridNum.ToString();

            //为了重新刷到新的位置，临时先将全部格子隐藏
            for (int p = 0; p < petStoreBtnList.Count; p++)
            {
                petStoreBtnList[p].collector.gameObject.SetActive(false);
                petStoreBtnList[p].Toggle.isOn = false;
                selectBankPet = -1;
            }
            for (int p = 0; p < info.UpdatePet.Count; p++)
            {
                int index = p;
                Com_PetListTog itemTog;
                // Reuses the pooled row at this position, or clones the template row into the
                // scroll content when the pool is too short.
                if (index < petStoreBtnList.Count)
                {
                    itemTog = petStoreBtnList[index];
                }
                else
                {
                    itemTog = new Com_PetListTog();
                    var pGo = GameObject.Instantiate(m_Com_PetListTog.collector.gameObject, m_URollv_PetScrollviewLeft.content);
                    itemTog.InitGeneralObjects(pGo);
                    petStoreBtnList.Add(itemTog);
                }

                // On the personal bank, double clicking a row takes out that row's pet by its
                // captured index. On the account bank, the double click takes out whichever pet
                // selectBankPet holds at that moment.
                if (bankType == BANK_TYPE.PERSONAL_BANK)
                {
                    itemTog.SetData(info.UpdatePet[index].Pet, delegate (object obj) {
                        OnClickPet(0, index);
                    } , delegate (object obj) {
                        OnClickPetHouseUse(0, index);
                    });
                }
                else if (bankType == BANK_TYPE.ACCOUNT_BANK)
                {
                    Proto_PetInfo petInfoPro = NetManager.ReadMsg<Proto_PetInfo>(info.UpdatePet[index].PetBytes.ToByteArray());

                    itemTog.SetData(petInfoPro, delegate (object obj) {
                        OnClickPet(0, index);
                    } , delegate (object obj) {
                        OnClickPetHouseUse(0, selectBankPet);
                    });
                }
                itemTog.collector.gameObject.SetActive(true);

                // Sets the first row's toggle on after the rows are refreshed.
                if (index == 0)
                {
                    itemTog.Toggle.IsOn = true;
                }
            }
        }
        else if (info.Type == "更新道具详细信息")
        {
            // Reply to the detail request sent when a bank item is selected in OnClickBagBtn. It
            // opens the bank-side popup through InitItemInfo with type 0.
            if (bankType == BANK_TYPE.PERSONAL_BANK)
            {
                InitItemInfo(0, info.ItemDetail);
            }
            else if (bankType == BANK_TYPE.ACCOUNT_BANK)
            {
                Proto_ItemData itemInfoPro = NetManager.ReadMsg<Proto_ItemData>(info.ItemByte.ToByteArray());
                InitItemInfo(0, itemInfoPro);
            }
        }
    }

    //新开格子
    private void AddBankItemCell()
    {
        // Only sends the expansion request. The new GridNum arrives in a later update message.
        Manager<RoleManager>.Instance.SendBankMessage(bankType, m_Uid, "道具仓库扩展");
    }

    //新开格子
    private void AddBankPetCell()
    {
        Manager<RoleManager>.Instance.SendBankMessage(bankType, m_Uid, "宠物仓库扩展");
    }

    /// <summary>
    /// Save button, acting on the active tab. Items: each selected backpack slot s maps to
    /// itemList[s + 8], and all their Index values go in one request. Pets: deposits selectBackPet.
    /// Coins: same as the right Sure button.
    /// </summary>
    private void OnClickSaveBtn()
    {
        if (m_UTog_SaveItem.isOn)
        {
            if (multipleBackList.Count > 0)
            {
                var itemList = PlayerDataHolder.GetItemDatasFromUid(m_Uid);
                List<int> itemIndex = new List<int>();
                for (int i = 0; i < multipleBackList.Count; i++)
                {
                    ItemData itemData = itemList[multipleBackList[i] + 8];
                    itemIndex.Add(itemData.data.Index);
                }
                Manager<RoleManager>.Instance.SendBankMessage(bankType, m_Uid, "存道具", 0, 0, itemIndex);
                CleanBackSelect();
            }
            else
            {
                Manager<NotifyManager>.Instance.Tip("请先选择要存入的物品");
            }
        }
        else if (m_UTog_SavePet.isOn)
        {
            int index = selectBackPet;
            if (index == -1)
            {
                Manager<NotifyManager>.Instance.Tip("请先选择要存入的宠物");
                return;
            }
            OnClickPetHouseUse(1, index);
        }
        else if (m_UTog_SaveMagicCoin.isOn)
        {
            OnClickGoldSure(1);
        }
    }

    /// <summary>
    /// Takes out the selected bank pet, and only while the pet tab is active. With no selection it
    /// shows a tip and sends nothing.
    /// </summary>
    private void OnClickTakeOutPetBtn()
    {
        if (m_UTog_SavePet.isOn)
        {
            if (selectBankPet == -1)
            {
                Manager<NotifyManager>.Instance.Tip("请先选择要取出的宠物");
                return;
            }
            OnClickPetHouseUse(0, selectBankPet);
        }
    }

    /// <summary>
    /// Sends the Index of every selected bank slot in one take-out request, then clears the bank
    /// selection without waiting for the reply.
    /// </summary>
    private void OnClickTakeOutItemBtn()
    {
        if (m_UTog_SaveItem.isOn)
        {
            if (multipleSaveList.Count > 0)
            {
                List<int> itemIndex = new List<int>();
                for (int i = 0; i < multipleSaveList.Count; i++)
                {
                    Proto_Bank_UpdateItem itemData = storeItemInfo[multipleSaveList[i]];
                    itemIndex.Add(itemData.Index);
                }
                Manager<RoleManager>.Instance.SendBankMessage(bankType, m_Uid, "取道具", 0, 0, itemIndex);
                CleanSaveSelect();
            }
            else
            {
                Manager<NotifyManager>.Instance.Tip("请先选择要取出的物品");
            }
        }
    }

    /// <summary>
    /// Same as the left Sure button, but only while the coin tab is active.
    /// </summary>
    private void OnClickTakeOutCoinBtn()
    {
        if (m_UTog_SaveMagicCoin.isOn)
        {
            OnClickGoldSure(0);
        }
    }

    /// <summary>
    /// Hides the marker on every selected backpack slot and empties the list. selectedBackPackItem
    /// resets even when the list was already empty.
    /// </summary>
    private void CleanBackSelect()
    {
        if (multipleBackList.Count > 0)
        {
            for (int i = 0; i < multipleBackList.Count; i++)
            {
                int index = multipleBackList[i];
                backpackItemBtnList[index].m_Obj_Select.SetActive(false);
            }
            multipleBackList.Clear();
        }
        selectedBackPackItem = -1;
    }

    /// <summary>
    /// The bank-side counterpart of CleanBackSelect: it hides bank slot markers, empties
    /// multipleSaveList and resets selectedSaveItem.
    /// </summary>
    private void CleanSaveSelect()
    {
        if (multipleSaveList.Count > 0)
        {
            for (int i = 0; i < multipleSaveList.Count; i++)
            {
                int index = multipleSaveList[i];
                saveItemBtnList[index].m_Obj_Select.SetActive(false);
            }
            multipleSaveList.Clear();

        }
        selectedSaveItem = -1;
    }

    /// <summary>
    /// Sends the close message over LSSPROTO_ACCOUNT_BANK_FUNC whatever the bank type is, then
    /// closes the panel.
    /// </summary>
    private void MyClose()
    {
        Proto_CS_Bank proto = new Proto_CS_Bank();
        proto.Type = "关闭银行";
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_ACCOUNT_BANK_FUNC, proto);
        Close();
    }

    /// <summary>
    /// Quantity picker callback: num is the amount chosen. It reads selectedSaveItem at confirm
    /// time, so if the selection was cleared in the meantime, nothing is sent.
    /// </summary>
    void AccountBankTakeOut(int num)
    {
        if (selectedSaveItem != -1)
        {
            int slot = storeItemInfo[selectedSaveItem].Index;
            List<int> list = new List<int>() { slot };
            Manager<RoleManager>.Instance.SendBankMessage(bankType, m_Uid, "取道具", 0, num, list);
            CleanSaveSelect();
        }
    }

    /// <summary>
    /// Double click on a backpack slot deposits that one item at once; the slot number comes from
    /// SignInt, and slot i maps to itemList[i + 8]. Items failing the LOGOUT_PASS or DICE_PASS
    /// rules show a tip instead. Any bank selection is cleared first, and the slot is dropped from
    /// the multi-selection so a later Save does not send it again.
    /// </summary>
    private void OnDoubleClickBackPack(PointerClickListener p)
    {
        int i = p.SignInt;
        var itemList = PlayerDataHolder.GetItemDatasFromUid(m_Uid);
        ItemData item = itemList[i + 8];
        if (item != null && item.useFlag == 1)
        {
            if (multipleSaveList.Count > 0)
            {
                CleanSaveSelect();
                selectedSaveItem = -1;
            }

            selectedBackPackItem = -1;
            if (bankType == BANK_TYPE.ACCOUNT_BANK)
            {
                if (item.data.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_LOGOUT_PASS) || item.data.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_DICE_PASS))
                {
                    Manager<NotifyManager>.Instance.Tip("这个道具不能存银行哦！");
                    return;
                }
            }
            if (bankType == BANK_TYPE.PERSONAL_BANK && item.data.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_LOGOUT_PASS))
            {
                Manager<NotifyManager>.Instance.Tip("这个道具不能存银行哦！");
                return;
            }
            if (multipleBackList.Contains(i))
            {
                backpackItemBtnList[i].m_Obj_Select.SetActive(false);
                multipleBackList.Remove(i);
            }

            List<int> list = new List<int>
            { item.data.Index };
            Manager<RoleManager>.Instance.SendBankMessage(bankType, m_Uid, "存道具", 0, 0, list);
        }
    }


    /// <summary>
    /// Double click on a bank slot takes that one item out. The personal bank sends it at once.
    /// Other banks open the quantity picker for stacks over 1 and otherwise send it at once. Slots
    /// past storeItemInfo are ignored after the selection clean-up.
    /// </summary>
    private void OnDoubleClickStore(int signInt)
    {
        int index = signInt;
        Com_Item itemBtn = saveItemBtnList[index];
        if (itemBtn.m_Img_Icon.enabled || itemBtn.m_Obj_PrayIcon.activeSelf)
        {
            if (multipleBackList.Count > 0)
            {
                CleanBackSelect();
                selectedBackPackItem = -1;
            }

            if (multipleSaveList.Contains(index))//再次点击取消选中
            {
                saveItemBtnList[index].m_Obj_Select.SetActive(false);
                multipleSaveList.Remove(index);
            }
            if (index >= storeItemInfo.Count)
            {
                return;
            }

            Proto_Bank_UpdateItem item = storeItemInfo[index];
            if (bankType == BANK_TYPE.PERSONAL_BANK)
            {
                List<int> list = new List<int>
                { item.Index };
                Manager<RoleManager>.Instance.SendBankMessage(bankType, m_Uid, "取道具", 0, 0, list);
                CleanSaveSelect();
            }
            else
            {
                if (item.Pile > 1)
                {
                    Manager<NotifyManager>.Instance.ShowSelectNum("请选择要取出的数量", "取出物品", "取出数量：", item.Pile, AccountBankTakeOut, defaultNum : "1");
                }
                else
                {
                    List<int> list = new List<int>
                    { item.Index };
                    Manager<RoleManager>.Instance.SendBankMessage(bankType, m_Uid, "取道具", 0, 0, list);
                    CleanSaveSelect();
                }
            }
        }
    }

    /// <summary>
    /// Records a pet selection: type 0 is a bank row, setting selectBankPet; type 1 is a backpack
    /// pet, setting selectBackPet.
    /// </summary>
    private void OnClickPet(int type, int index)
    {
        if (type == 0)
        {
            selectBankPet = index;
        }
        else
        {
            selectBackPet = index;
        }
    }
}
