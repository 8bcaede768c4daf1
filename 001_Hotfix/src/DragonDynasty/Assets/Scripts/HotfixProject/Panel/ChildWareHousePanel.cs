/*
 * Moves items between a team member's backpack and a remote bank, either the personal bank or the
 * account bank. OnShow wires the toggles, buttons and events, sizes the bank grid and draws both
 * sides. m_Com_Back draws the backpack, and m_GRoll_WareHouse draws each visible bank cell through
 * OnWHItemChange from the Proto_SC_Bank in m_Info. Clicks send requests through RoleManager and
 * ItemManager, and OnEvent handles the replies by reloading m_Info or showing item tips.
 * m_NowIndex and m_NowSelect hold the selected bank cell and are shared by the click, take-out and
 * redraw paths.
 */
using cfg;
using cfg.Other;
using Hotfix.Core;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 功能说明：远程仓库面板
/// </summary>
public class ChildWareHousePanel : UIChild, IUIGeneral
{
    /// <summary>
    /// Returned by GetResPath as the panel's prefab path.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/backpackpanel/childwarehousepanel.prefab";

    #region 组件声明

    /// <summary>
    /// Set by InitGeneralObjects, which reads its ReferenceMap by fixed position, so the prefab's
    /// reference order must match indices 0 to 9 used there.
    /// </summary>
    public ReferenceCollector collector;
    /// <summary>
    /// toggle：个人按钮 CustomToggle
    /// </summary>
    public CustomToggle m_Tog_Persional;
    /// <summary>
    /// toggle：帐号按钮 CustomToggle
    /// </summary>
    public CustomToggle m_Tog_Account;
    /// <summary>
    /// btn：整理仓库按钮 CustomButton
    /// </summary>
    public CustomButton m_Btn_TidyWareHouse;
    /// <summary>
    /// 组件：共用物品 Com_Item
    /// </summary>
    public Com_Item m_Com_Item;
    /// <summary>
    /// LoopGrid：仓库Grid 循环滚动
    /// </summary>
    public LoopGridScroll m_GRoll_WareHouse;
    /// <summary>
    /// toggle：全部 CustomToggle
    /// </summary>
    public CustomToggle m_Tog_All;
    /// <summary>
    /// toggle：装备页签 CustomToggle
    /// </summary>
    public CustomToggle m_Tog_Equip;
    /// <summary>
    /// toggle：材料 CustomToggle
    /// </summary>
    public CustomToggle m_Tog_Materials;
    /// <summary>
    /// btn：整理背包按钮 CustomButton
    /// </summary>
    public CustomButton m_Btn_TidyBackpack;
    /// <summary>
    /// 组件：背包UI （体现了逻辑）
    /// </summary>
    public Com_Back m_Com_Back;

    #endregion
    #region 成员变量
    /// <summary>
    /// 每页最大物品数
    /// </summary>
    private int m_MaxCell = 0;
    /// <summary>
    /// 背包装备物品
    /// </summary>
    List<ItemData> equipItemList;
    /// <summary>
    /// 背包道具材料物品
    /// </summary>
    List<ItemData> typeItemList;
    /// <summary>
    /// ToggleGroup
    /// </summary>
    Toggle[] page;
    /// <summary>
    /// 当前打开的人的uid
    /// </summary>
    string m_Uid;
    /// <summary>
    /// 延时帧，用于更新
    /// </summary>
    private int m_TimeId = 0;
    /// <summary>
    /// 当前选中
    /// </summary>
    private int m_NowIndex = -1;
    /// <summary>
    /// 消息监听
    /// </summary>
    MEventHandle m_Handle;
    /// <summary>
    /// 仓库的数据
    /// </summary>
    Proto_SC_Bank m_Info;
    /// <summary>
    /// 仓库组件
    /// </summary>
    Dictionary<int, Com_Item> m_ItemBtns;
    /// <summary>
    /// 仓库类型
    /// </summary>
    BANK_TYPE bankType = BANK_TYPE.PERSONAL_BANK;
    /// <summary>
    /// Wrapper of the selected bank cell, paired with m_NowIndex, which holds that cell's grid
    /// position. BankTakeOut sends nothing while this is null, so clearing the selection cancels
    /// the take-out of an open amount dialog.
    /// </summary>
    Com_Item m_NowSelect;
    /// <summary>
    /// 是否是仓库打开
    /// </summary>
    bool isOpen;
    #endregion

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Overload for a raw GameObject: when it carries no ReferenceCollector nothing is initialised
    /// and every field stays as it was.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector _collector = collectorObj.GetComponent<ReferenceCollector>();
        if (_collector != null)
        {
            InitGeneralObjects(_collector);
        }
    }

    /// <summary>
    /// Slots 3 and 9 hold nested exports that are wrapped in their own Com_Item and Com_Back; the
    /// other slots are cast with as, so a wrong type leaves the field null.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Tog_Persional = objs[0] as CustomToggle;
        m_Tog_Account = objs[1] as CustomToggle;
        m_Btn_TidyWareHouse = objs[2] as CustomButton;
        m_Com_Item = new Com_Item();
        m_Com_Item.InitGeneralObjects((ReferenceCollector)(objs[3] as ExportUI));
        m_GRoll_WareHouse = objs[4] as LoopGridScroll;
        m_Tog_All = objs[5] as CustomToggle;
        m_Tog_Equip = objs[6] as CustomToggle;
        m_Tog_Materials = objs[7] as CustomToggle;
        m_Btn_TidyBackpack = objs[8] as CustomButton;
        m_Com_Back = new Com_Back();
        m_Com_Back.InitGeneralObjects((ReferenceCollector)(objs[9] as ExportUI));
    }

    /// <summary>
    /// Nested components clear their own references before being dropped.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
        m_Tog_Persional = null;
        m_Tog_Account = null;
        m_Btn_TidyWareHouse = null;
        m_Com_Item.ClearGeneralObjects();
        m_Com_Item = null;
        m_GRoll_WareHouse = null;
        m_Tog_All = null;
        m_Tog_Equip = null;
        m_Tog_Materials = null;
        m_Btn_TidyBackpack = null;
        m_Com_Back.ClearGeneralObjects();
        m_Com_Back = null;
    }

    /// <summary>
    /// isOpen stays true until the end of OnShow, so the OnChangeUid call made there skips the
    /// activity message; later calls send it.
    /// </summary>
    public void Open(UIBase ui, Transform trans, string uid)
    {
        m_Uid = uid;
        isOpen = true;
        base.Open(ui, trans);
    }

    protected override void OnShow()
    {
        // Order matters: RefreshBPItem and the sorted click handlers read index 0 as all items, 1
        // as the equipment list and 2 as the materials list.
        page = new Toggle[] { m_Tog_All, m_Tog_Equip, m_Tog_Materials };
        typeItemList = new List<ItemData>();
        equipItemList = new List<ItemData>();

        m_ItemBtns = new Dictionary<int, Com_Item>();
        //队员背包切换
        for (int i = 0; i < page.Length; i++)
        {
            // onValueChanged fires for the toggle turned off as well as the one turned on, so only
            // the newly selected page redraws the backpack.
            page[i].onValueChanged.AddListener((bool ison) =>
            {
                if (ison)
                {
                    RefreshBPItem();
                }
            });
        }
        //账号仓库切换
        m_Tog_Account.onValueChanged.AddListener((bool ison) =>
        {
            if (ison)
            {
                // Switching to the account bank sizes the grid from the account config's
                // ITEMPOOLMAX and hides the tidy-bank button; the personal branch below shows it
                // again.
                Manager<ActivityManager>.Instance.SendActivity("远程账号道具仓库", m_Uid, 0, 19, "", 0);
                bankType = BANK_TYPE.ACCOUNT_BANK;
                TbAccountBankBaseConfig config = Manager<ConfigManager>.Instance.GetTbAccountBankBaseConfig();
                m_MaxCell = config.ITEMPOOLMAX;
                m_GRoll_WareHouse.Load(m_MaxCell, 0);
                m_Btn_TidyWareHouse.gameObject.SetActive(false);
                RefreshBPItem();
            }
        });
        //个人仓库切换
        m_Tog_Persional.onValueChanged.AddListener((bool ison) =>
        {
            if (ison)
            {
                Manager<ActivityManager>.Instance.SendActivity("远程个人道具仓库", m_Uid, 0, 19, "", 0);
                bankType = BANK_TYPE.PERSONAL_BANK;
                TbRoleBankBaseConfig config = Manager<ConfigManager>.Instance.GetTbRoleBankBaseConfig();
                m_MaxCell = config.ITEMPOOLMAX;
                m_GRoll_WareHouse.Load(m_MaxCell, 0);
                m_Btn_TidyWareHouse.gameObject.SetActive(true);
                RefreshBPItem();
            }
        });
        m_Btn_TidyBackpack.onClick.AddListener(OnSortBPBtnClick);
        m_Btn_TidyWareHouse.onClick.AddListener(OnSortWHBtnClick);
        //监听道具的改变
        PlayerDataHolder.OnItemDataChanged += OnItemDataChanged;
        //监听玩家人物的改变
        PlayerDataHolder.OnPlayerDataChanged += OnPlayerDataChanged;
        // The handle is kept so OnDestroy can remove this exact listener.
        m_Handle = Manager<RoleManager>.Instance.OnEvent.Add(OnEvent);
        // Each visible bank cell is drawn through OnWHItemChange.
        m_GRoll_WareHouse.OnCellValid = OnWHItemChange;
        // bankType starts as personal, so the first grid size comes from the personal config to
        // match.
        TbRoleBankBaseConfig config1 = Manager<ConfigManager>.Instance.GetTbRoleBankBaseConfig();
        m_MaxCell = config1.ITEMPOOLMAX;
        m_GRoll_WareHouse.Load(m_MaxCell, 0);
        RefreshBankItem();
        OnChangeUid(m_Uid);
        // From here on OnChangeUid sends the activity message for the active bank toggle.
        isOpen = false;
    }

    protected override void OnDestroy()
    {
        typeItemList.Clear();
        typeItemList = null;
        equipItemList.Clear();
        equipItemList = null;
        // These events are static, so without the removals they would keep calling into this panel
        // after it is destroyed.
        PlayerDataHolder.OnItemDataChanged -= OnItemDataChanged;
        PlayerDataHolder.OnPlayerDataChanged -= OnPlayerDataChanged;
        // A pending delayed refresh is cancelled so OnFrameCallback cannot run against the cleared
        // lists.
        if (m_TimeId != 0)
        {
            Timer.KillInvoke(m_TimeId);
            m_TimeId = 0;
        }

        m_GRoll_WareHouse.OnCellValid = null;
        Manager<RoleManager>.Instance.OnEvent.Remove(m_Handle);
        m_Handle = null;
        // Each cell wrapper created in OnWHItemChange releases its references.
        foreach (var btn in m_ItemBtns.Values)
        {
            btn.ClearGeneralObjects();
        }
        m_ItemBtns.Clear();
        m_ItemBtns = null;
        m_NowIndex = -1;
        m_NowSelect = null;
        // Reset so the next OnShow, which sizes the grid from the personal config, starts on the
        // personal bank.
        bankType = BANK_TYPE.PERSONAL_BANK;
        Manager<RoleManager>.Instance.OpenBankFromBag = false;
        isOpen = false;
    }

    /// <summary>
    /// 更改uid
    /// </summary>
    /// <param name="uid"></param>
    public void OnChangeUid(string uid)
    {
        m_Uid = uid;
        // The filtered lists are rebuilt before the redraw because the equipment and materials
        // pages read them.
        RefreshItemList();
        RefreshBPItem();
        if (isOpen)
        {
            return;
        }
        // Resends the activity message for whichever bank toggle is on, with the new uid; when
        // neither is on, nothing is sent.
        if (m_Tog_Persional.isOn)
        {
            Manager<ActivityManager>.Instance.SendActivity("远程个人道具仓库", m_Uid, 0, 19, "", 0);
        }
        else if (m_Tog_Account.isOn)
        {
            Manager<ActivityManager>.Instance.SendActivity("远程账号道具仓库", m_Uid, 0, 19, "", 0);
        }
    }

    /// <summary>
    /// 道具改变延时刷新
    /// </summary>
    void OnFrameCallback()
    {
        // Runs once per batch of item changes; killing the invoke and zeroing m_TimeId lets the
        // next change schedule a fresh one.
        RefreshItemList();
        RefreshBPItem();
        Timer.KillInvoke(m_TimeId);
        m_TimeId = 0;
    }

    /// <summary>
    /// 道具改变时回调
    /// </summary>
    /// <param name="uid"></param>
    public void OnItemDataChanged(string uid)
    {
        if (uid != this.m_Uid)
        {
            return;
        }
        // The first change for this member schedules a refresh five frames later, and further
        // changes before it runs are folded into that one.
        if (m_TimeId == 0)
        {
            m_TimeId = Timer.AddFrameInvoke(5, OnFrameCallback);
        }
    }

    /// <summary>
    /// 队员属性改变时回调
    /// </summary>
    /// <param name="uid"></param>
    public void OnPlayerDataChanged(string uid)
    {
        if (uid != this.m_Uid)
        {
            return;
        }
        // Only the backpack view is redrawn; the filtered lists are not rebuilt here.
        RefreshBPItem();
    }

    /// <summary>
    /// 刷新队员的背包
    /// </summary>
    void RefreshBPItem()
    {
        // The all-items page gives m_Com_Back the member uid and -1, while the equipment and
        // materials pages pass the prebuilt lists with handlers that translate list positions.
        if (page[0].isOn)
        {
            m_Com_Back.SetData(m_Uid, OnClickBagBtn, Condition, -1, OnDoubleClickBag);
        }
        else if (page[1].isOn)
        {
            m_Com_Back.SetData(equipItemList, OnClickBagWithSort, m_Uid, OnDoubleClickSortBag, Condition);
        }
        else if (page[2].isOn)
        {
            m_Com_Back.SetData(typeItemList, OnClickBagWithSort, m_Uid, OnDoubleClickSortBag, Condition);
        }
    }

    /// <summary>
    /// Per-slot predicate handed to m_Com_Back, where index is a raw slot of the member's item
    /// array. It returns false for items the current bank refuses: logout- or dice-pass items for
    /// the account bank, and logout-pass or Type 60 items for the personal bank. Empty or unused
    /// slots return true.
    /// </summary>
    bool Condition(int index)
    {
        var data = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[index].data;
        if (data != null && data.UseFlag)
        {
            if (bankType == BANK_TYPE.ACCOUNT_BANK)
            {
                if (data.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_LOGOUT_PASS) || data.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_DICE_PASS))
                {
                    return false;
                }
            }
            else if (bankType == BANK_TYPE.PERSONAL_BANK)
            {
                if (data.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_LOGOUT_PASS))
                {
                    return false;
                }
                if (data.Type == 60)
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// 刷新集体背包物品显示列表
    /// </summary>
    private void RefreshItemList()
    {
        // New lists replace the old ones, so lists already handed to m_Com_Back are not changed
        // under it.
        equipItemList = new List<ItemData>();
        typeItemList = new List<ItemData>();
        var items = PlayerDataHolder.GetItemDatasFromUid(m_Uid);
        // Slots before 8 are skipped. Used items with Type below 23 go to the equipment list and
        // the rest go to materials, so a used Type 5 item at slot 10 lands in equipItemList and a
        // used Type 40 item lands in typeItemList.
        for (int i = 8; i < items.Count; i++)
        {
            if (items[i] != null && items[i].useFlag == 1 && items[i].data.Type < 23)
            {
                equipItemList.Add(items[i]);
            }
            if (items[i] != null && items[i].useFlag == 1 && items[i].data.Type >= 23)
            {
                typeItemList.Add(items[i]);
            }
        }
    }

    /// <summary>
    /// 点击背包按钮
    /// </summary>
    /// <param name="index"></param>
    void OnClickBagBtn(int index)
    {
        CleanNowSelect();
        // Positions at or past the member's itemGridNum are locked slots, so a click there asks
        // for an extra backpack slot instead of showing tips.
        if (index >= PlayerDataHolder.GetPlayerFromUid(m_Uid).itemGridNum)
        {
            AddItemBPCell();
            return;
        }
        var item = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[index];
        ShowTips(item.data, true);
    }

    /// <summary>
    /// 点击背包按钮（有排序）
    /// </summary>
    /// <param name="index"></param>
    void OnClickBagWithSort(int index)
    {
        CleanNowSelect();
        // Sorted pages hold only slots from 8 upward, so 8 is added before comparing with
        // itemGridNum. With itemGridNum 30, position 22 gives 30 and requests a new slot, while
        // position 21 reads the list.
        if (index + 8 >= PlayerDataHolder.GetPlayerFromUid(m_Uid).itemGridNum)
        {
            AddItemBPCell();
            return;
        }

        ItemData item = null;
        if (page[1].isOn)
        {
            if (index < equipItemList.Count)
            {
                item = equipItemList[index];
            }
        }
        else if (page[2].isOn)
        {
            if (index < typeItemList.Count)
            {
                item = typeItemList[index];
            }
        }
        // Positions past the end of the filtered list are empty cells and show nothing.
        if (item == null)
        {
            return;
        }
        ShowTips(item.data, true);
    }

    /// <summary>
    /// 点击背包双击
    /// </summary>
    /// <param name="index"></param>
    void OnDoubleClickBag(int index)
    {
        CleanNowSelect();
        // A double click on a locked slot is ignored; otherwise the raw slot goes straight to the
        // put-in path, and any open item info panel is closed.
        if (index >= PlayerDataHolder.GetPlayerFromUid(m_Uid).itemGridNum)
        {
            return;
        }
        OnClickItemCallback(ITEM_INFO_CLICK_TYPE.PUTIN, index);
        Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.EXIT_ITEMINFO, null);
    }

    /// <summary>
    /// 点击背包双击（有排序）
    /// </summary>
    /// <param name="index"></param>
    void OnDoubleClickSortBag(int index)
    {
        CleanNowSelect();
        // The list position is turned into the item's own backpack slot (data.Index) because the
        // put-in path indexes the member's full item array. A position past the list keeps -1, and
        // nothing happens.
        int itemIndex = -1;
        if (page[1].isOn)
        {
            if (index < equipItemList.Count)
            {
                itemIndex = equipItemList[index].data.Index;
            }
        }
        else if (page[2].isOn)
        {
            if (index < typeItemList.Count)
            {
                itemIndex = typeItemList[index].data.Index;
            }
        }
        if (itemIndex >= 0)
        {
            OnClickItemCallback(ITEM_INFO_CLICK_TYPE.PUTIN, itemIndex);
            Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.EXIT_ITEMINFO, null);
        }
    }

    /// <summary>
    /// 显示物品信息
    /// </summary>
    /// <param name="item"></param>
    /// <param name="backItem">true 是队员背包</param>
    void ShowTips(Proto_ItemData item, bool backItem)
    {
        // Absent or unused items show nothing. backItem true opens the put-in panel at x -252.4.
        // False opens the take-out panel at x 268, except that appraised equipment whose Type
        // already has an item equipped on this member opens a comparison instead.
        if (item != null && item.UseFlag)
        {
            if (!backItem)
            {
                if (Manager<ItemManager>.Instance.IsEquip(item) && item.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL))
                {
                    var equip = Manager<ItemManager>.Instance.GetEuqipedItem(item.Type, m_Uid);
                    if (equip == null)
                    {
                        Vector2 pos = new Vector2(268, 0);
                        Manager<ItemManager>.Instance.ShowItem(item, pos, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), ITEM_INFO_PANEL_TYPE.WAREHOUSE_TAKEOUT, OnClickItemCallback);
                    }
                    else
                    {
                        Manager<ItemManager>.Instance.ShowEuqipCompare(item, equip.data, ITEM_INFO_PANEL_TYPE.WAREHOUSE_TAKEOUT, OnClickItemCallback);
                    }
                }
                else
                {
                    Vector2 pos = new Vector2(268, 0);
                    Manager<ItemManager>.Instance.ShowItem(item, pos, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), ITEM_INFO_PANEL_TYPE.WAREHOUSE_TAKEOUT, OnClickItemCallback);
                }
            }
            else
            {
                Vector2 pos = new Vector2(-252.4f, 0);
                Manager<ItemManager>.Instance.ShowItem(item, pos, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), ITEM_INFO_PANEL_TYPE.WAREHOUSE_PUTIN, OnClickItemCallback);
            }
        }
    }

    /// <summary>
    /// 整理背包按钮
    /// </summary>
    void OnSortBPBtnClick()
    {
        Manager<ItemManager>.Instance.SendBackPackMessage("整理背包", m_Uid);
    }

    /// <summary>
    /// 整理仓库按钮
    /// </summary>
    void OnSortWHBtnClick()
    {
        // Sorts whichever bank is active, though the button is visible only for the personal bank.
        Manager<RoleManager>.Instance.SendBankMessage(bankType,m_Uid, "整理仓库");
    }

    /// <summary>
    /// 增加格子
    /// </summary>
    void AddItemBPCell()
    {
        // Same request as clicking a locked backpack slot.
        Manager<ItemManager>.Instance.SendBackPackMessage("增加道具栏", m_Uid);
    }

    /// <summary>
    /// 点击物品回调
    /// </summary>
    /// <param name="type"></param>
    void OnClickItemCallback(ITEM_INFO_CLICK_TYPE type, int index)
    {
        // PUTIN gets a backpack slot index. Flagged items are rejected with a tip for the chosen
        // bank, and a bank whose entry count has reached GridNum is rejected as full; for example,
        // GridNum 40 with 40 entries shows the full tip. Otherwise a one-item list with the item's
        // Index is sent.
        if (type == ITEM_INFO_CLICK_TYPE.PUTIN)
        {
            //存入
            var item = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[index].data;
            if (item != null && item.UseFlag)
            {
                if (bankType == BANK_TYPE.ACCOUNT_BANK)
                {
                    if (item.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_LOGOUT_PASS) || item.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_DICE_PASS))
                    {
                        Manager<NotifyManager>.Instance.Tip("该道具不能存入账号仓库");
                        return;
                    }
                }
                else if(bankType == BANK_TYPE.PERSONAL_BANK)
                {
                    if (item.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_LOGOUT_PASS))
                    {
                        Manager<NotifyManager>.Instance.Tip("该道具不能存入个人仓库");
                        return;
                    }
                }
                if(m_Info.UpdateItem.Count >= m_Info.GridNum)
                {
                    Manager<NotifyManager>.Instance.Tip("仓库已经满了，先清理一下吧");
                    return;
                }

                List<int> sendIndex = new List<int>()
                {
                    item.Index
                };
                Manager<RoleManager>.Instance.SendBankMessage(bankType, m_Uid, "存道具", 0, 0, sendIndex);
                m_Com_Back.ClearSelect();
            }
        }
        else if (type == ITEM_INFO_CLICK_TYPE.TAKEOUT)
        {
            //取出
            var item = m_Info.UpdateItem[m_NowIndex];
            // TAKEOUT uses the bank entry at m_NowIndex, the grid position from the last click.
            // The personal bank withdraws the entry whole, while the account bank asks for an
            // amount when Pile is above 1 and finishes in BankTakeOut.
            if (bankType == BANK_TYPE.PERSONAL_BANK)
            {
                List<int> sendIndex = new List<int>()
                {
                    item.Index
                };
                Manager<RoleManager>.Instance.SendBankMessage(bankType, m_Uid, "取道具", 0, 0, sendIndex);
            }
            else if (bankType == BANK_TYPE.ACCOUNT_BANK)
            {
                if (item.Pile > 1)
                {
                    Manager<NotifyManager>.Instance.ShowSelectNum("请选择要取出的数量", "取出物品", "取出数量：", item.Pile, BankTakeOut);
                }
                else
                {
                    List<int> sendIndex = new List<int>()
                {
                    item.Index
                };
                    Manager<RoleManager>.Instance.SendBankMessage(bankType, m_Uid, "取道具", index, 0, sendIndex);
                }
            }
        }
    }

    /// <summary>
    /// Callback from the amount dialog: num is the chosen amount, and it is sent with the Index of
    /// the entry at m_NowIndex.
    /// </summary>
    private void BankTakeOut(int num)
    {
        if (m_NowSelect != null)
        {
            int index = m_Info.UpdateItem[m_NowIndex].Index;
            List<int> sendIndex = new List<int>()
            {
               index
            };
            Manager<RoleManager>.Instance.SendBankMessage(bankType, m_Uid, "取道具", 0, num, sendIndex);
        }
    }

    /// <summary>
    /// 刷新仓库物品（因为个人仓库更新了，账号仓库没更新，点击会出错所以需要分开处理）
    /// </summary>
    void RefreshBankItem()
    {
        // m_Info is taken from the store for the active bank type under the update key, and
        // Refresh then redraws the visible cells through OnWHItemChange.
        if (bankType == BANK_TYPE.ACCOUNT_BANK)
        {
            m_Info = Manager<RoleManager>.Instance.accountBankData["更新道具"];
            m_GRoll_WareHouse.Refresh();
        }
        else if (bankType == BANK_TYPE.PERSONAL_BANK)
        {
            m_Info = Manager<RoleManager>.Instance.GetBankDataByUid(m_Uid)["更新道具"];
            m_GRoll_WareHouse.Refresh();
        }
    }

    /// <summary>
    /// 仓库物品改变时
    /// </summary>
    /// <param name="index"></param>
    /// <param name="obj"></param>
    void OnWHItemChange(int index, GameObject obj)
    {
        // Wrappers are cached by the cell object's instance id, so each object is initialised once
        // however often it is redrawn.
        int code = obj.GetInstanceID();
        Com_Item itemUI;
        if (m_ItemBtns.ContainsKey(code))
        {
            itemUI = m_ItemBtns[code];
        }
        else
        {
            itemUI = new Com_Item();
            itemUI.InitGeneralObjects(obj);
            m_ItemBtns.Add(code, itemUI);
        }

        // Without bank data every cell is drawn empty and locked, and no click handlers are
        // attached.
        if (m_Info == null)
        {
            itemUI.SetEmpty();
            itemUI.LockFlag = true;
            return;
        }

        // Listeners are replaced on every redraw because the lambdas capture this redraw's index.
        itemUI.m_Button.onClick.RemoveAllListeners();
        itemUI.m_Button.onClick.AddListener(() =>
        {
            OnClickWareHouseBtn(code, index);
        });
        //2024.10.8 处理双击规则
        itemUI.m_Button.RemoveDoubleClickListener();
        itemUI.m_Button.SetDoubleClickListener((btn) =>
        {
            OnDoubleClickWH(code, index);
        });
        // The highlight follows m_NowIndex, not the object, so a redrawn cell is highlighted only
        // if it now holds the selected position.
        if (m_NowIndex != index)
        {
            itemUI.m_Obj_Select.SetActive(false);
        }
        else
        {
            itemUI.m_Obj_Select.SetActive(true);
            m_NowSelect = itemUI;
        }
        // Cells below GridNum are unlocked and show an entry when one exists at that position;
        // cells from GridNum up are locked. With grid size 60, GridNum 40 and 12 entries, cells
        // 0–11 are filled, 12–39 are empty and 40–59 are locked.
        if (index < m_Info.GridNum)
        {
            itemUI.LockFlag = false;
            if (index < m_Info.UpdateItem.Count)
            {
                Proto_Bank_UpdateItem item = m_Info.UpdateItem[index];
                itemUI.SetData(item, true);
            }
            else
            {
                itemUI.SetEmpty();
            }
        }
        else
        {
            itemUI.SetEmpty();
            itemUI.LockFlag = true;
        }
    }

    /// <summary>
    /// 点击物品
    /// </summary>
    /// <param name="code"></param>
    /// <param name="index"></param>
    void OnClickWareHouseBtn(int code, int index)
    {
        // Both the old bank selection and the backpack selection are cleared. A locked cell
        // requests a bank expansion, and an occupied cell (icon shown or pray icon active)
        // requests item details, which come back through OnEvent and open the take-out tips.
        CleanNowSelect();
        m_Com_Back.ClearSelect();
        m_NowSelect = m_ItemBtns[code];
        m_NowIndex = index;
        m_NowSelect.m_Obj_Select.SetActive(true);
        if (m_NowSelect.LockFlag)
        {
            AddBankItemCell();
            return;
        }
        if (m_NowSelect.m_Img_Icon.enabled || m_NowSelect.m_Obj_PrayIcon.activeSelf)
        {
            if (index < m_Info.UpdateItem.Count)
            {
                Proto_Bank_UpdateItem item = m_Info.UpdateItem[index];
                Manager<RoleManager>.Instance.SendBankMessage(bankType, m_Uid, "获取道具信息", item.Index);
            }
        }
    }

    /// <summary>
    /// 增加仓库道具格子
    /// </summary>
    void AddBankItemCell()
    {
        Manager<RoleManager>.Instance.SendBankMessage(bankType, m_Uid, "道具仓库扩展");
    }

    /// <summary>
    /// 双击物品
    /// </summary>
    /// <param name="code"></param>
    /// <param name="index"></param>
    void OnDoubleClickWH(int code, int index)
    {
        CleanNowSelect();
        m_Com_Back.ClearSelect();
        m_NowSelect = m_ItemBtns[code];
        m_NowIndex = index;
        // A double click withdraws through the take-out path without showing the highlight, then
        // closes the item info panel after 0.3 seconds.
        if (m_NowSelect.m_Img_Icon.enabled || m_NowSelect.m_Obj_PrayIcon.activeSelf)
        {
            if (index < m_Info.UpdateItem.Count)
            {
                Proto_Bank_UpdateItem item = m_Info.UpdateItem[index];
                OnClickItemCallback(ITEM_INFO_CLICK_TYPE.TAKEOUT, item.Index);

                CommonUtils.DelaySecondDoAction(0.3f, delegate
                {
                    Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.EXIT_ITEMINFO, null);
                });
            }
        }
    }

    /// <summary>
    /// 仓库消息
    /// </summary>
    /// <param name="type"></param>
    void OnEvent(ROLE_TYPE_EVENT type, object obj)
    {
        // Replies for both bank kinds arrive here; replies for another member's bank are ignored.
        if (type == ROLE_TYPE_EVENT.BANK_MESSAGE || type == ROLE_TYPE_EVENT.ACCOUNT_BANK)
        {
            var data = obj as Proto_SC_Bank;
            //如果不是自己的仓库，不处理
            if (data.KUid != m_Uid)
            {
                return;
            }
            if (data.Type == "更新道具")
            {
                // An item update drops the selection and closes the tips first, since the old grid
                // position may no longer point at the same entry.
                CleanNowSelect();
                //先退出提示框
                Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.EXIT_ITEMINFO, null);
                RefreshBankItem();
            }
            else if (data.Type == "更新道具详细信息")
            {
                // Personal replies carry ItemDetail ready to use, while account replies carry
                // serialized bytes that are decoded into a Proto_ItemData first.
                if (bankType == BANK_TYPE.PERSONAL_BANK)
                {
                    ShowTips(data.ItemDetail, false);
                }
                else if (bankType == BANK_TYPE.ACCOUNT_BANK)
                {
                    var data1 = NetManager.ReadMsg<Proto_ItemData>(data.ItemByte.ToByteArray());
                    ShowTips(data1, false);
                }
            }
            else if(data.Type == "仓库信息" && bankType == BANK_TYPE.ACCOUNT_BANK)
            {
                //账号仓库扩展，刷新账号仓库
                m_Info.GridNum = data.AitemSize;
                // After an account bank expansion, GridNum has just been set from AitemSize, and
                // the redraw unlocks the new cells.
                RefreshBankItem();
            }
        }
    }

    /// <summary>
    /// 清除当前选择
    /// </summary>
    private void CleanNowSelect()
    {
        // Clearing m_NowSelect makes BankTakeOut send nothing, and m_NowIndex -1 stops
        // OnWHItemChange from highlighting any cell.
        if (m_NowSelect != null)
        {
            m_NowSelect.m_Obj_Select.SetActive(false);
            m_NowSelect = null;
        }
        m_NowIndex = -1;
    }
}
