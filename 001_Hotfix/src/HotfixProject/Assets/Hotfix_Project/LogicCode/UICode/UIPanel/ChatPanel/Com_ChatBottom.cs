/*
 * Drives the bottom drawer of a chat panel, which offers tabs for emoji, pet sharing, item sharing
 * and message history. InitGeneralObjects binds the prefab references by slot and then runs
 * OnInit, which builds the pools, subscribes to chat, role and player-data events, and starts the
 * drawer hidden. ShowBottom picks a tab and refreshes only that tab's data for the current Uid.
 * Picks from any tab end in AddEmoji or OnClickHistory, which route the text or message by the
 * CHAT_PANEL_TYPE given to Init. Pet and item picks also add an entry to the chat manager's shared
 * inputAttachServerList. ClearGeneralObjects undoes the subscriptions and pools.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text.RegularExpressions;
using Hotfix.Core;

public class Com_ChatBottom : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/chatpanel/com_chatbottom.prefab";

    public ReferenceCollector collector = null;
    public CustomButton m_Btn_HideChatBottom = null;
    public CustomToggle m_Tog_Menu1 = null;
    public CustomToggle m_Tog_Menu2 = null;
    public CustomToggle m_Tog_Menu3 = null;
    public CustomToggle m_Tog_Menu4 = null;
    public CustomButton m_Btn_Open = null;
    public GameObject m_Obj_Bg = null; //Bg
    public GameObject m_Obj_Emoji = null; //Emoji
    public LoopGridScroll m_GRoll_Emoji = null;
    public GameObject m_Obj_Pet = null; //Pet
    public Com_PetHeadBtn m_Com_PetHeadBtn1 = null;
    public Com_PetHeadBtn m_Com_PetHeadBtn2 = null;
    public Com_PetHeadBtn m_Com_PetHeadBtn3 = null;
    public Com_PetHeadBtn m_Com_PetHeadBtn4 = null;
    public Com_PetHeadBtn m_Com_PetHeadBtn5 = null;
    public GameObject m_Obj_NoPet = null; //NoPet
    public Com_Back m_Com_Back = null;
    public GameObject m_Obj_History = null; //History
    public LoopGridScroll m_GRoll_History = null;


    /// <summary>
    /// Handles returned when subscribing in OnInit; OnClear passes them back to Remove to
    /// unsubscribe.
    /// </summary>
    private MEventHandle                                    m_Mevent      = null;
    private MEventHandle                                    m_RoleMevent  = null;
    /// <summary>
    /// The three pools are keyed by the instance ID of a recycled scroll cell, so each cell
    /// GameObject gets one wrapper that is rebound rather than rebuilt.
    /// </summary>
    private Dictionary<int, Com_Emoji>                      m_EmojiPool   = null;
    private Dictionary<int, Com_Item>                       m_ItemPool    = null;
    private Dictionary<int, CustomButton>                   m_HistoryPool = null;
    private Com_PetHeadBtn[]                                m_Pets        = null;
    /// <summary>
    /// Maps an item-grid cell index to an index into the player's item data.
    /// </summary>
    private List<int>                                       m_Items       = null;
    private List<ChatMessageInfo>                           m_History     = null;
    /// <summary>
    /// Set by Init; decides where AddEmoji and OnClickHistory send their results, and stays NORMAL
    /// until Init is called.
    /// </summary>
    private CHAT_PANEL_TYPE                                 panelType     = CHAT_PANEL_TYPE.NORMAL;
    private Action<string>                                  m_ClickEmoji  = null;
    private Action<ChatMessageInfo>                         m_HistoryCallback  = null;
    /// <summary>
    /// Player whose pets, items and history are shown; the Uid property setter refreshes the open
    /// tab when it changes.
    /// </summary>
    private string m_Uid;

    public bool isHide { get; private set; }

    /// <summary>
    /// Tab currently selected; starts as ChatFace, so a Uid change before any ShowBottom call
    /// refreshes nothing.
    /// </summary>
    private EChatBottomPanelType curBottomPanelType = EChatBottomPanelType.ChatFace;

    /// <summary>
    /// Resting position captured in OnInit; HideMe offsets from it and ShowBottom restores it.
    /// </summary>
    Vector3 localPos;
    void OnInit()
    {
        m_Uid = PlayerDataHolder.MainPlayerUid;
        m_ItemPool  = new Dictionary<int, Com_Item>();
        m_HistoryPool  = new Dictionary<int, CustomButton>();
        m_Items     = new List<int>();
        // The slot order here must match the pet toggles, because the toggle listener passes the
        // array index to OnClickPet.
        m_Pets = new Com_PetHeadBtn[5];
        m_History = new List<ChatMessageInfo>();
        m_Pets[0] = m_Com_PetHeadBtn1;
        m_Pets[1] = m_Com_PetHeadBtn2;
        m_Pets[2] = m_Com_PetHeadBtn3;
        m_Pets[3] = m_Com_PetHeadBtn4;
        m_Pets[4] = m_Com_PetHeadBtn5;

        m_EmojiPool = new Dictionary<int, Com_Emoji>();
        m_Mevent = Manager<ChatManager>.Instance.OnEvent.Add(OnEvent);
        m_RoleMevent = Manager<RoleManager>.Instance.OnEvent.Add(OnMainPlayerChange);
        m_GRoll_Emoji.OnCellValid = OnEMojiCellCallback;
        m_GRoll_History.OnCellValid = OnHistoryCellCallback;
        for (int i = 0; i < m_Pets.Length; i++)
        {
            // Copies the loop variable so each closure keeps its own slot number; capturing i
            // directly would give every listener the final value of 5.
            int index = i;
            m_Pets[i].Toggle.onValueChanged.AddListener((bool ison) =>
            {
                // Only the switch to on triggers a share, so turning a toggle off does nothing.
                if (ison)
                {
                    OnClickPet(index);
                }
            });
        }

        PlayerDataHolder.OnPetDataChanged += OnPetDataChanged;
        PlayerDataHolder.OnItemDataChanged += OnItemDataChanged;
        m_Obj_Emoji.SetActive(true);

        // Captured before HideMe changes the position, so ShowBottom can put the drawer back at
        // its prefab position.
        localPos = collector.transform.localPosition;
        m_Btn_HideChatBottom.onClick.AddListener(HideMe);
        // Starts hidden by moving rather than deactivating, then activates the root so the drawer
        // can be shown without re-enabling it.
        HideMe();
        collector.gameObject.SetActive(true);
    }

    void OnClear()
    {
        // Unsubscribes the static events first; otherwise PlayerDataHolder would keep calling into
        // this cleared instance.
        PlayerDataHolder.OnItemDataChanged -= OnItemDataChanged;
        PlayerDataHolder.OnPetDataChanged -= OnPetDataChanged;
    
        m_Pets = null;
        Manager<ChatManager>.Instance.OnEvent.Remove(m_Mevent);
        Manager<RoleManager>.Instance.OnEvent.Remove(m_RoleMevent);
        m_Mevent = null;

        foreach (var item in m_EmojiPool)
        {
            item.Value.ClearGeneralObjects();
        }
        m_EmojiPool.Clear();
        m_EmojiPool = null;

        foreach (var item in m_ItemPool)
        {
            item.Value.ClearGeneralObjects();
        }
        m_ItemPool.Clear();
        m_ItemPool = null;

        m_HistoryPool.Clear();
        m_HistoryPool = null;

        // The scroll views are destroyed here, so OnClear must run before ClearGeneralObjects
        // nulls their fields.
        m_GRoll_Emoji.Destroy();
        m_GRoll_History.Destroy();

        m_Items.Clear();
        m_Items = null;
        m_ClickEmoji = null;
        m_History = null;
        m_Uid = "";
        m_HistoryCallback = null;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Does nothing when the object has no ReferenceCollector.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Each ReferenceMap slot is cast to a fixed type, so the collector's order must match these
    /// indexes exactly. Slots 10 to 14 and 16 are nested collectors wrapped in their own
    /// components. OnInit runs last because it uses all of these fields.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] arr = collector.ReferenceMap;
        m_Btn_HideChatBottom = (CustomButton)arr[0];
        m_Tog_Menu1 = (CustomToggle)arr[1];
        m_Tog_Menu2 = (CustomToggle)arr[2];
        m_Tog_Menu3 = (CustomToggle)arr[3];
        m_Tog_Menu4 = (CustomToggle)arr[4];
        m_Btn_Open = (CustomButton)arr[5];
        m_Obj_Bg = (GameObject)arr[6]; //Bg
        m_Obj_Emoji = (GameObject)arr[7]; //Emoji
        m_GRoll_Emoji = (LoopGridScroll)arr[8];
        m_Obj_Pet = (GameObject)arr[9]; //Pet
        m_Com_PetHeadBtn1 = new Com_PetHeadBtn();
        m_Com_PetHeadBtn1.InitGeneralObjects((ReferenceCollector)arr[10]);
        m_Com_PetHeadBtn2 = new Com_PetHeadBtn();
        m_Com_PetHeadBtn2.InitGeneralObjects((ReferenceCollector)arr[11]);
        m_Com_PetHeadBtn3 = new Com_PetHeadBtn();
        m_Com_PetHeadBtn3.InitGeneralObjects((ReferenceCollector)arr[12]);
        m_Com_PetHeadBtn4 = new Com_PetHeadBtn();
        m_Com_PetHeadBtn4.InitGeneralObjects((ReferenceCollector)arr[13]);
        m_Com_PetHeadBtn5 = new Com_PetHeadBtn();
        m_Com_PetHeadBtn5.InitGeneralObjects((ReferenceCollector)arr[14]);
        m_Obj_NoPet = (GameObject)arr[15]; //NoPet
        m_Com_Back = new Com_Back();
        m_Com_Back.InitGeneralObjects((ReferenceCollector)arr[16]);
        m_Obj_History = (GameObject)arr[17]; //History
        m_GRoll_History = (LoopGridScroll)arr[18];

        OnInit();
    }

    public void ClearGeneralObjects() {
        // Runs OnClear before the fields are nulled, because OnClear still needs the scroll views
        // and pools.
        OnClear();
        this.collector = null;
        m_Btn_HideChatBottom = null;
        m_Tog_Menu1 = null;
        m_Tog_Menu2 = null;
        m_Tog_Menu3 = null;
        m_Tog_Menu4 = null;
        m_Btn_Open = null;
        m_Obj_Bg = null; //Bg
        m_Obj_Emoji = null; //Emoji
        m_GRoll_Emoji = null;
        m_Obj_Pet = null; //Pet
        m_Com_PetHeadBtn1.ClearGeneralObjects();
        m_Com_PetHeadBtn1 = null;
        m_Com_PetHeadBtn2.ClearGeneralObjects();
        m_Com_PetHeadBtn2 = null;
        m_Com_PetHeadBtn3.ClearGeneralObjects();
        m_Com_PetHeadBtn3 = null;
        m_Com_PetHeadBtn4.ClearGeneralObjects();
        m_Com_PetHeadBtn4 = null;
        m_Com_PetHeadBtn5.ClearGeneralObjects();
        m_Com_PetHeadBtn5 = null;
        m_Obj_NoPet = null; //NoPet
        m_Com_Back.ClearGeneralObjects();
        m_Com_Back = null;
        m_Obj_History = null; //History
        m_GRoll_History = null;
    }

    public string Uid
    {
        get
        {
            return m_Uid;
        }
        set
        {
            m_Uid = value;
            // Only the visible tab is refreshed. ChatFace has no per-player data, so it is
            // skipped.
            if (curBottomPanelType == EChatBottomPanelType.ItemShare)
            {
                RefreshItem();
            }
            else if (curBottomPanelType == EChatBottomPanelType.PetShare)
            {
                RefreshPet();
            }
            else if (curBottomPanelType == EChatBottomPanelType.ChatHostory)
            {
                RefreshHistory();
            }
        }
    }

    public void RefreshEmoji()
    {
        // Creates one grid cell per glyph in the emoji sprite asset; each cell's index is passed
        // on to Com_Emoji.SetData.
        m_GRoll_Emoji.Load(Manager<ChatManager>.Instance.EmojiAsset.spriteGlyphTable.Count);
    }

    void OnEvent(CHAT_TYPE_EVENT type, object _obj)
    {
        if (type == CHAT_TYPE_EVENT.HISTORY_RECORDED)
        {
            // New history is only loaded while the history tab is shown; selectPanel reloads it
            // when the tab is opened later.
            if (curBottomPanelType == EChatBottomPanelType.ChatHostory)
            {
                RefreshHistory();
            }
        }
    }

    private void OnMainPlayerChange(ROLE_TYPE_EVENT type, object obj)
    {
        // On entering the game, points the drawer at the main player and refreshes the open tab
        // through the Uid setter.
        if (type == ROLE_TYPE_EVENT.GAME_ENTER)
        {
            Uid = PlayerDataHolder.MainPlayerUid;
        }
    }

    private void OnItemDataChanged(string uid)
    {
        // Ignores changes made for other players.
        if (uid == m_Uid)
        {
            RefreshItem();
        }
    }

    private void RefreshItem()
    {
        // Com_Back shows the items for m_Uid and calls OnClickItem with the picked item's index.
        m_Com_Back.SetData(m_Uid, OnClickItem);    
    }
    
    private void OnClickPet(int index)
    {
        
        bool addFlag     = true;
        // Builds the pattern \[(.+?)\]: a lazy match for each bracketed name in the input, with
        // the name in group 1.
        Regex regex      = new Regex(@"\" + "[" + @"(.+?)\" + "]");
        var  petDatas    = PlayerDataHolder.GetPetDatasFromUid(m_Uid);
        var  matches     = regex.Matches(Manager<ChatManager>.Instance.InputField.text);
        // Looks for an existing attachment that is still in the text. For example, with input "hi
        // [Rex]" and a pet attachment whose Pet index is 2 and name is Rex, clicking the slot
        // whose pet index is 2 adds nothing. If the user deleted "[Rex]" from the text, the click
        // adds a second attachment.
        foreach (Match match in matches)
        {
    
            var theName = match.Groups[1].Value;
            foreach (var inputAttachServer in Manager<ChatManager>.Instance.inputAttachServerList)
            {
                if (inputAttachServer.Type == PROTO_CHAT_ATTACH_TYPE.PROTO_CHAT_ATTACH_TYPE_PET)
                {
                    // Attachments are looked up by their stored pet index in this player's pet
                    // list.
                    PetData petData = petDatas[inputAttachServer.Pet];
                    if (petData  != null && petData.useFlag == 1)
                    {
                        if (theName == petData.data.Name && inputAttachServer.Pet == m_Pets[index].Info.data.Index)
                        {
                            addFlag = false;
                            break;
                        }   
                    }
                }
            }

            if (!addFlag)
            {
                break;
            }
        }

        // Only pets with useFlag 1 are attached. The "[Name]" text then goes through AddEmoji,
        // which also hides the drawer.
        if (addFlag)
        {
            PetData petData = petDatas[m_Pets[index].Info.data.Index];
            if (petData != null && petData.useFlag == 1)
            {
                Proto_AttachServerInfo tempInfo = new Proto_AttachServerInfo();
                tempInfo.Type = PROTO_CHAT_ATTACH_TYPE.PROTO_CHAT_ATTACH_TYPE_PET;
                tempInfo.Pet = m_Pets[index].Info.data.Index;
                Manager<ChatManager>.Instance.inputAttachServerList.Add(tempInfo);
                var petTemp = "[" +petData.data.Name;
                petTemp += "]";
                AddEmoji(petTemp);
            }
        }
    }

    private void OnPetDataChanged(string uid)
    {
        if (uid == m_Uid)
        {
            RefreshPet();
        }
    }

    private void RefreshPet()
    {
        var pets = PlayerDataHolder.GetPetDatasFromUid(m_Uid);
        // Counts pets that are present with a non-zero useFlag. The no-pet hint shows when the
        // count is zero, including when the player has no pet list.
        int usedCount = 0;
        if (pets != null)
        {
            for (int i = 0; i < pets.Count; i++)
            {
                if (pets[i] != null && pets[i].useFlag != 0)
                {
                    usedCount++;
                }

                // Slot i shows pet i; entries that are null or unused are still passed so the slot
                // can show them as such.
                m_Pets[i].SetData(pets[i], false);
            }
        }
        else
        {
            // With no pet data, every slot is cleared.
            for (int i = 0; i < m_Pets.Length; i++)
            {
                m_Pets[i].SetData(null, false);
            }
        }

        m_Obj_NoPet.SetActive(usedCount <= 0);
    }

    void OnEMojiCellCallback(int index, GameObject _obj)
    {
        int insID = _obj.GetInstanceID();
        // The first bind of a cell creates and caches its wrapper; later binds reuse it with the
        // new index.
        if (!m_EmojiPool.ContainsKey(insID))
        {
            Com_Emoji item = new Com_Emoji();
            item.InitGeneralObjects(_obj);
            m_EmojiPool.Add(insID, item);
        }
        m_EmojiPool[insID].SetData(index, AddEmoji);
    }

    void OnItemsCellCallback(int index, GameObject _obj)
    {
        var itemdatas = PlayerDataHolder.GetItemDatasFromUid(m_Uid);
        int insID = _obj.GetInstanceID();
        if (!m_ItemPool.ContainsKey(insID))
        {
            Com_Item item = new Com_Item();
            item.InitGeneralObjects(_obj);
            m_ItemPool.Add(insID, item);
        }
        // Looks up the item through m_Items. The click handler is reassigned on each bind, so a
        // recycled cell reports its current item.
        m_ItemPool[insID].SetData(itemdatas[m_Items[index]],true,false,true);
        m_ItemPool[insID].Button.onClick = (_go) =>
        {
            OnClickItem(m_Items[index]);
        };
    }

    void OnHistoryCellCallback(int index, GameObject _obj)
    {
        CustomButton btn;
        int insID = _obj.GetInstanceID();
        if (!m_HistoryPool.ContainsKey(insID))
        {
            // Caches the cell's CustomButton so GetComponent runs only once per cell.
            btn =  _obj.GetComponent<CustomButton>();

            m_HistoryPool.Add(insID, btn);
        }

        btn = m_HistoryPool[insID];
        btn.Title.text = m_History[index].talk.Msg;
        // Stores the row index on the button, so the shared click handler can find the message in
        // m_History.
        btn.SignInt = index;
        btn.SetClickListener(OnClickHistory);
    }

    void OnClickHistory(CustomButton btn)
    {
        int index = btn.SignInt;
        // NORMAL resends the message through the chat manager, FRIEND sends it as friend history,
        // and CHATMINI hands it to the callback from Init, which may be null.
        if (panelType == CHAT_PANEL_TYPE.NORMAL)
        {
            Manager<ChatManager>.Instance.ProcessSendMessage(m_History[index]);
        }
        else if (panelType == CHAT_PANEL_TYPE.FRIEND)
        {
            Manager<ChatManager>.Instance.SendFriendHistory(m_History[index]);
        }
        else if (panelType == CHAT_PANEL_TYPE.CHATMINI)
        {
            m_HistoryCallback?.Invoke(m_History[index]);
        }
    }

    void OnClickItem(int index)
    {
        // Mirrors OnClickPet for items. The index here is the item's position in the player's item
        // data, and it is compared with each item attachment's Item field.
        bool addFlag     = true;
        Regex regex      = new Regex(@"\" + "[" + @"(.+?)\" + "]");
        var  itemDatas   = PlayerDataHolder.GetItemDatasFromUid(m_Uid);
        var  matches     = regex.Matches(Manager<ChatManager>.Instance.InputField.text);
        foreach (Match match in matches)
        {
    
            var theName = match.Groups[1].Value;
            foreach (var inputAttachServer in Manager<ChatManager>.Instance.inputAttachServerList)
            {
                if (inputAttachServer.Type == PROTO_CHAT_ATTACH_TYPE.PROTO_CHAT_ATTACH_TYPE_ITEM)
                {
                    ItemData itemData = itemDatas[inputAttachServer.Item];
                    if (itemData != null && itemData.useFlag == 1)
                    {
                        if (theName == itemData.data.Name && inputAttachServer.Item == index)
                        {
                            addFlag = false;
                            break;
                        }
                    }
                }
            }

            if (!addFlag)
            {
                break;
            }
        }
    
        if (addFlag)
        {
            // Only items with useFlag 1 are attached, and the "[Name]" text is sent through
            // AddEmoji.
            ItemData itemData = itemDatas[index];
            if (itemData != null && itemData.useFlag == 1)
            {
                Proto_AttachServerInfo tempInfo = new Proto_AttachServerInfo();
                tempInfo.Type = PROTO_CHAT_ATTACH_TYPE.PROTO_CHAT_ATTACH_TYPE_ITEM;
                tempInfo.Item = index;
                Manager<ChatManager>.Instance.inputAttachServerList.Add(tempInfo);
                var itemTemp = "["+itemData.data.Name;
                itemTemp += "]";
                AddEmoji(itemTemp);
             
            }
        }
    }

    private void selectPanel(EChatBottomPanelType panelType)
    {
        curBottomPanelType = panelType;
        // Exactly one content child is active for each tab. With None, the background and every
        // child are hidden.
        m_Obj_Bg.SetActive(curBottomPanelType != EChatBottomPanelType.None);
        m_Obj_Emoji.SetActive(curBottomPanelType == EChatBottomPanelType.ChatFace);
        m_Obj_Pet.SetActive(curBottomPanelType == EChatBottomPanelType.PetShare);
        m_Com_Back.collector.gameObject.SetActive(curBottomPanelType == EChatBottomPanelType.ItemShare);
        m_Obj_History.SetActive(curBottomPanelType == EChatBottomPanelType.ChatHostory);
        // Each tab reloads its data when opened. The emoji grid is loaded only through
        // RefreshEmoji.
        if (curBottomPanelType == EChatBottomPanelType.ItemShare)
        {
            RefreshItem();
        }
        else if (curBottomPanelType == EChatBottomPanelType.PetShare)
        {
            RefreshPet();
        }
        else if (curBottomPanelType == EChatBottomPanelType.ChatHostory)
        {
            RefreshHistory();
        }
    }

    public void ShowBottom(EChatBottomPanelType panelType)
    {
        selectPanel(panelType);
        // Restores the position saved in OnInit, undoing HideMe's offset.
        collector.transform.localPosition = localPos;
        isHide = false;
    }

    public void HideMe()
    {
        Vector3 pos = localPos;
        // Pushes the drawer far along z while leaving it active. ShowBottom undoes this by
        // restoring localPos.
        pos.z = -100000000;
        collector.transform.localPosition = pos;
        isHide = true;
    }

    /// <summary>
    /// Stores the panel type and callbacks that AddEmoji and OnClickHistory route through; pos is
    /// not read here.
    /// </summary>
    public void Init(Vector2 pos, CHAT_PANEL_TYPE type, Action<string> action_Emoji = null, Action<ChatMessageInfo> historyCallBack = null)
    {
        panelType = type;
        m_ClickEmoji = action_Emoji;
        m_HistoryCallback = historyCallBack;
    }

    private void AddEmoji(string msg)
    {
        // Every pick closes the drawer before it is routed.
        HideMe();
        switch (panelType)
        {
            case CHAT_PANEL_TYPE.NORMAL:
                // In a normal panel, an emoji from the face tab is sent as a chat message at once.
                // Pet or item "[Name]" text is dispatched as an ATTACH event instead.
                if (curBottomPanelType == EChatBottomPanelType.ChatFace)
                {
                    Manager<ChatManager>.Instance.SendChatMessage(msg, false);
                }
                else
                {
                    Manager<ChatManager>.Instance.OnEvent.Dispatch(CHAT_TYPE_EVENT.ATTACH, msg);
                }
                break;
            case CHAT_PANEL_TYPE.FRIEND:
            // Friend and mini panels hand the text to the Init callback, if one was given.
            case CHAT_PANEL_TYPE.CHATMINI:
                m_ClickEmoji?.Invoke(msg);
                break;
        }
    }

    private void RefreshHistory()
    {
        // m_History must be replaced before Load, because the cell callbacks read rows from it by
        // index.
        m_History = Manager<ChatManager>.Instance.GetHistoryByUid(m_Uid);
        m_GRoll_History.Load(m_History.Count);
    }
}
