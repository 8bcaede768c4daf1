/*
 * Drives a backpack sub-panel for one character, chosen by uid: it shows eight equipment slots, a
 * paged item grid, an attribute list, and health and penalty state, and it turns clicks into
 * requests to the item, make and activity managers. InitGeneralObjects binds the prefab's
 * references by fixed position and then calls OnInit, which wires every click handler and
 * subscribes to PlayerDataHolder change events. OnChangeUid sets m_Uid, which every refresh and
 * request reads, so it must be called before the panel shows data. Item changes are coalesced
 * through a frame timer, while player changes refresh at once. ClearGeneralObjects unsubscribes
 * and releases everything.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Item indices follow one layout throughout: entries 0 to 7 of PlayerDataHolder's item list are
/// the equipment slots, in equipType order, and entries from 8 upward are backpack cells.
/// </summary>
public class ChildBackPackPanel : IUIGeneral
{
    /// <summary>
    /// Prefab loaded for this panel; GetResPath returns it to whoever instantiates the panel.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/backpackpanel/childbackpackpanel.prefab";

    public ReferenceCollector collector;

    /// <summary>
    /// Character preview component; OnInit wraps its displayer in mCharacterEntity, which
    /// RefreshEquip feeds with player data.
    /// </summary>
    public Com_Character m_Com_Character;

    public Com_Item m_Com_head;

    public Com_Item m_Com_ring;

    public Com_Item m_Com_trinket;

    public Com_Item m_Com_weapon2;

    public Com_Item m_Com_weapon1;

    public Com_Item m_Com_cloth;

    public Com_Item m_Com_crystal;

    public Com_Item m_Com_boots;

    /// <summary>
    /// Extra slot outside equipLBtnList; its click shows m_petExpPotion rather than an entry from
    /// the item list.
    /// </summary>
    public Com_Item m_Com_other;

    public TextMeshProUGUI m_Txt_Tribe;

    public ScrollRect m_URollv_attributeScrollView;

    public Com_attrs m_Com_attrs;

    public CustomButton m_Btn_Healthy;

    public Image m_Img_HealthyState;

    public TextMeshProUGUI m_Txt_HealthyState;

    public GameObject m_Obj_Soul;

    public Image m_Img_DiaoHun;

    public TextMeshProUGUI m_Txt_DiaoHun;

    public CustomToggle m_Tog_All;

    public CustomToggle m_Tog_Equip;

    public CustomToggle m_Tog_Materials;

    public CustomToggle m_Tog_Class4;

    public Com_Back m_Com_Back;

    public CustomButton m_Btn_sort;

    public CustomButton m_Btn_More;

    public GameObject m_Obj_More;

    public Button m_Btn_MoreBg;

    public CustomButton m_Btn_OneKeyRepare;

    public CustomButton m_Btn_OnKeyAraisal;

    public CustomButton m_Btn_SellStone;

    public CustomButton m_Btn_PresonBank;

    /// <summary>
    /// Item index remembered between opening ItemOperatePanel and its DropItem or ApartItem
    /// callback, because those callbacks receive only a count and the item data.
    /// </summary>
    private int m_ItemIndex;
    /// <summary>
    /// Tab toggles All, Equip and Materials; RefreshItem picks the grid source from whichever is
    /// on.
    /// </summary>
    private Toggle[] page;
    /// <summary>
    /// Equipment slot widgets in item-list order, so equipLBtnList[i] shows item i for i from 0 to
    /// 7.
    /// </summary>
    private Com_Item[] equipLBtnList;
    private List<Com_attrs> attrObjList;
    private GameObject upArrow;
    private GameObject downArrow;
    /// <summary>
    /// Backpack items (index 8 and up) in use with data.Type below 23; RefreshItemList rebuilds it,
    /// and the Equip tab shows it.
    /// </summary>
    private List<ItemData> equipItemList;
    /// <summary>
    /// Backpack items in use with data.Type of 23 or more, shown by the Materials tab.
    /// </summary>
    private List<ItemData> typeItemList;
    /// <summary>
    /// Handle of the pending frame-delayed refresh; 0 means none is pending.
    /// </summary>
    private int m_TimeId;
    private string m_Uid;
    private UICharacterEntity mCharacterEntity;
    private bool isEquipBtnList;
    /// <summary>
    /// Item shown by the m_Com_other slot; it is public and assigned outside this class, and null
    /// means clicking that slot opens no tooltip.
    /// </summary>
    public Proto_ItemData m_petExpPotion;
    /// <summary>
    /// Sprite name fragments for empty slots; RefreshEquip appends entry i to the BagResource path
    /// to get slot i's placeholder icon.
    /// </summary>
    private string[] equipType = new string[8]
    {
        "mz", "kj", "zd", "zd", "xie", "jz", "xl", "sj"
    };

    /// <summary>
    /// Attribute labels passed by position to attrObjList entries, so the list built in OnInit may
    /// hold at most 18 entries.
    /// </summary>
    private string[] attrs = new string[18]
    {
        "攻击", "防御", "敏捷", "回复", "精神", "魔攻", "生命", "魔量", "必杀", "反击",
        "命中", "闪躲", "中毒", "昏睡", "石化", "醉酒", "混乱", "遗忘"
    };

    /// <summary>
    /// Index of the highlighted equipment slot, from 0 to 7, or -1 when none is highlighted.
    /// </summary>
    private int selectedEquipItem = -1;

    /// <summary>
    /// Runs once, from InitGeneralObjects, after all referenced widgets are assigned; every
    /// listener registered here stays active until OnClear.
    /// </summary>
    private void OnInit()
    {
        mCharacterEntity = new UICharacterEntity(m_Com_Character.ToCharacterDisplyer());
        equipLBtnList = new Com_Item[8] { m_Com_head, m_Com_cloth, m_Com_weapon1, m_Com_weapon2, m_Com_boots, m_Com_ring, m_Com_trinket, m_Com_crystal };
        page = new Toggle[3] { m_Tog_All, m_Tog_Equip, m_Tog_Materials };
        attrObjList = new List<Com_attrs>();
        equipItemList = new List<ItemData>();
        typeItemList = new List<ItemData>();
        // Each lambda captures its own copy, index, rather than j, so every slot button reports
        // its own position instead of the final loop value.
        for (int j = 0; j < equipType.Length; j++)
        {
            Com_Item equipObj = equipLBtnList[j];
            int index = j;
            equipObj.Button.onClick = delegate
            {
                // Slot 7 (crystal) on the non-advanced version only highlights itself and asks
                // RoleManager to open the crystal view; it never shows an item tooltip.
                if (index == 7 && !AppManager.IsAdvancedVerSion)
                {
                    if (selectedEquipItem != -1)
                    {
                        GameObject gameObject = equipLBtnList[selectedEquipItem].m_Obj_Select;
                        if (gameObject.activeSelf && selectedEquipItem != index)
                        {
                            gameObject.SetActive(false);
                        }
                    }
                    m_Com_Back.ClearSelect();
                    selectedEquipItem = index;
                    equipLBtnList[selectedEquipItem].m_Obj_Select.SetActive(true);
                    m_Com_other.m_Obj_Select.SetActive(false);
                    Manager<RoleManager>.Instance.OpenCrystal(m_Uid);
                }
                else
                {
                    OnClickEuqipBtn(index);
                }
            };
            // Double-clicking an occupied slot other than 7 unequips it through the REMOVE path
            // and closes any open item info panel.
            equipObj.Button.onDoubleClick = delegate
            {
                if (index != 7)
                {
                    ItemData itemData = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[index];
                    if (itemData != null && itemData.useFlag != 0)
                    {
                        OnClickItemCallback(ITEM_INFO_CLICK_TYPE.REMOVE, index);
                        Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.EXIT_ITEMINFO, null);
                    }
                }
            };
        }
        // Clones the m_Com_attrs template six times under each child of the scroll content, so
        // three children yield 18 attribute rows in label order.
        for (int i = 0; i < m_URollv_attributeScrollView.content.childCount; i++)
        {
            Transform childObj = m_URollv_attributeScrollView.content.GetChild(i);
            for (int k = i * 6; k < i * 6 + 6; k++)
            {
                GameObject uIObj = Object.Instantiate(((Component)m_Com_attrs.collector).gameObject, childObj).gameObject;
                Com_attrs com_attrs = new Com_attrs();
                com_attrs.InitGeneralObjects(uIObj);
                ((Component)com_attrs.collector).gameObject.SetActive(true);
                attrObjList.Add(com_attrs);
            }
        }
        // Switching tabs only redraws the grid from the cached lists; it does not rebuild them.
        for (int l = 0; l < page.Length; l++)
        {
            page[l].onValueChanged.AddListener(delegate
            {
                RefreshItem();
            });
        }
        m_Btn_sort.onClick.AddListener(OnSortBtnClick);
        m_Btn_More.onClick.AddListener(OnClickBtnMore);
        // The arrows are found by child name under the More button, so the prefab must contain
        // children named ArrowUp and ArrowDown.
        upArrow = ((Component)m_Btn_More).transform.Find("ArrowUp").gameObject;
        downArrow = ((Component)m_Btn_More).transform.Find("ArrowDown").gameObject;
        // The More panel itself, its background button and the More button all toggle the same
        // popup, so a click on any of them closes it again.
        m_Obj_More.GetComponent<Button>().onClick.AddListener(delegate
        {
            OnClickBtnMore();
        });
        m_Btn_OneKeyRepare.onClick.AddListener(OnOneKeyRepareBtnClick);
        m_Btn_OnKeyAraisal.onClick.AddListener(OnOneKeyAraisalBtnClick);
        m_Btn_PresonBank.onClick.AddListener(OnClickPresonBackCallback);
        m_Btn_MoreBg.onClick.AddListener(OnClickBtnMore);
        m_Btn_Healthy.onClick.AddListener(OnClickHealthy);
        // Subscribed here and removed in OnClear; without that removal, the static events would
        // keep calling into a cleared panel.
        PlayerDataHolder.OnItemDataChanged += OnItemDataChanged;
        PlayerDataHolder.OnPlayerDataChanged += OnPlayerDataChanged;
        // Selecting this slot clears the equipment and grid highlights, so only one selection
        // shows at a time.
        m_Com_other.Button.onClick = delegate
        {
            if (m_petExpPotion != null)
            {
                Manager<ItemManager>.Instance.ShowItem(m_petExpPotion, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), ITEM_INFO_PANEL_TYPE.PET_EXP_POTION_REMOVE, OnClickItemCallback);
            }
            m_Com_other.m_Obj_Select.SetActive(true);
            if (selectedEquipItem >= 0 && selectedEquipItem < equipLBtnList.Length)
            {
                equipLBtnList[selectedEquipItem].m_Obj_Select.SetActive(false);
            }
            m_Com_Back.ClearSelect();
        };
    }

    /// <summary>
    /// Called at the start of ClearGeneralObjects, while the widgets it touches are still assigned;
    /// it also cancels any pending frame refresh so the callback cannot run against the nulled
    /// lists.
    /// </summary>
    private void OnClear()
    {
        mCharacterEntity.Destroy();
        mCharacterEntity = null;
        for (int i = 0; i < attrObjList.Count; i++)
        {
            attrObjList[i].ClearGeneralObjects();
        }
        attrObjList.Clear();
        attrObjList = null;
        equipItemList.Clear();
        equipItemList = null;
        typeItemList.Clear();
        typeItemList = null;
        PlayerDataHolder.OnItemDataChanged -= OnItemDataChanged;
        PlayerDataHolder.OnPlayerDataChanged -= OnPlayerDataChanged;
        if (m_TimeId != 0)
        {
            Timer.KillInvoke(m_TimeId);
            m_TimeId = 0;
        }
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Does nothing when the object has no ReferenceCollector, which leaves the panel unbound and
    /// OnInit uncalled.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector component = collectorObj.GetComponent<ReferenceCollector>();
        if ((Object)component != (Object)null)
        {
            InitGeneralObjects(component);
        }
    }

    /// <summary>
    /// References are read by position in ReferenceMap, so the prefab's collector order must match
    /// these indices exactly; a mismatched entry casts to null. OnInit runs last because it uses
    /// these fields.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        Object[] referenceMap = collector.ReferenceMap;
        m_Com_Character = new Com_Character();
        m_Com_Character.InitGeneralObjects(referenceMap[0] as ExportUI);
        m_Com_head = new Com_Item();
        m_Com_head.InitGeneralObjects(referenceMap[1] as ExportUI);
        m_Com_ring = new Com_Item();
        m_Com_ring.InitGeneralObjects(referenceMap[2] as ExportUI);
        m_Com_trinket = new Com_Item();
        m_Com_trinket.InitGeneralObjects(referenceMap[3] as ExportUI);
        m_Com_weapon2 = new Com_Item();
        m_Com_weapon2.InitGeneralObjects(referenceMap[4] as ExportUI);
        m_Com_weapon1 = new Com_Item();
        m_Com_weapon1.InitGeneralObjects(referenceMap[5] as ExportUI);
        m_Com_cloth = new Com_Item();
        m_Com_cloth.InitGeneralObjects(referenceMap[6] as ExportUI);
        m_Com_crystal = new Com_Item();
        m_Com_crystal.InitGeneralObjects(referenceMap[7] as ExportUI);
        m_Com_boots = new Com_Item();
        m_Com_boots.InitGeneralObjects(referenceMap[8] as ExportUI);
        m_Com_other = new Com_Item();
        m_Com_other.InitGeneralObjects(referenceMap[9] as ExportUI);
        m_Txt_Tribe = referenceMap[10] as TextMeshProUGUI;
        m_URollv_attributeScrollView = referenceMap[11] as ScrollRect;
        m_Com_attrs = new Com_attrs();
        m_Com_attrs.InitGeneralObjects(referenceMap[12] as ExportUI);
        m_Btn_Healthy = referenceMap[13] as CustomButton;
        m_Img_HealthyState = referenceMap[14] as Image;
        m_Txt_HealthyState = referenceMap[15] as TextMeshProUGUI;
        m_Obj_Soul = referenceMap[16] as GameObject;
        m_Img_DiaoHun = referenceMap[17] as Image;
        m_Txt_DiaoHun = referenceMap[18] as TextMeshProUGUI;
        m_Tog_All = referenceMap[19] as CustomToggle;
        m_Tog_Equip = referenceMap[20] as CustomToggle;
        m_Tog_Materials = referenceMap[21] as CustomToggle;
        m_Tog_Class4 = referenceMap[22] as CustomToggle;
        m_Com_Back = new Com_Back();
        m_Com_Back.InitGeneralObjects(referenceMap[23] as ExportUI);
        m_Btn_sort = referenceMap[24] as CustomButton;
        m_Btn_More = referenceMap[25] as CustomButton;
        m_Obj_More = referenceMap[26] as GameObject;
        m_Btn_MoreBg = referenceMap[27] as Button;
        m_Btn_OneKeyRepare = referenceMap[28] as CustomButton;
        m_Btn_OnKeyAraisal = referenceMap[29] as CustomButton;
        m_Btn_SellStone = referenceMap[30] as CustomButton;
        m_Btn_PresonBank = referenceMap[31] as CustomButton;
        OnInit();
    }

    /// <summary>
    /// OnClear runs first because it needs mCharacterEntity, the lists and the event subscriptions,
    /// which are still intact at that point.
    /// </summary>
    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Com_Character.ClearGeneralObjects();
        m_Com_Character = null;
        m_Com_head.ClearGeneralObjects();
        m_Com_head = null;
        m_Com_ring.ClearGeneralObjects();
        m_Com_ring = null;
        m_Com_trinket.ClearGeneralObjects();
        m_Com_trinket = null;
        m_Com_weapon2.ClearGeneralObjects();
        m_Com_weapon2 = null;
        m_Com_weapon1.ClearGeneralObjects();
        m_Com_weapon1 = null;
        m_Com_cloth.ClearGeneralObjects();
        m_Com_cloth = null;
        m_Com_crystal.ClearGeneralObjects();
        m_Com_crystal = null;
        m_Com_boots.ClearGeneralObjects();
        m_Com_boots = null;
        m_Com_other.ClearGeneralObjects();
        m_Com_other = null;
        m_Txt_Tribe = null;
        m_URollv_attributeScrollView = null;
        m_Com_attrs.ClearGeneralObjects();
        m_Com_attrs = null;
        m_Btn_Healthy = null;
        m_Img_HealthyState = null;
        m_Txt_HealthyState = null;
        m_Obj_Soul = null;
        m_Img_DiaoHun = null;
        m_Txt_DiaoHun = null;
        m_Tog_All = null;
        m_Tog_Equip = null;
        m_Tog_Materials = null;
        m_Tog_Class4 = null;
        m_Com_Back.ClearGeneralObjects();
        m_Com_Back = null;
        m_Btn_sort = null;
        m_Btn_More = null;
        m_Obj_More = null;
        m_Btn_MoreBg = null;
        m_Btn_OneKeyRepare = null;
        m_Btn_OnKeyAraisal = null;
        m_Btn_SellStone = null;
        m_Btn_PresonBank = null;
    }

    /// <summary>
    /// Switching character rebuilds the filtered lists before RefreshItem, because the Equip and
    /// Materials tabs read those lists. It then asks the item manager for this character's pet
    /// experience potion data.
    /// </summary>
    public void OnChangeUid(string uid)
    {
        m_Uid = uid;
        PlayerData playerFromUid = PlayerDataHolder.GetPlayerFromUid(m_Uid);
        m_Txt_Tribe.text = Manager<PetManager>.Instance.GetTribe(playerFromUid.Tribe);
        RefreshItemList();
        RefreshEquip();
        RefreshItem();
        RefreshPlayerAttr();
        Manager<ItemManager>.Instance.SendPetExpPotion("获取数据", m_Uid);
    }

    /// <summary>
    /// Runs once per scheduled refresh, then kills its own timer and resets m_TimeId to 0 so the
    /// next item change can schedule another.
    /// </summary>
    private void OnFrameCallback()
    {
        RefreshItemList();
        RefreshEquip();
        RefreshItem();
        Timer.KillInvoke(m_TimeId);
        m_TimeId = 0;
    }

    /// <summary>
    /// Ignores changes for other characters; player changes refresh attributes and the grid
    /// immediately, with no frame delay.
    /// </summary>
    public void OnPlayerDataChanged(string uid)
    {
        if (!(uid != m_Uid))
        {
            RefreshPlayerAttr();
            RefreshItem();
        }
    }

    /// <summary>
    /// Bursts of item changes for this character collapse into one refresh five frames later; while
    /// a timer is pending, later changes are ignored because its callback will read the latest data
    /// anyway.
    /// </summary>
    public void OnItemDataChanged(string uid)
    {
        if (!(uid != m_Uid) && m_TimeId == 0)
        {
            m_TimeId = Timer.AddFrameInvoke(5, OnFrameCallback);
        }
    }

    /// <summary>
    /// Expects the item list to hold at least eight entries, since it reads index i for each slot.
    /// A null entry or one with useFlag 0 counts as empty and gets the placeholder icon with all
    /// overlays hidden.
    /// </summary>
    private void RefreshEquip()
    {
        List<ItemData> itemDatasFromUid = PlayerDataHolder.GetItemDatasFromUid(m_Uid);
        _ = Time.realtimeSinceStartup;
        for (int i = 0; i < equipType.Length; i++)
        {
            Com_Item obj = equipLBtnList[i];
            ItemData itemData = itemDatasFromUid[i];
            if (itemData == null || itemData.useFlag == 0)
            {
                obj.m_Img_Icon.LoadSpriteFromProject("Assets/Res/Art/UI/AtlasTex/BagResource/" + equipType[i] + ".png").SetNativeSize();
                obj.m_Txt_Num.text = "";
                obj.m_Txt_Name.text = "";
                obj.m_Txt_Durability.gameObject.SetActive(value: false);
                obj.m_Img_Durability.gameObject.SetActive(value: false);
                obj.m_Obj_Use.gameObject.SetActive(value: false);
                obj.m_Obj_LockStatus.gameObject.SetActive(value: false);
                obj.SetQualityBg(-2);
                continue;
            }
            obj.SetData(itemDatasFromUid[i]);
            // The use marker is shown when the item does not carry PROTO_ITEM_FLAG_IS_EQUIP.
            bool flag = ((Enum)itemDatasFromUid[i].data.Flg).HasFlag((Enum)PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_IS_EQUIP);
            obj.m_Obj_Use.gameObject.SetActive(!flag);
            obj.RefreshDurability();
        }
        _ = Time.realtimeSinceStartup;
        mCharacterEntity.SetPlayerData(PlayerDataHolder.GetPlayerFromUid(m_Uid));
        _ = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// With no tab on, the grid is left unchanged. The All tab passes the uid so the grid reads the
    /// full list itself, while the other tabs pass a filtered list and use the sort-aware click
    /// handlers.
    /// </summary>
    private void RefreshItem()
    {
        if (page[0].isOn)
        {
            m_Com_Back.SetData(m_Uid, OnClickBagBtn, null, -1, OnDoubleClickBag);
        }
        else if (page[1].isOn)
        {
            m_Com_Back.SetData(equipItemList, OnClickBagWithSort, m_Uid, OnDoubleClickSortBag);
        }
        else if (page[2].isOn)
        {
            m_Com_Back.SetData(typeItemList, OnClickBagWithSort, m_Uid, OnDoubleClickSortBag);
        }
    }

    /// <summary>
    /// Replaces both lists with new ones rather than clearing them. Only entries from index 8 with
    /// useFlag 1 are kept, split by data.Type: for example, Type 22 goes to equipItemList and Type
    /// 23 to typeItemList.
    /// </summary>
    private void RefreshItemList()
    {
        equipItemList = new List<ItemData>();
        typeItemList = new List<ItemData>();
        List<ItemData> itemDatasFromUid = PlayerDataHolder.GetItemDatasFromUid(m_Uid);
        for (int i = 8; i < itemDatasFromUid.Count; i++)
        {
            if (itemDatasFromUid[i] != null && itemDatasFromUid[i].useFlag == 1 && itemDatasFromUid[i].data.Type < 23)
            {
                equipItemList.Add(itemDatasFromUid[i]);
            }
            if (itemDatasFromUid[i] != null && itemDatasFromUid[i].useFlag == 1 && itemDatasFromUid[i].data.Type >= 23)
            {
                typeItemList.Add(itemDatasFromUid[i]);
            }
        }
    }

    /// <summary>
    /// attrObjList[i] gets label attrs[i] and reads its value for m_Uid. The soul indicator is
    /// shown only when Penalty is positive, with the count in its text.
    /// </summary>
    private void RefreshPlayerAttr()
    {
        for (int i = 0; i < attrObjList.Count; i++)
        {
            attrObjList[i].SetData(attrs[i], m_Uid);
        }
        PlayerData playerFromUid = PlayerDataHolder.GetPlayerFromUid(m_Uid);
        m_Img_HealthyState.LoadSpriteFromProject(Manager<PetManager>.Instance.GetHealthyStatus(playerFromUid.Injury));
        m_Img_HealthyState.SetNativeSize();
        m_Txt_HealthyState.text = Manager<PetManager>.Instance.GetHealthyWord(playerFromUid.Injury);
        if (playerFromUid.Penalty > 0)
        {
            m_Obj_Soul.SetActive(value: true);
            m_Txt_DiaoHun.text = $"掉魂×{playerFromUid.Penalty}";
        }
        else
        {
            m_Obj_Soul.gameObject.SetActive(value: false);
        }
    }

    /// <summary>
    /// Moves the highlight to this slot and clears the other selections. The tooltip is shown
    /// without comparison, since the item is already equipped; an empty slot shows nothing because
    /// ShowTips ignores it.
    /// </summary>
    private void OnClickEuqipBtn(int index)
    {
        if (selectedEquipItem != -1)
        {
            GameObject gameObject = equipLBtnList[selectedEquipItem].m_Obj_Select;
            if (gameObject.activeSelf && selectedEquipItem != index)
            {
                gameObject.SetActive(value: false);
            }
        }
        selectedEquipItem = index;
        equipLBtnList[index].m_Obj_Select.SetActive(value: true);
        m_Com_other.m_Obj_Select.SetActive(value: false);
        m_Com_Back.ClearSelect();
        ItemData itemInfo = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[index];
        isEquipBtnList = true;
        ShowTips(itemInfo, showCompare: false);
    }

    /// <summary>
    /// Clicking a grid index at or above itemGridNum hits a locked cell and requests an extra cell
    /// instead of showing an item.
    /// </summary>
    private void OnClickBagBtn(int index)
    {
        if (selectedEquipItem != -1)
        {
            GameObject gameObject = equipLBtnList[selectedEquipItem].m_Obj_Select;
            if (gameObject.activeSelf && selectedEquipItem != index)
            {
                gameObject.SetActive(value: false);
            }
            selectedEquipItem = -1;
        }
        m_Com_other.m_Obj_Select.SetActive(value: false);
        if (index >= PlayerDataHolder.GetPlayerFromUid(m_Uid).itemGridNum)
        {
            AddItemCell();
            return;
        }
        ItemData itemInfo = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[index];
        isEquipBtnList = false;
        ShowTips(itemInfo);
    }

    /// <summary>
    /// Tab indices are positions in the filtered list, so 8 is added to compare against
    /// itemGridNum; for example, tab index 3 is checked as 11. The item comes from the active tab's
    /// list, and an index past its end leaves itemInfo null, which ShowTips ignores.
    /// </summary>
    private void OnClickBagWithSort(int index)
    {
        if (selectedEquipItem != -1)
        {
            GameObject gameObject = equipLBtnList[selectedEquipItem].m_Obj_Select;
            if (gameObject.activeSelf && selectedEquipItem != index)
            {
                gameObject.SetActive(value: false);
            }
            selectedEquipItem = -1;
        }
        m_Com_other.m_Obj_Select.SetActive(value: false);
        if (index + 8 >= PlayerDataHolder.GetPlayerFromUid(m_Uid).itemGridNum)
        {
            AddItemCell();
            return;
        }
        ItemData itemInfo = null;
        if (page[1].isOn)
        {
            if (index < equipItemList.Count)
            {
                itemInfo = equipItemList[index];
            }
        }
        else if (page[2].isOn && index < typeItemList.Count)
        {
            itemInfo = typeItemList[index];
        }
        isEquipBtnList = false;
        ShowTips(itemInfo);
    }

    /// <summary>
    /// Double-click uses an item only when it is occupied, carries the APPRAISAL flag, and is
    /// either Type below 23 or has TypeUseFlag set; a locked cell does nothing.
    /// </summary>
    private void OnDoubleClickBag(int index)
    {
        if (index >= PlayerDataHolder.GetPlayerFromUid(m_Uid).itemGridNum)
        {
            return;
        }
        ItemData itemData = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[index];
        if (itemData != null && itemData.useFlag != 0 && ((Enum)itemData.data.Flg).HasFlag((Enum)PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL) && (itemData.data.Type < 23 || (itemData.data.Type >= 23 && itemData.data.TypeUseFlag)))
        {
            OnClickItemCallback(ITEM_INFO_CLICK_TYPE.USE, index);
            Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.EXIT_ITEMINFO, null);
        }
    }

    /// <summary>
    /// Applies the same checks as OnDoubleClickBag to an item taken from the active filtered list.
    /// It sends the item's own data.Index, because the grid index is only a position in that list.
    /// </summary>
    private void OnDoubleClickSortBag(int index)
    {
        if (index >= PlayerDataHolder.GetPlayerFromUid(m_Uid).itemGridNum)
        {
            return;
        }
        ItemData itemData = null;
        if (page[1].isOn)
        {
            if (index < equipItemList.Count)
            {
                itemData = equipItemList[index];
            }
        }
        else if (page[2].isOn && index < typeItemList.Count)
        {
            itemData = typeItemList[index];
        }
        if (itemData != null && itemData.useFlag != 0 && ((Enum)itemData.data.Flg).HasFlag((Enum)PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL) && (itemData.data.Type < 23 || (itemData.data.Type >= 23 && itemData.data.TypeUseFlag)))
        {
            OnClickItemCallback(ITEM_INFO_CLICK_TYPE.USE, itemData.data.Index);
            Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.EXIT_ITEMINFO, null);
        }
    }

    /// <summary>
    /// Only items with useFlag exactly 1 get a tooltip. Slot items (data.Index below 8) open it at
    /// x 268, and grid items open it at x -252.4.
    /// </summary>
    private void ShowTips(ItemData iteminfo, bool showCompare = true)
    {
        if (iteminfo != null && iteminfo.useFlag == 1)
        {
            Vector2 itemInfoPosition = Vector2.zero;
            if (iteminfo.data.Index < 8)
            {
                itemInfoPosition = new Vector2(268f, 0f);
            }
            else
            {
                itemInfoPosition = new Vector2(-252.4f, 0f);
            }
            // A comparison view opens only when comparison is requested and the item has the
            // APPRAISAL flag and counts as equipment; if nothing of its Type is equipped, the
            // plain tooltip opens instead.
            if (showCompare && ((Enum)iteminfo.data.Flg).HasFlag((Enum)PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL) && Manager<ItemManager>.Instance.IsEquip(iteminfo.data))
            {
                ItemData euqipedItem = Manager<ItemManager>.Instance.GetEuqipedItem(iteminfo.data.Type, m_Uid);
                if (euqipedItem == null)
                {
                    Manager<ItemManager>.Instance.ShowItem(iteminfo.data, itemInfoPosition, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), ITEM_INFO_PANEL_TYPE.BACKPACK, OnClickItemCallback);
                }
                else
                {
                    Manager<ItemManager>.Instance.ShowEuqipCompare(iteminfo.data, euqipedItem.data, ITEM_INFO_PANEL_TYPE.BACKPACK, OnClickItemCallback);
                }
            }
            else
            {
                Manager<ItemManager>.Instance.ShowItem(iteminfo.data, itemInfoPosition, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), ITEM_INFO_PANEL_TYPE.BACKPACK, OnClickItemCallback);
            }
        }
    }

    /// <summary>
    /// Handles actions chosen in item info panels; index is an item-list index in most cases, but
    /// for GEM_BAG_USE it is the bag item that the chosen gem is applied with.
    /// </summary>
    private void OnClickItemCallback(ITEM_INFO_CLICK_TYPE type, int index)
    {
        switch (type)
        {
            case ITEM_INFO_CLICK_TYPE.USE:
                Manager<ItemManager>.Instance.SendUseItem(PlayerDataHolder.location.x, PlayerDataHolder.location.y, index, m_Uid);
                break;
            case ITEM_INFO_CLICK_TYPE.DISCARD:
                {
                    ItemData itemData3 = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[index];
                    // Discarding opens a quantity dialog only for an occupied item with Pile of at
                    // least 1; DropItem then sends the chosen count.
                    if (itemData3 != null && itemData3.useFlag != 0 && itemData3.data.Pile >= 1)
                    {
                        m_ItemIndex = index;
                        UIManager.GetUIPanel<ItemOperatePanel>().Open(itemData3.data, DropItem, "丢弃");
                    }
                    break;
                }
            case ITEM_INFO_CLICK_TYPE.SPLIT:
                {
                    ItemData itemData2 = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[index];
                    if (itemData2 == null || itemData2.useFlag == 0 || itemData2.data.Pile < 1)
                    {
                        break;
                    }
                    // A stack of one cannot be split, so it shows a tip instead of the quantity
                    // dialog.
                    if (itemData2.data.Pile < 2)
                    {
                        Manager<NotifyManager>.Instance.Tip("只有1个道具，无法拆分");
                        break;
                    }
                    m_ItemIndex = index;
                    UIManager.GetUIPanel<ItemOperatePanel>().Open(itemData2.data, ApartItem, "拆分");
                    break;
                }
            case ITEM_INFO_CLICK_TYPE.REMOVE:
                {
                    // The code treats 0 from GetFirtEmptyCell as no free cell and refuses to
                    // unequip in that case.
                    int firtEmptyCell = Manager<ItemManager>.Instance.GetFirtEmptyCell(m_Uid);
                    if (firtEmptyCell == 0)
                    {
                        Manager<NotifyManager>.Instance.Tip("背包已满，无法卸下装备");
                    }
                    else
                    {
                        Manager<ItemManager>.Instance.SendItemMove(index, firtEmptyCell, m_Uid);
                    }
                    break;
                }
            case ITEM_INFO_CLICK_TYPE.APPRAISAL:
                Manager<MakeManager>.Instance.SendProduction("鉴定道具", m_Uid, index);
                Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.EXIT_ITEMINFO, null);
                break;
            case ITEM_INFO_CLICK_TYPE.REPAIR:
                // IsNoticeThisTime chooses between the price variant and the direct single-repair
                // request.
                if (Manager<MakeManager>.Instance.IsNoticeThisTime)
                {
                    Manager<MakeManager>.Instance.SendRepair("单个修理价格", m_Uid, index);
                }
                else
                {
                    Manager<MakeManager>.Instance.SendRepair("单个修理", m_Uid, index);
                }
                break;
            case ITEM_INFO_CLICK_TYPE.COMPOUND:
                Manager<ItemManager>.Instance.SendPetUpStarMessage("升星卡合成", index, m_Uid);
                break;
            case ITEM_INFO_CLICK_TYPE.PET_EXP_POTION_USE:
                Manager<ItemManager>.Instance.SendUseItem(PlayerDataHolder.location.x, PlayerDataHolder.location.y, index, m_Uid);
                break;
            case ITEM_INFO_CLICK_TYPE.PET_EXP_POTION_REMOVE:
                Manager<ItemManager>.Instance.SendPetExpPotion("卸下经验丹", m_Uid);
                break;
            case ITEM_INFO_CLICK_TYPE.GEM_BAG_USE:
                {
                    // Builds one choice entry per gem config: Id comes from the first entry of
                    // Lvids, Index from the config Id, and Target carries the bag index so
                    // OnSelectGemCallback knows which item to use.
                    List<Proto_ItemData> list = new List<Proto_ItemData>();
                    List<cfg.Item.GemLvIdsConfig> dataList = Manager<cfg.ConfigManager>.Instance.GetTbGemLvIdsConfig().DataList;
                    for (int i = 0; i < dataList.Count; i++)
                    {
                        Proto_ItemData proto_ItemData = new Proto_ItemData();
                        proto_ItemData.Name = dataList[i].Name;
                        proto_ItemData.Id = dataList[i].Lvids[0];
                        proto_ItemData.Index = dataList[i].Id;
                        proto_ItemData.Target = index;
                        list.Add(proto_ItemData);
                    }
                    ChoseItemPanelData choseItemPanelData = new ChoseItemPanelData();
                    choseItemPanelData.itemListData = list;
                    choseItemPanelData.listType = 5;
                    choseItemPanelData.action = OnSelectGemCallback;
                    choseItemPanelData.position = Vector2.zero;
                    choseItemPanelData.title = "选择宝石";
                    ChoseItemPanel uIPanel = UIManager.GetUIPanel<ChoseItemPanel>();
                    // The chooser is opened only if it is not already open, so a repeated action
                    // does not reopen it.
                    if (uIPanel.eUIState != EUIState.Opened)
                    {
                        uIPanel.Open(choseItemPanelData);
                    }
                    break;
                }
            case ITEM_INFO_CLICK_TYPE.GEM_MIX:
                {
                    ItemData itemData = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[index];
                    if (itemData != null && itemData.useFlag != 0 && itemData.data.Pile >= 1)
                    {
                        Manager<MakeManager>.Instance.Open(2, itemData.data.Id);
                    }
                    break;
                }
        }
    }

    private void DropItem(int num, Proto_ItemData info)
    {
        Manager<ItemManager>.Instance.SendBackPackMessage("丢弃道具", m_ItemIndex, num, m_Uid);
    }

    /// <summary>
    /// Checks for a free cell again before sending, because the split result needs an empty cell.
    /// </summary>
    private void ApartItem(int num, Proto_ItemData info)
    {
        if (Manager<ItemManager>.Instance.GetFirtEmptyCell(m_Uid) == 0)
        {
            Manager<NotifyManager>.Instance.Tip("背包已满，无法拆分");
        }
        else
        {
            Manager<ItemManager>.Instance.SendBackPackMessage("拆分道具", m_ItemIndex, num, m_Uid);
        }
    }

    private void OnSortBtnClick()
    {
        Manager<ItemManager>.Instance.SendBackPackMessage("整理背包", m_Uid);
    }

    /// <summary>
    /// MonthCardTime minus server time at or below 0 counts as no active month card, so the month
    /// card prompt opens instead. Every path ends by toggling the More popup closed.
    /// </summary>
    private void OnOneKeyRepareBtnClick()
    {
        if (PlayerDataHolder.GetPlayerFromUid(m_Uid).MonthCardTime - TimeManager.GetServerTime() <= 0)
        {
            string tips = "您尚未开通月卡功能，无法进行一键修理，是否开通月卡权限?";
            Manager<ActivityManager>.Instance.ShowActiveMonthCard(3, tips, delegate
            {
                UIManager.GetUIPanel<BackPackPanel>().Close();
            });
            OnClickBtnMore();
            return;
        }
        if (Manager<MakeManager>.Instance.IsNoticeThisTime)
        {
            Manager<MakeManager>.Instance.SendRepair("一键修理价格", m_Uid);
        }
        else
        {
            Manager<MakeManager>.Instance.SendRepair("一键修理", m_Uid);
        }
        OnClickBtnMore();
    }

    /// <summary>
    /// Uses the same month card rule as one-key repair, then sends a single request to appraise
    /// items and toggles the popup.
    /// </summary>
    private void OnOneKeyAraisalBtnClick()
    {
        if (PlayerDataHolder.GetPlayerFromUid(m_Uid).MonthCardTime - TimeManager.GetServerTime() <= 0)
        {
            string tips = "您尚未开通月卡功能，无法进行一键鉴定，是否开通月卡权限?";
            Manager<ActivityManager>.Instance.ShowActiveMonthCard(3, tips, delegate
            {
                UIManager.GetUIPanel<BackPackPanel>().Close();
            });
            OnClickBtnMore();
        }
        else
        {
            Manager<ItemManager>.Instance.SendBackPackMessage("一键鉴定", m_Uid);
            OnClickBtnMore();
        }
    }

    private void AddItemCell()
    {
        Manager<ItemManager>.Instance.SendBackPackMessage("增加道具栏", m_Uid);
    }

    /// <summary>
    /// Toggles the popup and both arrows together, so they stay in step only if they start in
    /// opposite states. The repair and appraisal buttons are forced visible each time.
    /// </summary>
    private void OnClickBtnMore()
    {
        m_Obj_More.SetActive(!m_Obj_More.activeSelf);
        upArrow.SetActive(!upArrow.activeSelf);
        downArrow.SetActive(!downArrow.activeSelf);
        ((Component)m_Btn_OneKeyRepare).gameObject.SetActive(value: true);
        ((Component)m_Btn_OnKeyAraisal).gameObject.SetActive(value: true);
    }

    /// <summary>
    /// Uses the same month card gate as the other popup actions, but toggles the popup and arrows
    /// inline rather than through OnClickBtnMore, so the repair and appraisal buttons are not
    /// touched.
    /// </summary>
    private void OnClickSellStoneCallback()
    {
        if (PlayerDataHolder.GetPlayerFromUid(m_Uid).MonthCardTime - TimeManager.GetServerTime() <= 0)
        {
            string tips = "您尚未开通月卡功能，无法使用远程出售魔石";
            Manager<ActivityManager>.Instance.ShowActiveMonthCard(2, tips, delegate
            {
                UIManager.GetUIPanel<BackPackPanel>().Close();
            });
            OnClickBtnMore();
            return;
        }
        Manager<ActivityManager>.Instance.SendActivity("远程出售魔石", m_Uid, 0, 19, "", 0);
        m_Obj_More.SetActive(!m_Obj_More.activeSelf);
        upArrow.SetActive(!upArrow.activeSelf);
        downArrow.SetActive(!downArrow.activeSelf);
    }

    /// <summary>
    /// Opens the remote personal storage request after the month card check, then closes the popup
    /// the same way as the stone-selling handler.
    /// </summary>
    private void OnClickPresonBackCallback()
    {
        if (PlayerDataHolder.GetPlayerFromUid(m_Uid).MonthCardTime - TimeManager.GetServerTime() <= 0)
        {
            string tips = "您尚未开通月卡功能，无法使用随身银行仓库";
            Manager<ActivityManager>.Instance.ShowActiveMonthCard(1, tips, delegate
            {
                UIManager.GetUIPanel<BackPackPanel>().Close();
            });
            OnClickBtnMore();
            return;
        }
        Manager<ActivityManager>.Instance.SendActivity("远程个人仓库", m_Uid, 0, 19, "", 0);
        m_Obj_More.SetActive(!m_Obj_More.activeSelf);
        upArrow.SetActive(!upArrow.activeSelf);
        downArrow.SetActive(!downArrow.activeSelf);
    }

    /// <summary>
    /// gemData.Target is the bag item index stored when the chooser was built, and gemData.Index is
    /// the chosen gem config Id, passed as the last argument.
    /// </summary>
    private void OnSelectGemCallback(Proto_ItemData gemData)
    {
        Manager<ItemManager>.Instance.SendUseItem(PlayerDataHolder.location.x, PlayerDataHolder.location.y, gemData.Target, m_Uid, 0, gemData.Index);
    }

    /// <summary>
    /// Healing is refused without an active month card or when Injury is 0 or less; otherwise a
    /// select-object message carrying this uid is sent.
    /// </summary>
    private void OnClickHealthy()
    {
        PlayerData playerFromUid = PlayerDataHolder.GetPlayerFromUid(m_Uid);
        if (playerFromUid.MonthCardTime - TimeManager.GetServerTime() <= 0)
        {
            string notifyName = "需要先开通月卡才能治疗哦！";
            Manager<NotifyManager>.Instance.Tip(notifyName);
        }
        else if (playerFromUid.Injury <= 0)
        {
            Manager<NotifyManager>.Instance.Tip("不需要治疗");
        }
        else
        {
            Proto_CS_SelectObj obj = new Proto_CS_SelectObj
            {
                Type = "月卡治疗",
                KUid = m_Uid
            };
            Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_SELECTOBJ_FUNC, obj);
        }
    }
}
