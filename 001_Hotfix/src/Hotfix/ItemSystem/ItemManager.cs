/*
 * Handles items on the client: it registers handlers for the item-related server messages, applies
 * slot updates and slot swaps to the per-character item lists from PlayerDataHolder, and builds
 * the outgoing item requests. Slots 0 to 7 hold worn equipment, as GetEuqipedItem maps equipment
 * types onto them, and bag slots start at 8. Item updates also drive a fast-equip suggestion. An
 * appraised piece of equipment in a bag slot that this character has not seen before, that the
 * character's job can wear and that outscores the worn piece is stored in FastEquipDict and
 * announced through OnEvent. Seen equipment keys are kept per uid in EquipRecord and saved to a
 * text file per uid. LoadFirstGetRecord only reads that file while no record exists for the uid,
 * so it must run before that uid's first item update. The remaining helpers open item info panels,
 * route an item's source to the matching UI, and check equipment against job level caps.
 */
using System;
using System.Collections.Generic;
using Hotfix;
using Hotfix.Core;
using UnityEngine;
using UnityEngine.UI;
using cfg;
using cfg.Item;
using System.IO;
using cfg.Skill;
using cfg.Common;

public class ItemManager : Manager<ItemManager>
{
    //消息
    public MEvent<ITEM_TYPE_EVENT, System.Object> OnEvent;
    //data
    public Dictionary<int, ItemConfig> ItemDic;
    //快速装备数据
    private Dictionary<string, Dictionary<string, int>> EquipRecord;
    /// <summary>
    /// Key is a character uid, inner key is a bag slot index suggested for fast equip, and the
    /// inner value is that same uid. Entries are removed when the slot is emptied or its item is
    /// moved away.
    /// </summary>
    public Dictionary<string, Dictionary<int, string>> FastEquipDict;//是否需要快速装备
    /// <summary>
    /// Mirrors the PlayerPrefs key "FastEquip", where 1 means on. It is only read here, once in
    /// OnInit.
    /// </summary>
    public bool FastEquip;
    /// <summary>
    /// Sets up the event channel before registering handlers, because every handler may dispatch on
    /// OnEvent.
    /// </summary>
    protected override void OnInit()
    {
        base.OnInit();
        OnEvent = MEvent<ITEM_TYPE_EVENT, System.Object>.Create();
        // Each protocol registered here is unregistered in OnDestroy. Keep the two lists in step
        // when adding a handler.
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_ITEM_FUNC, OnItemCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_ITEM_MOVE_FUNC, OnItemMoveCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_ITEM_RECIPE_FUNC, OnItemRecipeCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_BACKPACK_FUNC, OnBackPackMessageCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_ITEM_LIST_FUNC, OnChoseItemCallBack);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_PETEXPPOTION_FUNC, OnPetExpPotionCallback);

        // ItemDic holds whatever reference the config table's DataMap returns.
        ItemDic = ConfigManager.Instance.GetTbItemConfig().DataMap;
        EquipRecord = new Dictionary<string, Dictionary<string, int>>();
        FastEquipDict = new Dictionary<string, Dictionary<int, string>>();
        // On first run the preference is written as 1, so fast equip starts enabled.
        if (!PlayerPrefs.HasKey("FastEquip"))
            PlayerPrefs.SetInt("FastEquip", 1);
        FastEquip = PlayerPrefs.GetInt("FastEquip") == 1 ? true : false;
    }

    protected override void OnDisConnect()
    {

    }

    protected override void OnDestroy()
    {
        // Handlers are unregistered before OnEvent is destroyed and nulled, so no late network
        // callback dispatches on a null event.
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_ITEM_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_ITEM_MOVE_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_ITEM_RECIPE_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_BACKPACK_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_ITEM_LIST_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_PETEXPPOTION_FUNC);

        OnEvent.Destroy();
        OnEvent = null;
        ItemDic.Clear();
        ItemDic = null;
        // Inner dictionaries are cleared before the outer one is dropped.
        foreach (var it in FastEquipDict.Values)
        {
            it.Clear();
        }
        FastEquipDict.Clear();
        FastEquipDict = null;

        foreach (var it in EquipRecord.Values)
        {
            it.Clear();
        }
        EquipRecord.Clear();
        EquipRecord = null;
    }

    //消息回调
    void OnItemRecipeCallback(byte[] data)
    {
        Proto_SC_ItemRecipe sc = NetManager.ReadMsg<Proto_SC_ItemRecipe>(data);
    }
    /// <summary>
    /// Swaps two slots of the uid's item list to match the server and keeps each moved item's Index
    /// in line with its new slot.
    /// </summary>
    void OnItemMoveCallback(byte[] data)
    {
        Proto_SC_ItemMove sc = NetManager.ReadMsg<Proto_SC_ItemMove>(data);
        // A -1 on either side means no move took place, and the reply is ignored.
        if (sc.Fromindex == -1 || sc.Toindex == -1)
        {
            return;
        }
        int formindex = sc.Fromindex;
        int toindex = sc.Toindex;
        string uid = sc.KUid;
        var datas = PlayerDataHolder.GetItemDatasFromUid(uid);
        // Swaps the ItemData objects themselves. Example: moving the item in slot 10 to empty slot
        // 12 leaves the item object at 12 and the empty object at 10.
        ItemData formItemData = datas[formindex];
        datas[formindex] = datas[toindex];
        datas[toindex] = formItemData;
        // The destination now holds the moved item, so it is marked occupied.
        datas[toindex].useFlag = 1;
        // The source slot now holds whatever was at the destination. A real item gets its Index
        // fixed, and an empty object is marked unused.
        if (datas[formindex].data != null)
        {
            datas[formindex].data.Index = formindex;
        }
        else
        {
            datas[formindex].useFlag = 0;
        }
        // The Index is read before the update to toindex below, so it still names the source slot,
        // which is the key used for the suggestion. Only bag-to-anywhere moves of equipment drop a
        // suggestion.
        if (FastEquipDict.ContainsKey(uid) && formindex >= 8 && IsEquip(formItemData.data))
        {
            int index = formItemData.data.Index;
            FastEquipDict[uid].Remove(index);
            OnEvent.Dispatch(ITEM_TYPE_EVENT.FAST_EQUIP);
        }
        // Runs after the fast-equip check above, which relies on the old Index value.
        datas[toindex].data.Index = toindex;
        PlayerDataHolder.RefreshData(DataRefreshType.ItemData, sc.KUid);
    }

    //item刷新
    void OnItemCallback(byte[] data)
    {
        Proto_SC_Item sc = NetManager.ReadMsg<Proto_SC_Item>(data);
        List<ItemData> itemDatas = PlayerDataHolder.GetItemDatasFromUid(sc.KUid);
        for (int i = 0; i < sc.Items.Count; i++)
        {
            Proto_ItemData data1 = sc.Items[i];
            int index = data1.Index;
            ItemData itemData = itemDatas[index];
            // useFlag is reset first, and only an occupied slot sets it back to 1. An emptied slot
            // keeps its old data object but reads as unused.
            itemData.useFlag = 0;
            if (!data1.UseFlag)
            {
                // An emptied slot can no longer be suggested, so its entry is removed and
                // listeners are told to re-check.
                if (FastEquipDict.ContainsKey(sc.KUid))
                {
                    FastEquipDict[sc.KUid].Remove(index);
                    OnEvent.Dispatch(ITEM_TYPE_EVENT.FAST_EQUIP);
                }
            }
            else
            {
                itemData.useFlag = 1;
                itemData.data = data1;
                // A MaxDurable of -1 is shown as "1/1". Any other value shows as current/max, for
                // example "30/50".
                if (itemData.data.MaxDurable == -1)
                {
                    itemData.damage = "1/1";
                }
                else
                {
                    itemData.damage = $"{itemData.data.MinDurable}/{itemData.data.MaxDurable}";
                }
                // The hundreds part of Target is split off into deadTargetFlag. Example: 102
                // becomes Target 2 with deadTargetFlag 1, and 7 stays 7 with flag 0.
                if (itemData.data.Target >= 100)
                {
                    itemData.data.Target %= 100;
                    itemData.deadTargetFlag = 1;
                }
                else
                {
                    itemData.deadTargetFlag = 0;
                }
                //如果是装备直接计算装备分数，方便排序。为了性能优化,一定需要加判断条件IsAppraisal,装备指数为0代表未鉴定物品
                if (index >= 8 && IsEquip(itemData.data) && itemData.data.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL))
                {
                    int score = CalCulateEquipScore(itemData.data);
                    itemData.score = score;
                    // Key is appraisal time plus item id. Example: Time 5 and Id 42 give "5-42".
                    string key = $"{itemData.data.Time}-{itemData.data.Id}";
                    // The key is recorded on first sight, so a later update of the same item never
                    // suggests it again, even if it stays unworn.
                    if (IsFirstTimeGetThisEquip(key, sc.KUid))
                    {
                        var commonConfig = ConfigManager.Instance.GetTbCommonConfig();
                        var currentFloor = MonoSingleton<MapManager>.instance.currentFloor;
                        // No suggestion is made on floors listed in FastEquipExceptMap or for gear
                        // above the job's level cap for that type.
                        if (!commonConfig.FastEquipExceptMap.ContainsKey(currentFloor) && IsEquipCanDress(itemData.data, sc.KUid))
                        {
                            var equipedData = GetEuqipedItem(itemData.data.Type, sc.KUid);
                            // Suggests when nothing is worn in the matching slot or the new score
                            // is strictly higher. An equal score is not suggested.
                            if (equipedData == null || (equipedData != null && itemData.score > equipedData.score))
                            {
                                //如果快速装备分数更高
                                if (!FastEquipDict.ContainsKey(sc.KUid))
                                {
                                    FastEquipDict.Add(sc.KUid, new Dictionary<int, string>());
                                }
                                FastEquipDict[sc.KUid][index] = sc.KUid;
                                //派发一下事件通知检查快速装备
                                OnEvent.Dispatch(ITEM_TYPE_EVENT.FAST_EQUIP);
                            }
                        }
                    }
                }
            }
        }
        // Runs once per batch, after all slots are updated.
        PlayerDataHolder.RefreshData(DataRefreshType.ItemData, sc.KUid);
    }

    /// <summary>
    /// Forwards the parsed reply as the event payload, leaving all handling to listeners.
    /// </summary>
    void OnPetExpPotionCallback(byte[] data)
    {
        Proto_SC_PetExpPotion sc = NetManager.ReadMsg<Proto_SC_PetExpPotion>(data);
        OnEvent.Dispatch(ITEM_TYPE_EVENT.PET_EXP_POTION, sc);
    }

    //一键合成
    public void SendPetExpPotion(string type, string uid)
    {
        Proto_CS_PetExpPotion c = new Proto_CS_PetExpPotion();
        c.Type = type;
        c.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_PETEXPPOTION_FUNC, c);
    }

    //选物品
    void OnChoseItemCallBack(byte[] data)
    {
        Proto_SC_ItemList sc = NetManager.ReadMsg<Proto_SC_ItemList>(data);
        var panel = UIManager.GetUIPanel<ChoseItemPanel>();
        if (panel.eUIState != EUIState.Opened)
        {
            var uidata = new ChoseItemPanelData();
            uidata.info = sc;
            // ListType picks the panel title and position. Any value other than 1, 2 or 3 opens
            // the panel with neither field set.
            if (sc.ListType == 1)
            {
                uidata.title = "提升忠诚";
                uidata.position = new Vector2(0, -10);
            }
            else if (sc.ListType == 2)
            {
                uidata.title = "特殊采集";
                uidata.position = new Vector2(263f, 0);
            }
            else if (sc.ListType == 3)
            {
                uidata.title = "选择灵装";
                uidata.position = new Vector2(79f, 0f);
            }
            panel.Open(uidata);
            return;
        }
        OnEvent.Dispatch(ITEM_TYPE_EVENT.CHOSE_ITEM_USE, sc);
    }

    //==================================Send========================================================


    //使用物品
    public void SendUseItem(int x, int y, int haveitemindex, string uid, int toindex = 0, int selectIndex = -1)
    {
        Proto_CS_UseItem c = new Proto_CS_UseItem();
        c.X = x;
        c.Y = y;
        c.Haveitemindex = haveitemindex;
        c.Toindex = toindex;
        c.Selectindex = selectIndex;
        c.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_USE_ITEM_FUNC, c);
    }

    //捡起物品
    public void SendItemPickup(int objindex)
    {
        Proto_CS_PickupItem c = new Proto_CS_PickupItem();
        c.Objindex = objindex;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_PICKUP_ITEM_FUNC, c);
    }

    //丢弃物品
    public void SendItemDrop(int x, int y, int itemindex, string uid)
    {
        Proto_CS_DropItem c = new Proto_CS_DropItem();
        c.X = x;
        c.Y = y;
        c.Itemindex = itemindex;
        c.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_DROP_ITEM_FUNC, c);
    }
    //移动物品
    public void SendItemMove(int fromindex, int toindex, string uid, int num = -1)
    {
        Proto_CS_MoveItem c = new Proto_CS_MoveItem();
        c.Fromindex = fromindex;
        c.Toindex = toindex;
        c.Num = num;
        c.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_MOVE_ITEM_FUNC, c);
    }

    public void SendItemRecipe(int haveskillindex, string uid)
    {
        Proto_CS_ItemRecipe c = new Proto_CS_ItemRecipe();
        c.Haveskillindex = haveskillindex;
        c.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_ITEM_RECIPE_FUNC, c);
    }

    /// <summary>
    /// 保险箱协议
    /// </summary>
    public void SendSafeCodeMessage(string type, string pwd, string uid)
    {
        Proto_CS_PlayerMgr c = new Proto_CS_PlayerMgr();
        c.Type = type;
        c.Pass = pwd;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_PLAYER_FUNC, c);
    }

    /// <summary>
    /// 背包协议
    /// </summary>
    /// <param name="type"></param>
    /// <param name="uid"></param>
    public void SendBackPackMessage(string type, string uid)
    {
        Proto_CS_Backpack c = new Proto_CS_Backpack();
        c.Type = type;
        c.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_BACKPACK_FUNC, c);
    }

    /// <summary>
    /// 背包协议
    /// </summary>
    /// <param name="type"></param>
    /// <param name="uid"></param>
    public void SendBackPackMessage(string type, int index, int num, string uid)
    {
        Proto_CS_Backpack c = new Proto_CS_Backpack();
        c.Type = type;
        c.Haveitemindex = index;
        c.Num = num;
        c.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_BACKPACK_FUNC, c);
    }

    /// <summary>
    /// 修理单件
    /// </summary>
    /// <param name="index"></param>
    /// <param name="uid"></param>
    public void SendRepairOneMessage(int index, string uid)
    {
        Proto_CS_Backpack c = new Proto_CS_Backpack();
        c.Type = "修理单件";
        c.KUid = uid;
        c.Haveitemindex = index;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_BACKPACK_FUNC, c);
    }

    /// <summary>
    /// 坐骑升星
    /// </summary>
    /// <param name="type"></param>
    /// <param name="index"></param>
    /// <param name="uid"></param>
    public void SendPetUpStarMessage(string type, int index, string uid)
    {
        Proto_CS_PetUpStar c = new Proto_CS_PetUpStar();
        c.Type = type;
        c.Index = index;
        c.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_PET_UPSTAR_FUNC, c);
    }

    /// <summary>
    /// The target index travels in Objindex of the backpack message.
    /// </summary>
    public void SendUseItemToTargetMessage(string type, int index, int targetIndex, string uid)
    {
        Proto_CS_Backpack c = new Proto_CS_Backpack();
        c.Type = type;
        c.Haveitemindex = index;
        c.Objindex = targetIndex;
        c.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_BACKPACK_FUNC, c);
    }
    //新增道具使用面板
    public void OpenChoseItem(string mainType, int subTtype, string uid, int petIndex = -1)
    {
        Proto_CS_ItemList c = new Proto_CS_ItemList();
        c.Type = mainType;
        c.ListType = subTtype;
        c.PetIndex = petIndex;
        c.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_ITEM_LIST_FUNC, c);
    }
    /// <summary>
    /// Same protocol as OpenChoseItem, with BagIndex added to send the chosen slot.
    /// </summary>
    public void SendChoseItemUse(string mainType, int subTtype, string uid, int petIndex, int bagIndex)
    {
        Proto_CS_ItemList c = new Proto_CS_ItemList();
        c.Type = mainType;
        c.ListType = subTtype;
        c.PetIndex = petIndex;
        c.BagIndex = bagIndex;
        c.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_ITEM_LIST_FUNC, c);
    }

    /// <summary>
    /// Scans bag slots from 8 up to itemGridNum minus 1 and returns the first null or unused one.
    /// It returns 0 when none is free, which callers can tell apart because 0 is never a bag slot.
    /// </summary>
    public int GetFirtEmptyCell(string uid)
    {
        var itemDatas = PlayerDataHolder.GetItemDatasFromUid(uid);
        var player = PlayerDataHolder.GetPlayerFromUid(uid);
        for (int i = 8; i < player.itemGridNum; i++)
        {
            if (itemDatas[i] == null || itemDatas[i].useFlag == 0)
            {
                return i;
            }
        }
        return 0;
    }

    #region 提升忠诚 同步牧场
    /// <summary>
    /// Only the "选择对象数据" type is handled, and other backpack replies are ignored. A closed
    /// SelectPanel is opened with the data, and an open one is updated through
    /// CHOSE_USE_ITEM_TARGET.
    /// </summary>
    public void OnBackPackMessageCallback(byte[] data)
    {
        Proto_SC_Backpack sc = NetManager.ReadMsg<Proto_SC_Backpack>(data);
        if (sc.Type == "选择对象数据")
        {
            var panel = UIManager.GetUIPanel<SelectPanel>();
            if (panel.eUIState != EUIState.Opened)
            {
                panel.Open(SELECTPANEL_OPEN_FROM.BACKPACK, sc);
                return;
            }
            OnEvent.Dispatch(ITEM_TYPE_EVENT.CHOSE_USE_ITEM_TARGET, sc);
        }
    }

    #endregion

    /// <summary>
    /// 是否是装备
    /// </summary>
    public bool IsEquip(Proto_ItemData info)
    {
        // Any Type below 23 counts as equipment, which matches types 0 to 22 in IsEquipCanDress.
        // IsItem is the exact complement.
        if (info.Type < 23)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 是否是道具
    /// </summary>
    public bool IsItem(Proto_ItemData info)
    {
        return !IsEquip(info);
    }

    /// <summary>
    /// Uses a centred pivot. If the info panel is already open, the new data is dispatched so the
    /// panel updates in place instead of reopening.
    /// </summary>
    public void ShowItem(Proto_ItemData info, Vector2 anchoredPosition, Vector2 anchorMin, Vector2 anchorMax, ITEM_INFO_PANEL_TYPE type = ITEM_INFO_PANEL_TYPE.NONE, Action<ITEM_INFO_CLICK_TYPE, int> _callback = null, Action _hidecallback = null, bool isOpenMask = false)
    {
        ItemInfoData itemInfoData = new ItemInfoData();
        itemInfoData.info = info;
        itemInfoData.type = type;
        itemInfoData._callback = _callback;
        itemInfoData.Poinv = new Vector2(.5f, .5f);
        itemInfoData._hidecallback = _hidecallback;
        itemInfoData.anchoredPosition = anchoredPosition;
        itemInfoData.anchorMin = anchorMin;
        itemInfoData.anchorMax = anchorMax;
        itemInfoData.isOpenMask = isOpenMask;
        var panel = UIManager.GetUIPanel<ItemInfoPanel>();
        if (panel.eUIState == EUIState.Opened)
        {
            OnEvent.Dispatch(ITEM_TYPE_EVENT.SHOW_ITEMINFO, itemInfoData);
        }
        else
        {
            panel.Open(itemInfoData);
        }
    }
    /// <summary>
    /// Same as the overload above, but the caller picks the pivot and isOpenMask keeps its default.
    /// </summary>
    public void ShowItem(Proto_ItemData info, Vector2 anchoredPosition, Vector2 anchorMin, Vector2 anchorMax, Vector2 Poinv, ITEM_INFO_PANEL_TYPE type = ITEM_INFO_PANEL_TYPE.NONE, Action<ITEM_INFO_CLICK_TYPE, int> _callback = null, Action _hidecallback = null)
    {
        ItemInfoData itemInfoData = new ItemInfoData();
        itemInfoData.info = info;
        itemInfoData.type = type;
        itemInfoData._callback = _callback;
        itemInfoData._hidecallback = _hidecallback;
        itemInfoData.anchoredPosition = anchoredPosition;
        itemInfoData.anchorMin = anchorMin;
        itemInfoData.anchorMax = anchorMax;
        itemInfoData.Poinv = Poinv;
        var panel = UIManager.GetUIPanel<ItemInfoPanel>();
        if (panel.eUIState == EUIState.Opened)
        {
            OnEvent.Dispatch(ITEM_TYPE_EVENT.SHOW_ITEMINFO, itemInfoData);
        }
        else
        {
            panel.Open(itemInfoData);
        }
    }
    /// <summary>
    /// Places the info panel beside a UI element. Anchors at (0,0) make the position relative to
    /// the parent's bottom-left, and a pivot x of 0 makes the panel extend rightward from it.
    /// </summary>
    public void ShowItem(Proto_ItemData info, RectTransform trans, float offectX)
    {
        Vector3 posi = UIManager.ScreenToUIPostion(UIManager.UIObjectToScreenPos(trans));
        posi.x += offectX;
        Vector2 poinv;
        // The pivot y is chosen so the panel stays on screen. Example: y 600 gives a top pivot, so
        // the panel hangs down. y 100 gives a bottom pivot, so it grows up. Values from 250 to 500
        // centre it.
        if (posi.y > 500)
        {
            poinv = new Vector2(0, 1f);
        }
        else if (posi.y < 250)
        {
            poinv = new Vector2(0, 0f);
        }
        else
        {
            poinv = new Vector2(0, 0.5f);
        }
        ShowItem(info, new Vector2(posi.x, posi.y), new Vector2(0, 0), new Vector2(0, 0), poinv);
    }
    /// <summary>
    /// Shows an item by config id rather than by instance data, marked as TEMPLATE.
    /// </summary>
    public void ShowItemTemplate(int id, Vector2 anchoredPosition, Vector2 anchorMin, Vector2 anchorMax, Vector2 Poinv, Action _hidecallback = null, bool isOpenMask = false)
    {
        ItemInfoData itemInfoData = new ItemInfoData();
        itemInfoData.id = id;
        itemInfoData.anchoredPosition = anchoredPosition;
        itemInfoData.anchorMin = anchorMin;
        itemInfoData.anchorMax = anchorMax;
        itemInfoData._hidecallback = _hidecallback;
        itemInfoData.Poinv = Poinv;
        itemInfoData.showType = ITEM_INFO_SHOW_TYPE.TEMPLATE;
        itemInfoData.isOpenMask = isOpenMask;
        var panel = UIManager.GetUIPanel<ItemInfoPanel>();
        if (panel.eUIState == EUIState.Opened)
        {
            OnEvent.Dispatch(ITEM_TYPE_EVENT.SHOW_ITEMINFO, itemInfoData);
        }
        else
        {
            panel.Open(itemInfoData);
        }
    }
    /// <summary>
    /// Like the RectTransform ShowItem, but it offsets both axes and takes the pivot from the
    /// caller.
    /// </summary>
    public void ShowItemTemplateByTrans(int id, RectTransform trans, float offectX, float offectY, Vector2 poinv)
    {
        Vector3 posi = UIManager.ScreenToUIPostion(UIManager.UIObjectToScreenPos(trans));
        posi.x += offectX;
        posi.y += offectY;
        ShowItemTemplate(id, new Vector2(posi.x, posi.y), new Vector2(0, 0), new Vector2(0, 0), poinv);
    }

    /// <summary>
    /// 能否使用
    /// </summary>
    public bool CanUseInBattle(Proto_ItemData info, string uid = "")
    {
        // An empty uid falls back to the main player.
        if (string.IsNullOrEmpty(uid))
        {
            uid = PlayerDataHolder.MainPlayerUid;
        }
        // The item must be appraised, and then either carry battle-use flag 1, have a type below
        // 8, or be type 40 while the character has fewer than 5 pets. Example: type 40 with 5 pets
        // is refused.
        bool ret = info.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL) && (info.Battleuseflg == 1 || info.Type < 8 || (info.Type == 40 && PlayerDataHolder.HavePetCount(uid) < 5));
        // In the PVPSky activity, types 23, 42 and 43 are always refused, even if they passed the
        // check above.
        if (BattleDataHolder.BattleActivity == BattleActivityType.PVPSky)
        {//云端上不能使用道具
            if (info.Type == 23 || info.Type == 43 || info.Type == 42)
            {
                ret = false;
            }
        }
        return ret;
    }

    /// <summary>
    /// 加载图标
    /// </summary>
    public void LoadSprite(Image img, uint picId, bool native = true)
    {
        string spritePath = ExternalAbManager.GetStaticPicPath(picId);
        if (spritePath == null)
        {
            spritePath = string.Format("assets/res/art/ui/atlastex/ItemIcon/{0}.png", picId);
            img.LoadSpriteFromProject(spritePath, null, false, true).SetNativeSize(native);
        }
        else
        {
            ExternalAbManager.LoadSpriteAsync(img, spritePath);
        }
    }

    /// <summary>
    /// Qualities 1 to 4 map to their border sprites. 0 and any other value give null.
    /// </summary>
    public string GetQualityPath(int quality)
    {
        string sprite = null;
        switch (quality)
        {
            case 0:
                sprite = null;
                break;
            case 1:
                sprite = "assets/res/art/ui/atlastex/Item/img_tipsquality01.png";
                break;
            case 2:
                sprite = "assets/res/art/ui/atlastex/Item/img_tipsquality02.png";
                break;
            case 3:
                sprite = "assets/res/art/ui/atlastex/Item/img_tipsquality03.png";
                break;
            case 4:
                sprite = "assets/res/art/ui/atlastex/Item/img_tipsquality04.png";
                break;
        }

        return sprite;
    }

    /// <summary>
    /// Looks up the resource config and opens the UI that matches its SourceId. An unknown resource
    /// id or an unlisted SourceId does nothing.
    /// </summary>
    public void GoToSource(int resourceId, int itemId=-1)
    {
        var config = ConfigManager.Instance.GetTbItemResourceConfig().GetOrDefault(resourceId);
        if (config == null) return;
        var sourceId = config.SourceId;
        switch (sourceId)
        {
            case 0:
            // SourceIds 0 and 11 both open an NPC shop. The main store panel is closed first so
            // the two do not overlap.
            case 11:
                //走npc商店方法直接关闭主城商店UI
                StoreMainPanel storeMainPanel = UIManager.GetUIPanel<StoreMainPanel>();
                if (storeMainPanel.eUIState == EUIState.Opened)
                    storeMainPanel.Close();
                ShopManager.Instance.Open(PlayerDataHolder.SelectPlayerUid, config.TypeId, itemId);
                break;
            case 1:
                ActivityManager.Instance.OpenActivity(config.TypeId);
                break;
            case 2:
                MakeManager.Instance.Open(config.TypeId, itemId);
                break;
            case 3:
                CollectionManager.Instance.Open(PlayerDataHolder.SelectPlayerUid);
                break;
            case 4:
                UIManager.GetUIPanel<taskPanel>().Open();
                break;
            case 5:
                ActivityManager.Instance.OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.AUTO_OPEN_ACTIVITY, config.TypeId);
                break;
            case 6:
                // Walking to a warp point is blocked in battle and during auto-encounter.
                // WarpPoint needs at least three entries, each cast to ushort.
                if(BattleDataHolder.IsInBattle)
                {
                    NotifyManager.Instance.Tip("正在战斗中，无法前往");
                    return;
                }
                if(PlayerDataHolder.playerData.encounterStatus != 0)
                {
                    NotifyManager.Instance.Tip("自动挂机中无法行动！");
                    return;
                }
                var list = config.WarpPoint;
                MissionSystem.TaskMoveTo(new MapPoint((ushort)list[0], (ushort)list[1], (ushort)list[2]));
                break;
            case 7:
                TradeManager.Instance.OpenExchange();
                break;
            case 8:
                PetManager.Instance.OpenPetMain();
                break;
            case 9:
                UIManager.GetUIPanel<RoleInfoPanel>().Open(false);
                break;
            case 10:
                UIManager.GetUIPanel<SkillLearnPanel>().Open();
                break;
            case 12:
                ShopManager.Instance.SendGetStoreList("商店列表",PlayerDataHolder.SelectPlayerUid, config.TypeId);
                break;
            case 13:
                if (string.IsNullOrEmpty(PlayerDataHolder.playerData.familyName))
                {
                    NotifyManager.Instance.Tip("加入公会后才能跳转哦！");
                    return;
                }
                FamilyManager.Instance.Open(config.TypeId);
                break;
            case 14:
                UIManager.GetUIPanel<PetBookPanel>().Open();
                break;
            case 15:
                var playerData = PlayerDataHolder.GetPlayerFromUid(PlayerDataHolder.SelectPlayerUid);
                // Stalls open only for the selected character, and only on mapId 0, floor 1000.
                if (playerData.mapId != 0 || playerData.floor != 1000)
                {
                    NotifyManager.Instance.Tip("当前选中的角色不在法兰城，不能摆摊");
                    return;
                }
                StallManager.Instance.OpenStall(PlayerDataHolder.SelectPlayerUid);
                break;
            case 16:
                // Gated by the OpenLevel from the trust config, and the config's own tip is shown
                // when the level is too low.
                if (PlayerDataHolder.playerData.level < ConfigManager.Instance.GetTbTrustBaseConfig().OpenLevel)
                {
                    NotifyManager.Instance.Tip(ConfigManager.Instance.GetTbTrustBaseConfig().OpenLevelTip);
                    return;
                }
                BountyOfferedManager.Instance.OpenBountyOffered(PlayerDataHolder.SelectPlayerUid);
                break;
        }
    }
    /// <summary>
    /// Maps an equipment type to the worn slot it occupies. Two-slot types try the first slot, then
    /// the second. Example: a type-4 item with slot 2 empty returns slot 3's item. Type 22 and
    /// above give null, as does an empty slot.
    /// </summary>
    public ItemData GetEuqipedItem(int itemType, string uid)
    {
        ItemData item;
        var itemDatas = PlayerDataHolder.GetItemDatasFromUid(uid);
        //SWORD = 0 	//剣 
        //AXE = 1 	//斧 
        //SPEAR = 2	//矛 
        //STAFF = 3	//杖 
        //BOW = 4	//弓 
        //KNIFE = 5	//匕首 
        //BOOMERANG = 6	//回力镖 
        //SHIELD = 7	//盾 
        //HELM = 8	//头盔 
        //HAT = 9	//护士帽 
        //ARMOUR = 10	//铠甲 
        //CLOTHES = 11	//服 
        //ROBE = 12	//袍子 
        //BOOTS = 13	//靴子 
        //SHOES = 14	//鞋子 
        //BRACELET = 15	//手镯 
        //MUSIC = 16	//号角 
        //NECKLACE = 17	//项链 
        //RING = 18	//戒指 
        //BELT = 19	//腰带 
        //EARRING = 20	//耳环 
        //AMULET = 21	//护身符 
        //CRYSTAL = 22	//水晶 

        if (itemType <= 7)
        {
            item = itemDatas[2];
            if (item == null || item.useFlag == 0)
            {
                item = itemDatas[3];
            }
        }
        else if (itemType >= 8 && itemType <= 9)
        {
            item = itemDatas[0];
        }
        else if (itemType >= 10 && itemType <= 12)
        {
            item = itemDatas[1];
        }
        else if (itemType >= 13 && itemType <= 14)
        {
            item = itemDatas[4];
        }
        else if (itemType >= 15 && itemType <= 21)
        {
            item = itemDatas[5];
            if (item == null || item.useFlag == 0)
            {
                item = itemDatas[6];
            }
        }
        else
        {
            item = null;
        }
        if (item == null || item.useFlag == 0)
        {
            return null;
        }
        return item;
    }
    /// <summary>
    /// Opens the comparison only when it is not already open. An open panel is left unchanged.
    /// </summary>
    public void ShowEuqipCompare(Proto_ItemData baseEquip, Proto_ItemData equiped, ITEM_INFO_PANEL_TYPE OpenFrom, Action<ITEM_INFO_CLICK_TYPE, int> _callback = null)
    {
        var panel = UIManager.GetUIPanel<EquipComparePanel>();
        if (panel.eUIState != EUIState.Opened)
        {
            panel.Open(baseEquip, equiped, OpenFrom, _callback);
        }
    }
    /// <summary>
    /// Closes any open info panel before reopening, so the trade data is always applied fresh.
    /// </summary>
    public void ShowTradePanel(Proto_ItemData item, TradeData tradeData, bool buy = false)
    {
        ItemInfoData itemInfoData = new ItemInfoData();
        itemInfoData.info = item;
        itemInfoData.anchoredPosition = new Vector2(-210, 0);
        itemInfoData.showType = buy ? ITEM_INFO_SHOW_TYPE.TRADE_BUY : ITEM_INFO_SHOW_TYPE.TRADE_SELL;
        itemInfoData.isOpenMask = true;
        var panel = UIManager.GetUIPanel<ItemInfoPanel>();
        if (panel.eUIState == EUIState.Opened)
        {
            panel.Close();
        }
        panel.Open(itemInfoData, tradeData);
    }

    /// <summary>
    /// Uses only the first entry of the item's Resource list. An unknown item or an empty list does
    /// nothing.
    /// </summary>
    public void GotoItemDefaultSource(int itemId)
    {
        var config = ConfigManager.Instance.GetTbItemConfig().GetOrDefault(itemId);
        if (config == null) return;
        var resources = config.Resource;
        if (resources.Count > 0)
        {
            var resourceId = resources[0];
            GoToSource(resourceId, itemId);
        }
    }

    /// <summary>
    /// Sums Pile over occupied bag slots from 8 on that match the id, so worn slots are excluded.
    /// Example: stacks of 5 and 3 give 8.
    /// </summary>
    public int GetItemNumByUid(string uid, int itemId)
    {
        var itemDatas = PlayerDataHolder.GetItemDatasFromUid(uid);
        var num = 0;
        for (int i = 8; i < itemDatas.Count; i++)
        {
            var item = itemDatas[i];
            if (item != null && item.useFlag == 1)
            {
                if (item.data.Id == itemId)
                {
                    num += item.data.Pile;
                }
            }
        }
        return num;
    }

    /// <summary>
    /// 计算装备分数
    /// </summary>
    private int CalCulateEquipScore(Proto_ItemData item)
    {
        Proto_EquipData equipData = item.Equip;
        float score = (equipData.Hp * 0.985f + equipData.Forcepoint * 0.522f + equipData.AttackPower * 3.210f + equipData.DefencePower * 1.710f +
            equipData.Agility * 2.900f + equipData.MagicPower * 7.000f + equipData.Recovery * 5.200f + equipData.Rss * 9.600f +
            equipData.Adm * 3.000f) / 3;
        float score1 = (equipData.ModAvoid + equipData.ModCounter + equipData.ModCritical + equipData.ModHitrate) * 10f;
        float score2 = (equipData.Poison + equipData.Sleep + equipData.Stone + equipData.Drunk + equipData.Confusion + equipData.Amnesia) * 1f;

        return (int)(score + score1 + score2);
    }

    //检查是否第一次获得
    //判断是否第一次获得这件装备 1鉴定物品时间 唯一标记 每一把装备鉴定时间必唯一
    private bool IsFirstTimeGetThisEquip(string recordkey, string uid)
    {
        if (EquipRecord.TryGetValue(uid, out var dic))
        {
            if (dic.ContainsKey(recordkey))
            {
                return false;
            }
            else
            {
                dic.Add(recordkey, 1);
                SaveFirstGetRecord(uid);
                return true;
            }
        }
        else
        {
            var ndic = new Dictionary<string, int>();
            ndic.Add(recordkey, 1);
            EquipRecord.Add(uid, ndic);
            SaveFirstGetRecord(uid);
            return true;
        }
    }

    /// <summary>
    /// Overwrites the uid's file in TempPath with one key per line.
    /// </summary>
    private void SaveFirstGetRecord(string uid)
    {
        if (EquipRecord.ContainsKey(uid))
        {
            var Path = FileUtil.TempPath + "FastEquip_" + uid + ".txt";
            var dic = EquipRecord[uid];
            using (StreamWriter sw = new StreamWriter(Path))
            {
                foreach (var item in dic)
                {
                    sw.WriteLine(item.Key);
                }
            }
        }
    }

    /// <summary>
    /// Does nothing if the uid already has a record. A missing file gives an empty record, and
    /// duplicate lines collapse to one key.
    /// </summary>
    public void LoadFirstGetRecord(string uid)
    {
        if (!EquipRecord.ContainsKey(uid))
        {
            var Path = FileUtil.TempPath + "FastEquip_" + uid + ".txt";
            var dic = new Dictionary<string, int>();
            if (File.Exists(Path))
            {
                using (StreamReader file = new StreamReader(Path))
                {
                    string tempstr;
                    while ((tempstr = file.ReadLine()) != null)
                    {
                        dic[tempstr] = 1;
                    }
                }
            }
            EquipRecord.Add(uid, dic);
        }
    }

    /// <summary>
    /// Compares the item's Level to the job's cap for that type. Example: a Level 3 sword with
    /// ITEMSWORD 4 passes, and Level 5 fails. An unknown job or a type outside 0 to 22 gives false.
    /// </summary>
    public bool IsEquipCanDress(Proto_ItemData equipData, string uid)
    {
        var job = PlayerDataHolder.GetPlayerFromUid(uid).Job;
        var jobConfig = ConfigManager.Instance.GetTbJobsConfig().GetOrDefault(job);
        if (jobConfig == null) return false;
        bool ret = false;

        switch (equipData.Type)
        {
            case 0:
                ret = equipData.Level <= jobConfig.ITEMSWORD;
                break;
            case 1:
                ret = equipData.Level <= jobConfig.ITEMAXE;
                break;
            case 2:
                ret = equipData.Level <= jobConfig.ITEMSPEAR;
                break;
            case 3:
                ret = equipData.Level <= jobConfig.ITEMSTAFF;
                break;
            case 4:
                ret = equipData.Level <= jobConfig.ITEMBOW;
                break;
            case 5:
                ret = equipData.Level <= jobConfig.ITEMKNIFE;
                break;
            case 6:
                ret = equipData.Level <= jobConfig.ITEMBOOMERANG;
                break;
            case 7:
                ret = equipData.Level <= jobConfig.ITEMSHIELD;
                break;
            case 8:
                ret = equipData.Level <= jobConfig.ITEMHELM;
                break;
            case 9:
                ret = equipData.Level <= jobConfig.ITEMHAT;
                break;
            case 10:
                ret = equipData.Level <= jobConfig.ITEMARMOUR;
                break;
            case 11:
                ret = equipData.Level <= jobConfig.ITEMCLOTHES;
                break;
            case 12:
                ret = equipData.Level <= jobConfig.ITEMROBE;
                break;
            case 13:
                ret = equipData.Level <= jobConfig.ITEMBOOTS;
                break;
            case 14:
                ret = equipData.Level <= jobConfig.ITEMSHOES;
                break;
            case 15:
                ret = equipData.Level <= jobConfig.ITEMBRACELET;
                break;
            case 16:
                ret = equipData.Level <= jobConfig.ITEMMUSIC;
                break;
            case 17:
                ret = equipData.Level <= jobConfig.ITEMNECKLACE;
                break;
            case 18:
                ret = equipData.Level <= jobConfig.ITEMRING;
                break;
            case 19:
                ret = equipData.Level <= jobConfig.ITEMBELT;
                break;
            case 20:
                ret = equipData.Level <= jobConfig.ITEMEARRING;
                break;
            case 21:
                ret = equipData.Level <= jobConfig.ITEMAMULET;
                break;
            case 22:
                ret = equipData.Level <= jobConfig.ITEMCRYSTAL;
                break;
        }
        return ret;
    }
}
