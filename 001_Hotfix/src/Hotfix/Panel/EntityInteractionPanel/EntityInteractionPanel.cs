/*
 * Popup for acting on nearby characters, vendors, buses, pets and items passed in as raw objects.
 * Open stores the object list and either applies it at once, if the panel is already open, or
 * opens the panel. OnShow then hooks the icon button, closes the panel on any screen-effect event,
 * positions the main area and calls SetData. SetData wraps each object in a MyEntity and chooses
 * by count: with none it hides both views, with one it shows a single head, pet, item or stall
 * button, and with more it fills the Com_Entitys list. Choosing an entity, through the button or a
 * list row, goes through OnSelectClick, and Update closes the panel on a press outside the visible
 * control.
 */
using System.Collections.Generic;
using UnityEngine;

public class EntityInteractionPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/entityinteractionpanel/entityinteractionpanel.prefab";

    #region UIGeneralClass
    public ReferenceCollector collector;
    public GameObject m_Obj_Main;
    public CustomButton m_Btn_Icon;
    public Com_PlayerHead m_Com_PlayerHead;
    public Com_PetHead m_Com_PetHead;
    public Com_Item m_Com_Item;
    public GameObject m_Obj_Stall;
    public UnityEngine.UI.Image m_Img_Stall;
    public TMP_CustomText m_Txt_Name;
    public Com_Entitys m_Com_Entitys;
    #endregion

    /// <summary>
    /// Entities built by the latest SetData; the same list object is handed to Com_Entitys, so
    /// clearing it here also empties the list's data.
    /// </summary>
    List<MyEntity> myEntityList;

    /// <summary>
    /// The entity OnSelectClick acts on; set when exactly one entity exists or when a list row is
    /// clicked.
    /// </summary>
    MyEntity selectedEntity;
    /// <summary>
    /// Set by SetData; Update uses it to skip testing the next mouse press once.
    /// </summary>
    bool showFlag;
    List<object> m_Info;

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
    /// Slots 0 to 8 are read by position; the player head, pet head, item and entity-list
    /// sub-components are each built here from their own ExportUI slot.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var offset = 0;
        m_Obj_Main = collector.ReferenceMap[0 + offset] as GameObject;
        m_Btn_Icon = collector.ReferenceMap[1 + offset] as CustomButton;
        m_Com_PlayerHead = new Com_PlayerHead();
        m_Com_PlayerHead.InitGeneralObjects(collector.ReferenceMap[2 + offset] as ExportUI);
        m_Com_PetHead = new Com_PetHead();
        m_Com_PetHead.InitGeneralObjects(collector.ReferenceMap[3 + offset] as ExportUI);
        m_Com_Item = new Com_Item();
        m_Com_Item.InitGeneralObjects(collector.ReferenceMap[4 + offset] as ExportUI);
        m_Obj_Stall = collector.ReferenceMap[5 + offset] as GameObject;
        m_Img_Stall = collector.ReferenceMap[6 + offset] as UnityEngine.UI.Image;
        m_Txt_Name = collector.ReferenceMap[7 + offset] as TMP_CustomText;
        m_Com_Entitys = new Com_Entitys();
        m_Com_Entitys.InitGeneralObjects(collector.ReferenceMap[8 + offset] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Obj_Main = null;
        m_Btn_Icon = null;
        m_Com_PlayerHead.ClearGeneralObjects();
        m_Com_PlayerHead = null;
        m_Com_PetHead.ClearGeneralObjects();
        m_Com_PetHead = null;
        m_Com_Item.ClearGeneralObjects();
        m_Com_Item = null;
        m_Obj_Stall = null;
        m_Img_Stall = null;
        m_Txt_Name = null;
        m_Com_Entitys.ClearGeneralObjects();
        m_Com_Entitys = null;
    }




    #region Function
    public EntityInteractionPanel() : base(EUILayer.PopUp, EUIRepelType.None, EUIRepelType.None, 0)
    {

    }

    public void Open(List<object> info)
    {
        m_Info = info;
        // If the panel is already open the new list is applied at once; otherwise the panel opens
        // and OnShow applies m_Info.
        if (eUIState == EUIState.Open)
        {
            SetData(m_Info);
        }
        else
        {
            Open();
        }
    }
    #endregion

    #region Callback
    protected override void OnShow()
    {
        if (AppManager.NeedsMainUIScale())
        {
            m_Obj_Main.transform.localScale = AppManager.ScaleUI;
        }

        // A new list is made each time the panel shows; SetData clears and refills it.
        myEntityList = new List<MyEntity>();

        m_Btn_Icon.onClick.AddListener(OnSelectClick);
        base.NeedUpdate = true;

        // Any screen-effect event closes the panel.
        TrustEventHandle(SingletonExt<EventCenter>.Instance.ScreenEffect.Add(OnEvent));
        

        // The main area moves further left when the task panel is visible: x is -291 with TaskRect
        // active and -70 otherwise, and y is kept.
        var _posX = Manager<TaskManager>.Instance.TaskRect.gameObject.activeSelf ? -291f : -70f;
        var _r = m_Obj_Main.transform.rectTransform();
        _r.anchoredPosition = new Vector2(_posX, _r.anchoredPosition.y);
        SetData(m_Info);

    }

    protected override void OnDestroy()
    {
        myEntityList.Clear();
        myEntityList = null;
        m_Info = null;
    }
    #endregion

    #region Common
    void OnEvent(SCREEN_EFFECT_TYPE type)
    {
        Close();
    }
    #endregion

    #region OnClick
    private void OnSelectClick()
    {
        // Both views are hidden first. The Character branch leaves the panel open until the info
        // panel's callback closes it.
        m_Btn_Icon.gameObject.SetActive(false);
        m_Com_Entitys.collector.gameObject.SetActive(false);
        switch (selectedEntity.entityType)
        {
            case EntityType.Character:
                // Requests the character's info by id; showPlayerInfo receives the reply and opens
                // PlayerInfoPanel next to this panel.
                PlayerDataHolder.initQueryCharacterInfo(((CharacterData)selectedEntity.objectData).id, null, showPlayerInfo);
                break;
            case EntityType.Vender:
                {
                    // The panel closes before the location check, so a failed check leaves only
                    // the tip.
                    Close();
                    var _p = PlayerDataHolder.GetPlayerFromUid(PlayerDataHolder.SelectPlayerUid);
                    // The stall is viewed only when the selected controlled player has mapId 0 and
                    // floor 1000; otherwise a tip is shown and nothing else happens.
                    if (_p.mapId != 0 || _p.floor != 1000)
                   {
                        Manager<NotifyManager>.Instance.Tip("当前选中的多控角色不在法兰城，查看摊位", false);
                        return;
                    }
                    CharacterData info = (CharacterData)selectedEntity.objectData;
                    Manager<StallManager>.Instance.lookStall(info.id, PlayerDataHolder.SelectPlayerUid);
                }
                break;
            case EntityType.Item:
                {
                    // Items and pets are picked up the same way, by object index, through
                    // PickItemOrPetUp.
                    PickItemOrPetUp(selectedEntity);
                    Close();
                    break;
                }
            case EntityType.Pet:
                {
                    PickItemOrPetUp(selectedEntity);
                    Close();
                    break;
                }
            case EntityType.Bus:
                // Buses have no action beyond closing.
                Close();
                break;
        }
    }

    protected void showPlayerInfo(Proto_PlayerInfo info)
    {
        Vector2 pos;
        var r = m_Obj_Main.transform.rectTransform();

        pos = default(Vector2);
        // Offsets from this panel's anchored position: for example (-70, 0) gives (-313, 64). The
        // same anchors are passed so the info panel lines up with this one.
        pos.x = r.anchoredPosition.x - 243f;
        pos.y = r.anchoredPosition.y + 64f;

        PlayerInfoData data = new PlayerInfoData();
        data.info = info;
        data.ismid = false;
        data.fixedpos = true;
        data.pos = pos;
        data.min = r.anchorMin;
        data.max = r.anchorMax;

        data._callback = () =>
        {
            // Closing the info panel also closes this one.
            Close();
        };
        UIManager.GetUIPanel<PlayerInfoPanel>().Open(data, "");
    }


    #endregion


    private void SetData(List<object> objectList)
    {
        // Set before the list is rebuilt, so Update skips the next mouse press.
        showFlag = true;
        myEntityList.Clear();
        foreach (var _o in objectList)
        {
            if (_o is CharacterData)
            {
                CharacterData _data = (CharacterData)_o;
                // Character data is split by kind, checked in order: pets, then vendors, then
                // buses, then ordinary characters. Buses get level 0, and vendors and buses get
                // frame 0.
                if (((CharacterData)_o).charEntityType == CharacterEntityType.Pet)
                {
                    MyEntity _m_entity = new MyEntity(EntityType.Pet, _data.name, _data.headId, _data.level, _data.headFrame, _o, -1);
                    myEntityList.Add(_m_entity);
                }
                else if (_data.IsVender())
                {
                    MyEntity _m_entity = new MyEntity(EntityType.Vender, _data.name, _data.headId, _data.level, 0, _o, -1);
                    myEntityList.Add(_m_entity);
                }
                else if (_data.IsBus())
                {
                    MyEntity _m_entity = new MyEntity(EntityType.Bus, _data.name, _data.headId, 0, 0, _o, -1);
                    myEntityList.Add(_m_entity);
                }
                else
                {
                    MyEntity _m_entity = new MyEntity(EntityType.Character, _data.name, _data.headId, _data.level, _data.headFrame, _o, -1);
                    myEntityList.Add(_m_entity);
                }
            }
            else if (_o is ItemEntityData)
            {
                ItemEntityData _data = (ItemEntityData)_o;
                // Items use animationDataID as the avatar and pass itemType as the last argument,
                // where every other entity passes -1.
                MyEntity _m_entity = new MyEntity(EntityType.Item, _data.name, _data.animationDataID, 0, 0, _o, _data.itemType);
                myEntityList.Add(_m_entity);
            }
        }

        // Example: one vendor and one item give a count of 2, so the list is shown; a single item
        // goes straight to the one-button view.
        if (myEntityList.Count == 0)
        {
            CloseAllPanels();
        }
        else if (myEntityList.Count == 1)
        {
            selectedEntity = myEntityList[0];
            ShowEntityOnSingleEntityButton();
        }
        else
        {
            ShowEntityListPanel();
        }
    }

    private void ShowEntityListPanel()
    {
        m_Com_Entitys.Refresh(myEntityList, (MyEntity info) =>
        {
            // A clicked row becomes the selection and follows the same path as the single button.
            selectedEntity = info;
            OnSelectClick();
        });

        m_Btn_Icon.gameObject.SetActive(false);
        m_Com_Entitys.collector.gameObject.SetActive(true);
    }

    void PickItemOrPetUp(MyEntity entity)
    {
        // The index stays 0 for types other than item or pet; the callers here pass only those
        // two.
        int _idnex = 0;
        if (entity.entityType == EntityType.Item)
        {
            _idnex = ((ItemEntityData)entity.objectData).objindex;
        }
        else if (entity.entityType == EntityType.Pet)
        {
            _idnex = ((CharacterData)entity.objectData).objindex;
        }
        Manager<ItemManager>.Instance.SendItemPickup(_idnex);
    }


    private void ShowEntityOnSingleEntityButton()
    {
        // Shows one button for the only entity; each branch turns on its own view and turns off
        // the others.
        m_Com_Entitys.collector.gameObject.SetActive(false);
        if (selectedEntity.entityType == EntityType.Pet)
        {
            SetPet(selectedEntity);
        }
        else if (selectedEntity.entityType == EntityType.Vender)
        {
            // When the player's etcFlag has PROTO_CHAR_FS_STALL_ONE, a lone vendor's stall opens
            // at once instead of showing the stall button. The panel closes only after the same
            // location check as OnSelectClick passes; if the check fails, only the tip is shown
            // and both views stay hidden.
            if (PlayerDataHolder.playerData.etcFlag.HasFlag(PROTO_CHAR_FS.PROTO_CHAR_FS_STALL_ONE))
            {
                var _p = PlayerDataHolder.GetPlayerFromUid(PlayerDataHolder.SelectPlayerUid);
                if (_p.mapId != 0 || _p.floor != 1000)
                {
                    Manager<NotifyManager>.Instance.Tip("当前选中的多控角色不在法兰城，查看摊位", false);
                    return;
                }
                CharacterData info = (CharacterData)selectedEntity.objectData;
                Manager<StallManager>.Instance.lookStall(info.id, PlayerDataHolder.SelectPlayerUid);
                Close();

            }
            else
            {
                SetStall();
            }
        }
        else if (selectedEntity.entityType == EntityType.Bus)
        {
            // The avatar id minus 2 is passed as the head icon; buses pass no headFrame, so the -1
            // default skips SetBox.
            SetPlayer((int)selectedEntity.avatarID - 2, selectedEntity.level, selectedEntity.name);
        }
        else if (selectedEntity.entityType == EntityType.Character)
        {
            SetPlayer((int)selectedEntity.avatarID - 2, selectedEntity.level, selectedEntity.name, selectedEntity.headFrame);
        }
        else if (selectedEntity.entityType == EntityType.Item)
        {
            SetItem(selectedEntity);
        }
    }

    private void CloseAllPanels()
    {
        // Hides both views without closing the panel.
        m_Btn_Icon.gameObject.SetActive(false);
        m_Com_Entitys.collector.gameObject.SetActive(false);
    }

    private void SetPlayer(int icon, int level, string name, int headFrame = -1)
    {
        m_Com_PlayerHead.SetHead(icon);
        // A frame of -1 or less skips the frame box; the level text is still written.
        if (headFrame > -1)
            m_Com_PlayerHead.SetBox(headFrame, level);
        m_Com_PlayerHead.m_Txt_Level.text = level.ToString();
        m_Txt_Name.text = name;
        m_Txt_Name.gameObject.SetActive(true);
        m_Btn_Icon.gameObject.SetActive(true);
        m_Com_PlayerHead.collector.gameObject.SetActive(true);
        m_Com_Item.collector.gameObject.SetActive(false);
        m_Com_PetHead.collector.gameObject.SetActive(false);
        m_Obj_Stall.SetActive(false);
    }

    private void SetItem(MyEntity entity)
    {
        m_Com_Item.SetData(entity);
        m_Txt_Name.text = entity.name;
        m_Txt_Name.gameObject.SetActive(true);
        m_Btn_Icon.gameObject.SetActive(true);
        m_Com_PlayerHead.collector.gameObject.SetActive(false);
        m_Com_Item.collector.gameObject.SetActive(true);
        m_Com_PetHead.collector.gameObject.SetActive(false);
        m_Obj_Stall.SetActive(false);
    }
    private void SetPet(MyEntity entity)
    {
        m_Com_PetHead.SetData(entity);
        m_Txt_Name.text = entity.name;
        m_Txt_Name.gameObject.SetActive(true);
        m_Btn_Icon.gameObject.SetActive(true);
        m_Com_PlayerHead.collector.gameObject.SetActive(false);
        m_Com_Item.collector.gameObject.SetActive(false);
        m_Com_PetHead.collector.gameObject.SetActive(true);
        m_Obj_Stall.SetActive(false);
    }

    private void SetStall()
    {
        // The stall view hides the name text, unlike the other single-button views.
        m_Txt_Name.gameObject.SetActive(false);
        m_Com_PlayerHead.collector.gameObject.SetActive(false);
        m_Com_Item.collector.gameObject.SetActive(false);
        m_Com_PetHead.collector.gameObject.SetActive(false);
        m_Btn_Icon.gameObject.SetActive(true);
        m_Obj_Stall.SetActive(true);
    }

    #region 覆写Update
    protected override void Update()
    {
        // Only a left-button press in this frame is checked.
        if (Input.GetMouseButtonDown(0))
        {
            // The first press after SetData only resets showFlag and is not tested against the
            // controls.
            if (showFlag == true)
            {
                showFlag = false;
                return;
            }
            else if (m_Btn_Icon.gameObject.activeSelf)
            {
                // A press outside the single button closes the panel; hit testing uses
                // UIManager.UICamera.
                if (!RectTransformUtility.RectangleContainsScreenPoint(m_Btn_Icon.gameObject.GetComponent<RectTransform>(), Input.mousePosition, UIManager.UICamera))
                {
                    Close();
                }
            }
            else if (m_Com_Entitys.collector.gameObject.activeSelf)
            {
                RectTransform _r;
                // When the list is collapsed, only the Return button counts as inside; otherwise
                // the whole list component's rect does.
                if (m_Com_Entitys.m_Btn_Return.gameObject.activeSelf)
                    _r = m_Com_Entitys.m_Btn_Return.rectTransform();
                else
                    _r = m_Com_Entitys.collector.transform.rectTransform();

                if (!RectTransformUtility.RectangleContainsScreenPoint(_r, Input.mousePosition, UIManager.UICamera))
                {
                    Close();
                }
            }
        }
    }
    #endregion
}
