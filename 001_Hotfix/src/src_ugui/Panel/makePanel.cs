/*
 * Drives a crafting screen with three tabs. The first two pick a recipe from per-level config
 * lists, request its data from MakeManager, and show the materials, gold cost and make count
 * before a make request is sent. The third lists gems that can be upgraded and sends upgrade
 * requests. Init, run from OnShow, wires every button, toggle and scroll callback; the
 * multi-character selector's uid callback then switches to the tab requested in Open. Server
 * replies come through OnEvent and refresh either the recipe view or the gem page. Recycled scroll
 * cells are wrapped once, cached in dictionaries keyed by the cell object, and rebound on each
 * refresh.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using cfg.Skill;
using cfg.Item;
using Newtonsoft.Json.Linq;
using Object = UnityEngine.Object;
using cfg.Other;

public partial class makePanel : UIPanel
{
    /// <summary>
    /// Uid of the character picked in the multi selector; it is passed with every request and used
    /// for every bag lookup.
    /// </summary>
    string m_Uid;
    /// <summary>
    /// Handle returned by MakeManager.OnEvent.Add in Init, kept so OnDestroy can unregister the
    /// same handler.
    /// </summary>
    Hotfix.Core.MEventHandle m_EventHandle;
    /// <summary>
    /// Tab requested by Open: 0 selects tab 1, 1 selects tab 2 and 2 selects the gem tab.
    /// OnChangeUid applies it and then resets it to 0.
    /// </summary>
    int m_JumpPage;
    /// <summary>
    /// Gem id to preselect on the gem tab; -1 means none. It is cleared after use in
    /// RefreshLeftGemStoneList and in OnDestroy.
    /// </summary>
    int m_JunpItem;
    /// <summary>
    /// The five material slots, filled in Init; recipe materials are shown in order from index 0.
    /// </summary>
    private Com_Item[] m_needItem;
    /// <summary>
    /// Slot layouts keyed by material count, used when m_Type is 1; m_ItemPos2 is used for every
    /// other recipe type.
    /// </summary>
    private Dictionary<int, List<Vector2>> m_ItemPos;
    private Dictionary<int, List<Vector2>> m_ItemPos2;
    /// <summary>
    /// Wrappers for recycled recipe cells, keyed by the cell GameObject's GetHashCode so each cell
    /// is wrapped only once.
    /// </summary>
    private Dictionary<int, Com_Item> m_ItemList;
    /// <summary>
    /// Last recipe data shown; its Id, Gold and Maxnum feed the count buttons, cost display and
    /// make request.
    /// </summary>
    Proto_RecipeOne m_oneInfoData;
    /// <summary>
    /// Number of items to make. The count buttons keep it at 1 or more, and at Maxnum when Maxnum
    /// is at least 1.
    /// </summary>
    int m_makeItemCount;
    /// <summary>
    /// Number of identical lower-level gems needed for one upgrade, read from the gem base config
    /// when the panel object is constructed.
    /// </summary>
    int m_UpgradeCostGem = Manager<cfg.ConfigManager>.Instance.GetTbGemBaseConfig().Bssj;

    /// <summary>
    /// Recipe category of the current tab: 1 for equipment, 2 for medicine. Tab 3 leaves it
    /// unchanged.
    /// </summary>
    private int m_Type;
    /// <summary>
    /// Id of the recipe last clicked. It is re-sent when a bag toggle changes and is used to
    /// restore the highlight on recycled cells.
    /// </summary>
    int m_ItemID;
    /// <summary>
    /// Level dropdown index, kept across tab switches so returning to a tab restores the same
    /// level.
    /// </summary>
    int m_LeftItemIndex;
    /// <summary>
    /// Bag index of the gem chosen for the recipe, or -1 for none. It is sent with the make request
    /// and used by the max button.
    /// </summary>
    int m_selectGemIndex;
    /// <summary>
    /// Position in m_ShowGemIdList of the gem selected on the upgrade tab; -1 lets OnGemStoneValid
    /// auto-select the first cell.
    /// </summary>
    int selectGemIndex = -1;
    /// <summary>
    /// Whether the server allows the current recipe to be made, taken from the latest recipe data.
    /// </summary>
    bool canMake;

    /// <summary>
    /// Recipe reply passed to Open; LeftItemCallback displays it once when m_isOpenPanel is set.
    /// </summary>
    Proto_SC_Recipe m_makeData;

    /// <summary>
    /// True when Open's data should be displayed directly on the first level load instead of
    /// clicking the first list cell.
    /// </summary>
    bool m_isOpenPanel;

    private Dictionary<int, int> m_GemStoneHaveNum;             //背包中的宝石材料数量
    private Dictionary<int, Com_ChoseItem> m_GemStoneList;      //UILoopGridScrollRect组件的实例ID
    private List<int> m_ShowGemIdList;                          //当前升级标签下的宝石id
    private GameObject selectGem;                               //当前选择的宝石

    private GemLvIdsConfig gemLvConfig;                         //当前标签的配置数据
    private int m_needGemId;                                    //材料需求

    /// <summary>
    /// When true, RefreshItemList auto-clicks the first cell so a recipe is requested without user
    /// input.
    /// </summary>
    bool isFirst = true;

    /// <summary>
    /// Recipes of the currently chosen level, indexed by scroll cell index.
    /// </summary>
    List<RecipeInfoDescConfig> itemData;

    /// <summary>
    /// Selection highlight of the recipe cell last clicked, hidden when another cell is clicked.
    /// </summary>
    private GameObject m_currObj;

    /// <summary>
    /// Places the panel on the middle UI layer and sets its custom repel group to ALL.
    /// </summary>
    public makePanel() : base(EUILayer.Middle, (EUIRepelType)60, (EUIRepelType)62, 0)
    {
        this.customRepelGroupId = (int)EUIRepelGroup.ALL;
    }

    private void Init()
    {
        m_Txt_Title.text = "制造";
        m_Btn_Close.onClick.AddListener(Close);
        // Register for MakeManager events here; the handle is removed in OnDestroy so the
        // destroyed panel receives no replies.
        m_EventHandle = Manager<MakeManager>.Instance.OnEvent.Add(OnEvent);
        m_ItemList = new Dictionary<int, Com_Item>();
        m_Obj_TabList.SetActive(true);
        m_LeftItemIndex = 0;
        // Each tab reacts only when it is switched on, so a tab change builds only the newly
        // selected tab.
        m_Tog_Tab_1.onValueChanged.AddListener((bool ison) =>
        {
            if (ison)
            {
                RefreshLeftItemArrList(1);
            }
        });
        m_Tog_Tab_2.onValueChanged.AddListener((bool ison) =>
        {
            if (ison)
            {
                RefreshLeftItemArrList(2);
            }
        });
        m_Tog_Tab_3.onValueChanged.AddListener((bool ison) =>
        {
            if (ison)
            {
                RefreshLeftItemArrList(3);
            }
        });
        m_Btn_MaxButton.onClick.AddListener(OnClcikMaxCallback);
        m_Btn_MinusButton.onClick.AddListener(CutCall);
        m_Btn_AddButton.onClick.AddListener(AddCall);
        m_Btn_MakeSubmit.onClick.AddListener(OnClickMakeSubmitCallback);
        m_Btn_IsPutInBagBtn.onClick.AddListener(OnClickIsPutInBag);
        // The checkmark objects are shown when the matching MakeManager flag is false, and their
        // click handlers below keep this same inversion.
        m_Obj_PutInBagSelected.SetActive(!Manager<MakeManager>.Instance.IsPutInBag);
        m_Obj_UseBagSelected.SetActive(!Manager<MakeManager>.Instance.IsUseBag);
        m_Btn_IsUseBagBtn.onClick.AddListener(OnClickIsUseBagCallback);
        m_Btn_MakeItemMuBan.onClick.AddListener(OnClickMakeItemMuBanCallback);
        m_Btn_SuccessSubmit.onClick.AddListener(OnClickSuccessSubmitCallback);
        m_needItem = new Com_Item[5];
        m_needItem[0] = m_Com_Item1;
        m_needItem[1] = m_Com_Item2;
        m_needItem[2] = m_Com_Item3;
        m_needItem[3] = m_Com_Item4;
        m_needItem[4] = m_Com_Item5;
        for (int i = 0; i < m_needItem.Length; i++)
        {
            // Copy the loop variable so each lambda keeps its own slot; without it, every click
            // would read i after the loop ends (5) and go out of range.
            int index = i;
            m_needItem[i].m_Button.onClick.AddListener(() =>
            {
                // Only filled slots whose item has UseFlag open the item template tooltip.
                if (m_needItem[index].ItemInfo != null && m_needItem[index].ItemInfo.UseFlag)
                {
                    Manager<ItemManager>.Instance.ShowItemTemplate(m_needItem[index].ItemInfo.Id, new Vector2(-180, 0), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f));
                }
            });
        }
        // Keys run from 2 to 5. A recipe with one material has no layout, so RefreshMakeInfo
        // leaves its slot where it already was.
        m_ItemPos = new Dictionary<int, List<Vector2>>
        {
            {
                2,new List<Vector2>
                {
                    new Vector2(-236,60),
                    new Vector2(134,60)
                }
            },
            {
                3,new List<Vector2>
                {
                    new Vector2(-236,60),
                    new Vector2(134,60),
                    new Vector2(-123,-96)
                }
            },
            {
                4,new List<Vector2>
                {
                    new Vector2(-236,60),
                    new Vector2(134,60),
                    new Vector2(-336,146),
                    new Vector2(235,146)
                }
            },
            {
                5,new List<Vector2>
                {
                    new Vector2(-236,60),
                    new Vector2(134,60),
                    new Vector2(-336,146),
                    new Vector2(235,146),
                    new Vector2(-123,-96)
                }
            }
        };
        // Same layouts as m_ItemPos, except that the lower slot used for 3 and 5 materials sits at
        // x -50 instead of -123.
        m_ItemPos2 = new Dictionary<int, List<Vector2>>
        {
            {
                2,new List<Vector2>
                {
                    new Vector2(-236,60),
                    new Vector2(134,60)
                }
            },
            {
                3,new List<Vector2>
                {
                    new Vector2(-236,60),
                    new Vector2(134,60),
                    new Vector2(-50,-96)
                }
            },
            {
                4,new List<Vector2>
                {
                    new Vector2(-236,60),
                    new Vector2(134,60),
                    new Vector2(-336,146),
                    new Vector2(235,146)
                }
            },
            {
                5,new List<Vector2>
                {
                    new Vector2(-236,60),
                    new Vector2(134,60),
                    new Vector2(-336,146),
                    new Vector2(235,146),
                    new Vector2(-50,-96)
                }
            }
        };

        // The scroll views call these back for each visible cell with its data index and
        // GameObject.
        m_GRoll_LeftScrollView.OnCellValid = RefreshItemList;
        m_Com_itemGem.Button.onClick = OnClickItemGemCallback;
        // The change button reopens the gem chooser after OnSelectGemCallback has removed the gem
        // slot's own click handler.
        m_Btn_GemChange.onClick.AddListener(() => { OnClickItemGemCallback(m_Btn_GemChange.gameObject); });

        m_GemStoneHaveNum = new Dictionary<int, int>();
        m_GemStoneList = new Dictionary<int, Com_ChoseItem>();
        m_ShowGemIdList = new List<int>();
        m_Btn_Upgrade.onClick.AddListener(OnClickUpgradeGemStone);
        m_GRoll_LeftGemStone.OnCellValid = OnGemStoneValid;
        // Turning the backpack-only filter on or off drops the current gem selection and rebuilds
        // the gem list for the selected tab.
        m_UTog_OnlyBackpack.onValueChanged.AddListener((bool ison) =>
        {
            selectGemIndex = -1;
            RefreshLeftGemStoneList(m_Drd_LeftGemStone.value);
        });
    }
    /// <summary>
    /// 界面打开
    /// 1.制器、配药
    /// 2.宝石升级
    /// </summary>
    /// <param name="targetPage">点击的跳转页面</param>
    /// <param name="targetItem">需要跳转的选中id</param>
    public void Open(int targetPage, int targetItem, Proto_SC_Recipe data = null)
    {
        m_JumpPage = targetPage;
        m_JunpItem = targetItem;
        m_makeData = data;
        // When targetPage is not 2, data must hold recipe data, because LeftItemCallback reads
        // m_makeData.Data2 on the first level load.
        if (targetPage == 2)
        {//返回时，当前页面如果在宝石，需要重新打开才能正确显示目标宝石
            m_isOpenPanel = false;
        }
        else
        {
            m_isOpenPanel = true;
        }
        Open();
    }
    protected override void OnShow()
    {
        // Init runs before the selector is set up, so the tab listeners exist before OnChangeUid
        // switches a tab on.
        Init();
        m_Com_Mulit.Init(OnChangeUid, "", true);
    }

    /// <summary>
    /// Setting a tab's IsOn fires that tab's onValueChanged listener from Init, which builds the
    /// tab with the new uid.
    /// </summary>
    private void OnChangeUid(string uid)
    {
        m_Uid = uid;
        m_Currency.SetUid(m_Uid);
        if (m_JumpPage == 0)
        {
            m_Tog_Tab_1.IsOn = true;
        }
        else if (m_JumpPage == 1)
        {
            m_Tog_Tab_2.IsOn = true;
        }
        else if (m_JumpPage == 2)
        {
            m_Tog_Tab_3.IsOn = true;
        }
        // After the jump is applied the page is reset to 0, so a later uid change selects tab 1.
        m_JumpPage = 0;
    }
    protected override void OnDestroy()
    {
        // Unregisters the event handler and releases cached cell wrappers, gem data and
        // selections. It also sets m_JunpItem to -1 so a new Open starts without a pending jump.
        Manager<MakeManager>.Instance.OnEvent.Remove(m_EventHandle);
        m_EventHandle = null;
        foreach (var item in m_ItemList)
        {
            item.Value.ClearGeneralObjects();
        }
        m_ItemList.Clear();
        m_ItemList = null;
        foreach (var item in m_GemStoneList.Values)
        {
            item.ClearGeneralObjects();
        }
        m_GemStoneList.Clear();
        m_GemStoneList = null;
        m_ShowGemIdList.Clear();
        m_ShowGemIdList = null;
        m_GemStoneHaveNum.Clear();
        m_GemStoneHaveNum = null;
        selectGem = null;
        selectGemIndex = -1;
        gemLvConfig = null;
        m_JunpItem = -1;
    }
    /// <summary>
    /// 点击最大按钮
    /// </summary>
    private void OnClcikMaxCallback()
    {
        // Start from Maxnum with a floor of 1. If a gem is chosen, the count is then capped at how
        // many of that gem the player holds.
        m_makeItemCount = m_oneInfoData.Maxnum >= 1 ? m_oneInfoData.Maxnum : 1;
        if (m_selectGemIndex > -1)
        {
            int num = 0;
            List<ItemData> itemInfos = PlayerDataHolder.GetItemDatasFromUid(m_Uid);
            if (itemInfos != null)
            {
                // Sums the piles of usable entries 8 through 67 that share the chosen gem's id.
                // For example, stacks of 3 and 2 against a Maxnum of 10 give a count of 5.
                for (int i = 8; i < 68; i++)
                {
                    ItemData itemData = itemInfos[i];
                    if (itemData != null && itemData.useFlag == 1)
                    {
                        if (itemData.data.Id == itemInfos[m_selectGemIndex].data.Id)
                        {
                            num += itemData.data.Pile;
                        }
                    }
                }
            }
            m_makeItemCount = m_makeItemCount > num ? num : m_makeItemCount;
        }
        m_Txt_ItemCountText.text = m_makeItemCount.ToString();
        // Cost is count times the recipe's Gold; for example, 5 items at 200 gold each show 1000.
        m_Com_Money.SetData(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_COINS, m_makeItemCount * m_oneInfoData.Gold, true, "#77C200", "#FF7E56");
    }
    /// <summary>
    /// 点击制造完成物
    /// </summary>
    /// <param name="go"></param>
    private void OnClcikMakeItemCallback(GameObject go)
    {
        // Shows the product's item template using the id currently held by the product slot.
        Manager<ItemManager>.Instance.ShowItemTemplate(m_Com_MakeItem.ItemInfo.Id, new Vector2(-180, 0), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f));
    }

    void OnEvent(MAKE_TYPE_EVENT type, object _obj)
    {
        // Routes MakeManager events. Recipe replies are told apart by their Type string, and gem
        // events refresh the gem page.
        switch (type)
        {
            case MAKE_TYPE_EVENT.RECIPE:
                Proto_SC_Recipe data = (Proto_SC_Recipe)_obj;
                if (data.Type == "发送类型")
                {
                    //这里不需要处理，之后制造读取当前类型
                }
                else if (data.Type == "发送制造数据")
                {
                    // Store canMake before redrawing so the make button checks the same data that
                    // is displayed.
                    canMake = data.Data2.Canmake;
                    RefreshMakeInfo(data.Data2);
                }
                else if (data.Type == "制造道具")
                {
                    // Type "制造道具" carries the produced items, which are shown in the success
                    // window.
                    SetSuccessItemInfo(data);
                }
                break;
            case MAKE_TYPE_EVENT.GEMSTONE:
                RefreshGemPage();
                break;
        }
    }

    /// <summary>
    /// Tabs 1 and 2 show the recipe views; tab 3 shows the gem upgrade views. The visibility flags
    /// are set before the content is built.
    /// </summary>
    void RefreshLeftItemArrList(int type)
    {
        m_Obj_GemStone.SetActive(type == 3);
        m_Obj_LeftGemStone.SetActive(type == 3);
        m_Obj_LeftNormal.SetActive(type < 3);
        m_Obj_Top.SetActive(type < 3);
        m_Obj_Make.SetActive(type < 3);
        if (type < 3)
        {//目前特殊制作的part是type==3
            m_Type = type;
            // Tab 1 uses the equipment recipes and tab 2 the medicine recipes; both are
            // dictionaries keyed by level from 1 upward.
            Dictionary<int, List<RecipeInfoDescConfig>> listConfig = type == 1 ? Manager<MakeManager>.Instance.EquipConfig : Manager<MakeManager>.Instance.MedicineConfig;
            List<TMP_Dropdown.OptionData> list = new List<TMP_Dropdown.OptionData>();
            // One option per level, labelled with i + 1; LeftItemCallback maps dropdown index i
            // back to key i + 1.
            for (int i = 0; i < listConfig.Count; i++)
            {
                string str = string.Format("{0}级物品", i + 1);
                list.Add(new TMP_Dropdown.OptionData(str));
            }
            m_Drd_LeftItem.options = list;
            m_Drd_LeftItem.onValueChanged.AddListener(LeftItemCallback);
            // Assigning the same value does not fire onValueChanged, so LeftItemCallback is also
            // called directly to make sure the list loads.
            m_Drd_LeftItem.value = m_LeftItemIndex;
            LeftItemCallback(m_LeftItemIndex);
            if (type == 1)
            {
                m_Img_Type.LoadSpriteFromProject("assets/res/art/ui/atlastex/MakeResource/makeicon.png");
                m_Img_MakeBack.LoadSpriteFromProject("assets/res/art/ui/SpriteBG/UIBigImage/GemStone_dw.png");
            }
            else if (type == 2)
            {
                m_Img_Type.LoadSpriteFromProject("assets/res/art/ui/atlastex/MakeResource/pharmacy_icon.png");
                m_Img_MakeBack.LoadSpriteFromProject("assets/res/art/ui/SpriteBG/UIBigImage/pharmacy_dw.png");
            }
        }
        else
        {
            // Gem tab: one option per gem config. It also looks for the config whose Lvids contain
            // m_JunpItem so the dropdown opens on that gem line.
            List<GemLvIdsConfig> gemLvIds = Manager<cfg.ConfigManager>.Instance.GetTbGemLvIdsConfig().DataList;
            List<TMP_Dropdown.OptionData> list = new List<TMP_Dropdown.OptionData>();
            int index = 0;
            for (int i = 0; i < gemLvIds.Count; i++)
            {
                string str = gemLvIds[i].Name;
                list.Add(new TMP_Dropdown.OptionData(str));
                if (m_JunpItem != -1 && index != -1)
                {
                    List<int> ids = gemLvIds[i].Lvids;
                    for (int j = 0; j < ids.Count; j++)
                    {
                        if (ids[j] == m_JunpItem)
                        {
                            // Only the inner loop stops here. The outer loop continues, so if
                            // several configs list the id, the last one is chosen.
                            index = i;
                            break;
                        }
                    }
                }
            }
            m_Drd_LeftGemStone.options = list;
            m_Drd_LeftGemStone.onValueChanged.AddListener(RefreshLeftGemStoneList);
            m_Drd_LeftGemStone.value = index;
            // Index 0 is called directly because it may equal the current value and would not fire
            // the listener; other indexes load through the listener.
            if (index == 0)
            {
                RefreshLeftGemStoneList(index);
            }
        }

    }
    /// <summary>
    /// 刷新物品
    /// </summary>
    /// <param name="index"></param>
    void LeftItemCallback(int index)
    {
        m_LeftItemIndex = index;
        isFirst = true;
        Dictionary<int, List<RecipeInfoDescConfig>> listConfig = m_Type == 1 ? Manager<MakeManager>.Instance.EquipConfig : Manager<MakeManager>.Instance.MedicineConfig;
        if (listConfig.TryGetValue(index + 1, out itemData))
        {
            // First load after Open shows the reply passed in and sets isFirst to false, so the
            // first cell is not auto-clicked and no extra request is sent.
            if (m_isOpenPanel)
            {
                canMake = m_makeData.Data2.Canmake;
                RefreshMakeInfo(m_makeData.Data2);
                isFirst = false;
                m_isOpenPanel = false;
            }
            // Load triggers RefreshItemList for each visible cell.
            m_GRoll_LeftScrollView.Load(itemData.Count);
        }
    }
    void RefreshItemList(int rIndex, GameObject rObj)
    {
        Com_Item item;
        int index = rIndex;
        // Recycled cells keep their GameObject, so the hash code finds the wrapper created the
        // first time that cell was shown.
        int insID = rObj.GetHashCode();
        if (m_ItemList.ContainsKey(insID))
        {
            item = m_ItemList[insID];
        }
        else
        {
            item = new Com_Item();
            item.InitGeneralObjects(rObj);
            m_ItemList.Add(insID, item);
        }
        item.SetDataById(itemData[index].MakeId, 1);
        item.IsNameFlag = true;
        item.m_Txt_Name.text = Manager<ItemManager>.Instance.ItemDic[itemData[index].MakeId].Secretname;
        // Remove old listeners first, because a recycled cell would otherwise also fire the
        // handler of the recipe it showed before.
        item.m_Button.onClick.RemoveAllListeners();
        item.m_Button.onClick.AddListener(() =>
        {
            if (m_currObj != null)
            {
                m_currObj.SetActive(false);
            }
            m_currObj = item.m_Obj_Select;
            m_currObj.SetActive(true);
            // Asks for recipe data with no gem (-1) and a count of 0; the reply arrives in OnEvent
            // as "发送制造数据" and redraws the right side.
            Manager<MakeManager>.Instance.SendRecipe("获取数据", m_Uid, itemData[index].Id, -1, 0);
            m_ItemID = itemData[index].Id;
        });
        // Restores the highlight on whichever cell now shows the last clicked recipe, and clears
        // it on all others.
        if (m_ItemID == itemData[index].Id)
        {
            m_currObj = item.m_Obj_Select;
            m_currObj.SetActive(true);
        }
        else
        {
            item.m_Obj_Select.SetActive(false);
        }
        // On a fresh level load, clicking the first cell requests its data. isFirst is then
        // cleared so scrolling back to cell 0 does not request again.
        if (rIndex == 0 && isFirst)
        {
            item.m_Button.onClick?.Invoke();
            isFirst = false;
        }
    }

    /// <summary>
    /// Looks up the Skillid of the current level's recipe whose MakeId matches id and maps it to a
    /// craft label. For example, 216 gives "制药", and ids not listed keep "制器".
    /// </summary>
    string GetMakeName(int id)
    {
        int skillId = itemData.Find(data => data.MakeId == id).Skillid;
        string makeName = "制器";
        switch (skillId)
        {
            case 200:
                makeName = "造剑";
                break;
            case 201:
                makeName = "造斧";
                break;
            case 202:
                makeName = "造枪";
                break;
            case 203:
                makeName = "造弓";
                break;
            case 204:
                makeName = "造杖";
                break;
            case 205:
                makeName = "造回力";
                break;
            case 206:
                makeName = "造小刀";
                break;
            case 207:
                makeName = "制盔";
                break;
            case 208:
                makeName = "制帽";
                break;
            case 209:
                makeName = "制铠";
                break;
            case 210:
                makeName = "制衣";
                break;
            case 211:
                makeName = "制袍";
                break;
            case 212:
                makeName = "制靴";
                break;
            case 213:
                makeName = "制鞋";
                break;
            case 214:
                makeName = "造盾";
                break;
            case 215:
                makeName = "烹饪";
                break;
            case 216:
                makeName = "制药";
                break;
            default:
                break;
        }
        return makeName;
    }
    /// <summary>
    /// 刷新制造信息
    /// </summary>
    /// <param name="rData"></param>
    void RefreshMakeInfo(Proto_RecipeOne rData)
    {
        // Draws the header, experience bar and product from the recipe data, then resets the gem
        // slot, material slots, their layout and the make count.
        string makeName = GetMakeName(rData.Item.Id);
        m_Txt_level.text = string.Format("{0} Lv.{1}", makeName, rData.Level);
        m_Com_GreenBatEpx.SetData(rData.Exp, rData.Nextexp);
        m_Com_MakeItem.SetMakeItemData(rData.Item);
        m_Com_MakeItem.m_Txt_Name.text = rData.Item.Name ?? "";
        // The product name turns red when the server says the recipe cannot be made.
        m_Com_MakeItem.m_Txt_Name.color = rData.Canmake ? new Color32(251, 244, 225, 255) : new Color32(255, 0, 0, 255);
        m_Com_MakeItem.collector.gameObject.SetActive(true);

        m_Com_itemGem.SetEmpty();
        m_Com_itemGem.m_Obj_Add.SetActive(true);
        // The gem slot is shown only for equipment recipes; its click again opens the gem chooser.
        m_Com_itemGem.collector.gameObject.SetActive(m_Type == 1);
        m_Com_itemGem.Button.onClick = OnClickItemGemCallback;
        m_Btn_GemChange.gameObject.SetActive(false);
        // A new recipe drops any chosen gem, so the next make request sends -1 unless a gem is
        // picked again.
        m_selectGemIndex = -1;

        // Every slot is hidden and emptied first, so slots beyond this recipe's material count
        // stay hidden.
        for (int i = 0; i < m_needItem.Length; i++)
        {
            m_needItem[i].SetEmpty();
            m_needItem[i].IsNameFlag = false;
            m_needItem[i].collector.gameObject.SetActive(false);
        }
        m_oneInfoData = rData;
        for (int i = 0; i < rData.Needitem.Count; i++)
        {
            m_needItem[i].collector.gameObject.SetActive(true);
            m_needItem[i].SetData(rData.Needitem[i].Data, true, false, false);

            // Shows held/needed. If fewer are held, the text is wrapped in a red color tag; for
            // example, holding 3 of 5 shows a red 3/5.
            m_needItem[i].m_Txt_Num.text = rData.Needitem[i].Allnum + "/" + rData.Needitem[i].Num;
            m_needItem[i].m_Obj_Num.SetActive(true);
            if (rData.Needitem[i].Allnum >= rData.Needitem[i].Num)
            {
                m_needItem[i].m_Txt_Num.color = new Color32(74, 23, 5, 255);
            }
            else
            {
                m_needItem[i].m_Txt_Num.text = string.Format("<color=#f7534b>{0}/{1}</color>", rData.Needitem[i].Allnum, rData.Needitem[i].Num);
            }
        }
        Dictionary<int, List<Vector2>> pos2 = m_Type == 1 ? m_ItemPos : m_ItemPos2;
        List<Vector2> itemPos;
        // Slots are moved to the layout for this material count. The gem slot goes to x 23 when a
        // lower middle slot is used (3 or 5 materials) and to x -51 otherwise.
        if (pos2.TryGetValue(rData.Needitem.Count, out itemPos))
        {
            for (int i = 0; i < itemPos.Count; i++)
            {
                m_needItem[i].collector.transform.localPosition = itemPos[i];
            }
            if (rData.Needitem.Count == 3 || rData.Needitem.Count == 5)
            {
                m_Com_itemGem.collector.transform.localPosition = new Vector3(23, -96, 0);
            }
            else
            {
                m_Com_itemGem.collector.transform.localPosition = new Vector3(-51, -96, 0);
            }
        }

        // The count resets to 1 and the cost display is redrawn for a single item.
        m_makeItemCount = 1;
        m_Txt_ItemCountText.text = m_makeItemCount.ToString();
        m_Com_Money.SetData(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_COINS, rData.Gold * m_makeItemCount, true, "#77C200", "#FF7E56");
    }
    /// <summary>
    /// 刷新制造成功的物品显示
    /// </summary>
    /// <param name="rInfo"></param>
    void SetSuccessItemInfo(Proto_SC_Recipe rInfo)
    {
        // Old result entries are removed before the template is cloned for each produced item.
        m_Rollv_SuccessItemScrollView.content.RemoveChildren();
        m_Obj_SuccessWin.SetActive(true);
        for (int i = 0; i < rInfo.Item.Count; i++)
        {
            // Local copy so each clone's click shows its own item rather than the value i has
            // after the loop.
            int index = i;
            Com_Item com_Item = new Com_Item();
            GameObject item = Object.Instantiate(m_Com_SuccessItem.collector.gameObject, m_Rollv_SuccessItemScrollView.content);
            com_Item.InitGeneralObjects(item);
            com_Item.collector.gameObject.SetActive(true);
            com_Item.SetData(rInfo.Item[i], true, false, true);
            com_Item.IsNameFlag = true;
            com_Item.m_Button.onClick.AddListener(() =>
            {
                Manager<ItemManager>.Instance.ShowItem(rInfo.Item[index], Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f));
            });
        }
    }
    /// <summary>
    /// 左子菜单物品数量
    /// </summary>
    void CutCall()
    {
        // Lowers the count with a floor of 1 and redraws the cost.
        m_makeItemCount--;
        if (m_makeItemCount < 1)
        {
            m_makeItemCount = 1;
        }
        m_Com_Money.SetData(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_COINS, m_oneInfoData.Gold * m_makeItemCount, true, "#77C200", "#FF7E56");
        m_Txt_ItemCountText.text = m_makeItemCount.ToString();
    }
    void AddCall()
    {
        m_makeItemCount++;
        // Raises the count and caps it at Maxnum; if Maxnum is below 1 the cap is 1, so the count
        // never goes under 1 here.
        if (m_makeItemCount > m_oneInfoData.Maxnum)
        {
            m_makeItemCount = m_oneInfoData.Maxnum >= 1 ? m_oneInfoData.Maxnum : 1;
        }
        m_Com_Money.SetData(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_COINS, m_oneInfoData.Gold * m_makeItemCount, true, "#77C200", "#FF7E56");
        m_Txt_ItemCountText.text = m_makeItemCount.ToString();
    }
    /// <summary>
    /// 点击制造按钮
    /// </summary>
    void OnClickMakeSubmitCallback()
    {
        // Uses the canMake flag from the latest recipe data; the request carries the chosen gem's
        // bag index and the count.
        if (!canMake)
        {
            Manager<NotifyManager>.Instance.Tip("你还不能制造这个道具！");
            return;
        }
        Manager<MakeManager>.Instance.SendRecipe("制造道具", m_Uid, m_oneInfoData.Id, m_selectGemIndex, m_makeItemCount);
    }
    /// <summary>
    /// 制造到背包or地上
    /// </summary>
    void OnClickIsPutInBag()
    {
        // Flips the MakeManager flag, updates its checkmark and requests the current recipe's data
        // again.
        Manager<MakeManager>.Instance.IsPutInBag = !Manager<MakeManager>.Instance.IsPutInBag;
        m_Obj_PutInBagSelected.SetActive(!Manager<MakeManager>.Instance.IsPutInBag);
        Manager<MakeManager>.Instance.SendRecipe("获取数据", m_Uid, m_ItemID, -1, 0);
    }
    /// <summary>
    /// 材料能否从背包取得
    /// </summary>
    void OnClickIsUseBagCallback()
    {
        // Same pattern as OnClickIsPutInBag, for the flag that decides whether materials can come
        // from the bag.
        Manager<MakeManager>.Instance.IsUseBag = !Manager<MakeManager>.Instance.IsUseBag;
        m_Obj_UseBagSelected.SetActive(!Manager<MakeManager>.Instance.IsUseBag);
        Manager<MakeManager>.Instance.SendRecipe("获取数据", m_Uid, m_ItemID, -1, 0);
    }
    /// <summary>
    /// 点击完成物品
    /// </summary>
    void OnClickMakeItemMuBanCallback()
    {
        Manager<ItemManager>.Instance.ShowItemTemplate(m_Com_MakeItem.ItemInfo.Id, new Vector2(-180, 0), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f));
    }
    /// <summary>
    /// 打开图标
    /// </summary>
    /// <param name="go"></param>
    void OnClickItemGemCallback(GameObject go)
    {
        ChoseItemPanel panel = UIManager.GetUIPanel<ChoseItemPanel>();
        List<ItemData> itemInfos = PlayerDataHolder.GetItemDatasFromUid(m_Uid);
        List<Proto_ItemData> arr = new List<Proto_ItemData>();
        for (int i = 8; i < 68; i++)
        {
            if (itemInfos[i] != null && itemInfos[i].useFlag == 1)
            {
                PROTO_ITEM_FLAG flag = (PROTO_ITEM_FLAG)itemInfos[i].data.Flg;//取得道具flag
                if (flag.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL))//条件判定：道具可鉴定
                {
                    if (itemInfos[i].data.Type == 38 || itemInfos[i].data.Type == 39)
                    {
                        arr.Add(itemInfos[i].data);
                    }
                }
            }
        }
        ChoseItemPanelData panelData = new ChoseItemPanelData
        {
            listType = 4,
            itemListData = arr,
            action = OnSelectGemCallback,
            position = new Vector2(376, 27),
            title = "选择宝石",
        };
        // The chooser opens only when its panel is in the Destroy state, so a click while it is
        // already open does nothing.
        if (panel.eUIState == EUIState.Destroy)
            panel.Open(panelData);
    }
    /// <summary>
    /// Shows the picked gem and stores its bag Index for the make request. The count resets to 1 so
    /// the max button recomputes against this gem.
    /// </summary>
    void OnSelectGemCallback(Proto_ItemData data)
    {
        m_Com_itemGem.m_Obj_Add.SetActive(false);
        m_Com_itemGem.SetData(data, true, false, true);
        m_Com_itemGem.IsNameFlag = true;
        m_selectGemIndex = data.Index;
        m_makeItemCount = 1;
        m_Txt_ItemCountText.text = 1.ToString();
        m_Btn_GemChange.gameObject.SetActive(true);
        // Clearing the slot's handler means only the change button reopens the chooser from now
        // on.
        m_Com_itemGem.Button.onClick = null;
    }

    void OnClickSuccessSubmitCallback()
    {
        m_Obj_SuccessWin.SetActive(false);
    }
    #region 宝石升级
    /// <summary>
    /// 左侧标签栏设置数据，默认选择第一个宝石
    /// </summary>
    /// <param name="index"></param>
    void RefreshLeftGemStoneList(int index)
    {
        // Material counts are refreshed first, because the backpack filter and the right-side
        // counts read m_GemStoneHaveNum.
        ReshreshGemNum(index);

        m_ShowGemIdList.Clear();
        // The config comes from the dropdown's current value plus 1, matching the 1-based key of
        // the gem configs.
        gemLvConfig = Manager<cfg.ConfigManager>.Instance.GetTbGemLvIdsConfig().GetOrDefault(m_Drd_LeftGemStone.value + 1);
        if (m_UTog_OnlyBackpack.isOn)
        {
            #region 背包数量
            // For example, with Lvids [a, b, c] and a cost of 3, holding 4 of a lists b. A held c
            // is skipped because it is the last level.
            foreach (var item in m_GemStoneHaveNum)
            {
                if (item.Value >= m_UpgradeCostGem)
                {
                    int currIndex = gemLvConfig.Lvids.IndexOf(item.Key);
                    //最后一个宝石无法升级
                    if (currIndex != gemLvConfig.Lvids.Count - 1)
                    {
                        int gemid = gemLvConfig.Lvids[currIndex + 1];
                        m_ShowGemIdList.Add(gemid);
                        m_ShowGemIdList.Sort((x, y) =>
                        {
                            return x.CompareTo(y);
                        });
                    }
                } 
            }
            #endregion
        }
        else
        {
            // Every level except the first is listed, because each entry is an upgrade target
            // whose material is the level below it.
            m_ShowGemIdList = gemLvConfig.Lvids.GetRange(1, gemLvConfig.Lvids.Count - 1);
        }

        // With no targets, the list is emptied, the empty hint is shown and OnClickGem(-1)
        // switches the right side to its empty view.
        if (m_ShowGemIdList.Count <= 0)
        {
            m_GRoll_LeftGemStone.Load(m_ShowGemIdList.Count);
            m_Obj_GemEmpty.SetActive(true);
            OnClickGem(-1);
            return;
        }
        m_Obj_GemEmpty.SetActive(false);
        // Outside backpack mode an existing selection is kept. Refresh rebinds the cells, and
        // OnGemStoneValid re-clicks the cell at selectGemIndex.
        if (selectGemIndex != -1 && !m_UTog_OnlyBackpack.isOn)
        {
            m_GRoll_LeftGemStone.Refresh();
            return;
        }

        if (m_JunpItem != -1)
        {
            // For a jump, the selection moves one past the jump id's position unless that is the
            // last entry. For example, id at position 2 of 5 selects 3; an id not found (-1)
            // selects 0.
            selectGemIndex = m_ShowGemIdList.FindIndex(0, m_ShowGemIdList.Count, p => p == m_JunpItem);
            if (selectGemIndex != m_ShowGemIdList.Count - 1)
            {
                ++selectGemIndex;
            }
            m_GRoll_LeftGemStone.Load(m_ShowGemIdList.Count, selectGemIndex);
            m_JunpItem = -1;
        }
        else
        {
            // With no jump, -1 makes OnGemStoneValid auto-click the first cell.
            selectGemIndex = -1;
            m_GRoll_LeftGemStone.Load(m_ShowGemIdList.Count);
        }
    }
    /// <summary>
    /// 刷新宝石材料
    /// </summary>
    /// <param name="index"></param>
    void ReshreshGemNum(int index)
    {
        List<ItemData> itemInfos = PlayerDataHolder.GetItemDatasFromUid(m_Uid);
        Dictionary<int, int> gemIngredientIds = Manager<MakeManager>.Instance.GetGemStoneDataById(index + 1);

        m_GemStoneHaveNum.Clear();
        for (int i = 8; i < itemInfos.Count; i++)
        {
            ItemData itemData = itemInfos[i];
            if (itemData != null && itemData.useFlag == 1)
            {
                //材料可鉴定
                if (gemIngredientIds.ContainsKey(itemData.data.Id) && ((PROTO_ITEM_FLAG)itemData.data.Flg).HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL))
                {
                    int itemId = itemData.data.Id;
                    if (m_GemStoneHaveNum.ContainsKey(itemId))
                    {
                        m_GemStoneHaveNum[itemId] += itemData.data.Pile;
                    }
                    else
                    {
                        m_GemStoneHaveNum.Add(itemId, itemData.data.Pile);
                    }
                }
            }
        }
    }
    /// <summary>
    /// 点击提交升级宝石
    /// </summary>
    void OnClickUpgradeGemStone()
    {
        // The request goes out only when a target is selected, the coin display reports enough
        // money and the lower gem count reaches m_UpgradeCostGem.
        if (selectGemIndex == -1)
        {
            Manager<NotifyManager>.Instance.Tip("请先选择要操作的宝石");
            return;
        }
        if (!m_Com_GemUpgradelMoney.IsFlag)
        {
            Manager<NotifyManager>.Instance.NotCurrencyTip(PROTO_CURRENCY.PROTO_CURRENCY_COINS, m_Com_GemUpgradelMoney.m_Num, m_Uid);
            return;
        }
        int selectNum = m_GemStoneHaveNum.ContainsKey(m_needGemId) ? m_GemStoneHaveNum[m_needGemId] : 0;
        if (selectNum < m_UpgradeCostGem)
        {
            Manager<NotifyManager>.Instance.Tip(string.Format("需要{0}颗宝石才能升级", m_UpgradeCostGem));
            return;
        }
        // The material's id (the level below the target) is sent, not the target's id.
        Manager<MakeManager>.Instance.SendGemMessage("宝石升阶", m_needGemId, m_Uid);
    }
    /// <summary>
    /// 点击宝石图标
    /// </summary>
    /// <param name="itemid"></param>
    void OnClickGemItem(int itemid)
    {
        Manager<ItemManager>.Instance.ShowItemTemplate(itemid, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f));
    }
    /// <summary>
    /// Binds a recycled gem cell, keyed by GetInstanceID, to the target gem at index and
    /// auto-clicks it if it is the selected one.
    /// </summary>
    void OnGemStoneValid(int index, GameObject obj)
    {
        Com_ChoseItem com;
        int objId = obj.GetInstanceID();
        if (m_GemStoneList.ContainsKey(objId))
        {
            com = m_GemStoneList[objId];
        }
        else
        {
            com = new Com_ChoseItem();
            com.InitGeneralObjects(obj);
            m_GemStoneList.Add(objId, com);
        }

        int gemStoneId = m_ShowGemIdList[index];
        ItemConfig gemStoneConfig = Manager<ItemManager>.Instance.ItemDic[gemStoneId];
        com.SetData(gemStoneId, 1, gemStoneConfig.Secretname, string.Format("LV.{0}", gemStoneConfig.Level));

        // Old listeners are removed so a recycled cell does not also select the gem it showed
        // before.
        com.button.onClick.RemoveAllListeners();
        com.button.onClick.AddListener(() =>
        {
            if (selectGem != null)
            {
                selectGem.SetActive(false);
            }
            selectGem = com.m_Img_Selected.gameObject;
            selectGem.SetActive(true);
            OnClickGem(index);
        });
        // Selects the first cell when nothing is selected, or the cell matching selectGemIndex.
        // The invoke sets the highlight and fills the right side.
        if ((selectGemIndex == -1 && index == 0) || selectGemIndex == index)
        {
            com.button.onClick.Invoke();
            return;
        }
        com.m_Img_Selected.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the material, result, success rate and coin cost for the target at index; -1 switches
    /// to the empty view.
    /// </summary>
    void OnClickGem(int index)
    {
        selectGemIndex = index;
        if (index != -1)
        {
            m_Obj_GemRightNotEmpty.SetActive(true);
            m_Obj_GemRightEmpty.SetActive(false);

            int gemId = m_ShowGemIdList[index];
            int curIndex = gemLvConfig.Lvids.IndexOf(gemId);
            // The material is the gem one level lower in Lvids; for example, a target at position
            // 2 needs the gem at position 1.
            m_needGemId = gemLvConfig.Lvids[curIndex - 1];
            int curNum = m_GemStoneHaveNum.ContainsKey(m_needGemId) ? m_GemStoneHaveNum[m_needGemId] : 0;
            m_Com_GemUpItem1.SetDataWithColor(m_needGemId, curNum, m_UpgradeCostGem, "#E14E27", "#4A1705");
            m_Com_GemUpItem1.m_Button.onClick.RemoveAllListeners();
            m_Com_GemUpItem1.m_Button.onClick.AddListener(() =>
            {
                Manager<ItemManager>.Instance.ShowItemTemplate(m_needGemId, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f));
            });

            m_Com_NewGem.SetDataById(gemId, 1, true, true, true);
            m_Com_NewGem.m_Button.onClick.RemoveAllListeners();
            m_Com_NewGem.m_Button.onClick.AddListener(() =>
            {
                OnClickGemItem(gemId);
            });

            // The cost config is keyed by the target's position in Lvids. If none exists, the rate
            // and coin texts keep their earlier values.
            GemCostConfig costConfig = Manager<cfg.ConfigManager>.Instance.GetTbGemCostConfig().GetOrDefault(curIndex);
            if (costConfig != null)
            {
                // Sjrate is divided by 100 for display; for example, 5000 shows as 50%.
                m_Txt_GemUpgradeNotice.text = string.Format("{0}%", costConfig.Sjrate / 100);
                //先显示合成宝石需要的钱币
                m_Com_GemUpgradelMoney.SetData(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_COINS, costConfig.Sjmb, true, "#77C200", "#FF7E56");
            }
        }
        else
        {
            m_Obj_GemRightNotEmpty.SetActive(false);
            m_Obj_GemRightEmpty.SetActive(true);
        }
    }

    void RefreshGemPage()
    {
        //如果刷新材料只筛选可用材料，则刷新整个数据源
        if (m_UTog_OnlyBackpack.isOn)
        {
            selectGemIndex = -1;
            RefreshLeftGemStoneList(m_Drd_LeftGemStone.value);
        }
        else
        {
            // Without the filter, the target list does not change, so only the counts are reloaded
            // and the current selection is redrawn.
            ReshreshGemNum(m_Drd_LeftGemStone.value);
            OnClickGem(selectGemIndex);
        }
    }

    #endregion
}
