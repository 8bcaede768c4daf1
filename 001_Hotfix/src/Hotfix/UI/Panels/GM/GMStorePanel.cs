/*
 * Runs a GM item store panel. A left scroll list shows item-type names from GmManager, and
 * selecting a type fills a right grid with that type's items. A search box can instead fill the
 * grid with matches from every type, by name or id text. Buy and clean-up send GM chat commands
 * aimed at the uid that m_Com_Mulit reports through OnChangeUid. The list callbacks share the
 * selection state (m_selectIndex, m_selectItemIndex, ItemID) and the quantity itemNum. Init must
 * build the cache dictionaries before RefershLeftList loads the list, because the cell callbacks
 * write into them straight away.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public partial class GMStorePanel : UIPanel
{
    /// <summary>
    /// Target player uid, set only by the m_Com_Mulit callback; until then a null uid is passed to
    /// the chat commands.
    /// </summary>
    private string m_Uid;

    protected override void OnShow()
    {
        Init();
        // Init runs first so the caches and the left list exist before uid changes start arriving.
        m_Com_Mulit.Init(OnChangeUid);
    }

    private void OnChangeUid(string uid)
    {
        m_Uid = uid;
        m_Currency.SetUid(m_Uid);
    }

    /// <summary>
    /// Releases the cached cell wrappers and resets itemNum to 1; m_selectIndex, m_selectItemIndex
    /// and ItemID keep their values.
    /// </summary>
    protected override void OnDestroy()
    {
        if (m_itemListObj != null)
        {
            foreach (var item in m_itemListObj)
            {
                item.Value.ClearGeneralObjects();
            }

            m_itemListObj.Clear();
            m_itemListObj = null;
        }

        if (m_itemDataLists != null)
        {
            m_itemDataLists.Clear();
            m_itemDataLists = null;
        }

        if (m_leftTypeListObj != null)
        {
            foreach (var item in m_leftTypeListObj)
            {
                item.Value.ClearGeneralObjects();
            }

            m_leftTypeListObj.Clear();
            m_leftTypeListObj = null;
        }

        m_leftSelectCom = null;
        itemNum = 1;
    }

    #region Left

    /// <summary>
    /// Keyed by the cell GameObject's hash code, so a recycled scroll cell reuses the wrapper bound
    /// to it instead of binding a new one.
    /// </summary>
    private Dictionary<int, Com_MenuTemplate> m_leftTypeListObj;
    private Com_MenuTemplate m_leftSelectCom;
    /// <summary>
    /// Starts at 0, so the first type is selected automatically the first time its cell becomes
    /// visible.
    /// </summary>
    private int m_selectIndex = 0;

    private void RefershLeftList()
    {
        m_GRoll_Menus.OnCellValid = OnLeftListCellCallBack;
        m_GRoll_Menus.Load(Manager<GmManager>.Instance.GMStoreItemTypeNames.Count, 0);
    }

    private void OnLeftListCellCallBack(int rIndex, GameObject _obj)
    {
        Com_MenuTemplate com;
        int hashcode = _obj.GetHashCode();
        if (m_leftTypeListObj.ContainsKey(hashcode))
        {
            com = m_leftTypeListObj[hashcode];
        }
        else
        {
            com = new Com_MenuTemplate();
            com.InitGeneralObjects(_obj);
            m_leftTypeListObj.Add(hashcode, com);
        }

        var btn = com.collector.GetComponent<CustomButton>();
        // Cells are recycled for different indexes, so old handlers are removed; otherwise one
        // click would run handlers for every index the cell once showed.
        btn.onClick.RemoveAllListeners();
        btn.onClick.AddListener(() =>
        {
            // The previously selected cell goes back to the unselected text colour and its
            // highlight is hidden before the new cell takes over.
            if (m_leftSelectCom != null)
            {
                m_leftSelectCom.m_Txt_Text.color = new Color(0.654902f, 0.4509804f, 0.24313726f);
                m_leftSelectCom.m_Obj_Select.SetActive(false);
            }

            m_leftSelectCom = com;

            m_leftSelectCom.m_Txt_Text.color = new Color(0.9843137f, 0.95686275f, 0.88235295f);
            m_leftSelectCom.m_Obj_Select.SetActive(true);
            m_selectIndex = rIndex;
            // The grid is reloaded only when GmManager has items for this type index.
            // m_selectItemIndex resets to -1 so no cell is preselected, but ItemID keeps the last
            // picked item.
            if (Manager<GmManager>.Instance.GMStoreItemDatas.TryGetValue(rIndex, out var GMStoreItemDatas))
            {
                m_selectItemIndex = -1;
                RefreshRightItemGrid(GMStoreItemDatas);
            }

            com.collector.gameObject.SetActive(true);
        });
        com.m_Txt_Text.text = Manager<GmManager>.Instance.GMStoreItemTypeNames[rIndex];

        // Re-binding the selected index simulates a click, which restores its highlight and
        // reloads the right grid. This happens on first load for index 0 and again whenever that
        // cell scrolls back into view.
        if (m_selectIndex == rIndex)
        {
            com.m_Obj_Select.SetActive(true);
            m_leftSelectCom = com;
            btn.onClick?.Invoke();
        }
        else
        {
            com.m_Obj_Select.SetActive(false);
        }
    }

    #endregion

    #region Right

    private Dictionary<int, Com_StoreItem> m_itemListObj;
    private List<GMStoryItem> m_itemDataLists;
    private int itemNum = 1;
    private int ItemID = -1;
    private int m_selectItemIndex = -1;

    /// <summary>
    /// The items are copied into m_itemDataLists because the grid callbacks look items up by
    /// position there. An empty list only hides the grid, so the old contents stay.
    /// </summary>
    private void RefreshRightItemGrid(List<GMStoryItem> data)
    {
        if (data.Count > 0)
        {
            m_GRoll_Items.gameObject.SetActive(true);
            m_itemDataLists.Clear();
            foreach (var item in data)
            {
                m_itemDataLists.Add(item);
            }

            m_GRoll_Items.OnCellValid = OnRightItemGridCellCallBack;
            m_GRoll_Items.Load(data.Count, 0);
        }
        else
        {
            m_GRoll_Items.gameObject.SetActive(false);
        }
    }

    private void OnRightItemGridCellCallBack(int index, GameObject _obj)
    {
        int hashcode = _obj.GetHashCode();
        Com_StoreItem com;
        if (m_itemListObj.ContainsKey(hashcode))
        {
            com = m_itemListObj[hashcode];
        }
        else
        {
            com = new Com_StoreItem();
            com.InitGeneralObjects(_obj);
            m_itemListObj.Add(hashcode, com);
        }

        com.collector.gameObject.SetActive(true);
        // Items whose Type is 1024 load their icon from the item atlas path built from
        // ImageNumber, at native size; all other items are filled by id.
        if (m_itemDataLists[index].Type == 1024)
        {
            com.m_Com_PetAndItem.m_Com_Item.m_Img_Icon
                .LoadSpriteFromProject(
                    $"assets/res/art/ui/atlastex/item/{m_itemDataLists[index].ImageNumber}.png")
                .SetNativeSize();
        }
        else
        {
            com.m_Com_PetAndItem.m_Com_Item.SetDataById(m_itemDataLists[index].Id,0,false,false,true);
        }

        // Shows the name above the id, e.g. name "Sword" with Id 1001 becomes "Sword\n1001".
        com.m_Txt_Name.text = m_itemDataLists[index].SecretName + "\n" + m_itemDataLists[index].Id;

        com.m_Com_PetAndItem.m_Com_Item.m_Button.onClick.RemoveAllListeners();
        com.m_Com_PetAndItem.m_Com_Item.m_Button.onClick.AddListener(() =>
        {
            Manager<ItemManager>.Instance.ShowItemTemplate(m_itemDataLists[index].Id,
                new Vector2(50, 0), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f));
        });

        var togcom = com.collector.GetComponent<Toggle>();
        togcom.onValueChanged.RemoveAllListeners();
        // Joining the grid's ToggleGroup means that only one item toggle stays on at a time.
        togcom.group = m_GRoll_Items.GetComponent<ToggleGroup>();
        togcom.onValueChanged.AddListener((ison) =>
        {
            if (ison)
            {
                ItemID = m_itemDataLists[index].Id;
                m_selectItemIndex = index;
            }
        });
        // The state is set silently and then the listener is run by hand with the same value, so
        // only the cell at m_selectItemIndex writes ItemID. For example, with m_selectItemIndex 3,
        // re-binding cell 3 sets ItemID to that item's Id.
        togcom.SetIsOnWithoutNotify(m_selectItemIndex == index);
        togcom.onValueChanged?.Invoke(m_selectItemIndex == index);
    }

    private void OnClickSearchCallBack()
    {
        // Matching is a case-sensitive substring test on name or id, e.g. the text "10" matches
        // ids 1001 and 2100; results follow the manager dictionary's enumeration order.
        List<GMStoryItem> findDatas = new List<GMStoryItem>();
        foreach (var item in Manager<GmManager>.Instance.GMStoreItemDatas)
        {
            foreach (var data in item.Value)
            {
                string name = data.SecretName;
                string id = data.Id.ToString();
                if (name.Contains(m_ITxt_Account.text) || id.Contains(m_ITxt_Account.text))
                {
                    findDatas.Add(data);
                }
            }
        }

        RefreshRightItemGrid(findDatas);
    }

    #endregion

    #region Button

    public GMStorePanel() : base(EUILayer.Middle, EUIRepelType.None)
    {
        // Joins the ALL repel group that the base panel class uses for this panel.
        customRepelGroupId = (int)EUIRepelGroup.ALL;
    }

    private void Init()
    {
        m_Txt_Title.text = "GM物品商店";
        m_Btn_Close.onClick.AddListener(Close);
        m_itemListObj = new Dictionary<int, Com_StoreItem>();
        m_itemDataLists = new List<GMStoryItem>();
        m_leftTypeListObj = new Dictionary<int, Com_MenuTemplate>();
        
        m_Btn_cut.onClick.AddListener(() =>
        {
            // The quantity never drops below 1 through this button.
            if (itemNum > 1)
            {
                itemNum--;
            }

            m_ITxt_buyNum.text = itemNum.ToString();
        });
        m_Btn_add.onClick.AddListener(() =>
        {
            itemNum++;
            m_ITxt_buyNum.text = itemNum.ToString();
        });
        m_ITxt_buyNum.onValueChanged.AddListener((value) =>
        {
            // Typed text overrides itemNum directly, without the lower bound that the cut button
            // keeps.
            itemNum = value.ToInt();
        });
        m_Btn_Buy.onClick.AddListener(() =>
        {
            // ItemID stays -1 until an item toggle has been turned on, so Buy shows a tip instead
            // of sending.
            if (ItemID > -1)
            {
                // The toggle maps to 1 when on and 2 when off; for example 5 of item 1001 with the
                // toggle off sends "additem 5 1001 2".
                int jianding = m_UTog_Jianding.isOn ? 1 : 2;
                Manager<ChatManager>.Instance.SendChatMessage($"additem {itemNum} {ItemID} {jianding}",
                    PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_GM, m_Uid);
            }
            else
            {
                Manager<NotifyManager>.Instance.Tip("请选择道具");
            }
        });
        m_Btn_CleanUp.onClick.AddListener(() =>
        {
            // Sent on the GM channel to the current m_Uid, with no confirmation step.
            Manager<ChatManager>.Instance.SendChatMessage($"clearplayerbag",
                PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_GM, m_Uid);
        });
        m_Btn_SmallButton.onClick.AddListener(() =>
        {
            // An empty search box is ignored and the grid keeps whatever it last showed.
            if (!string.IsNullOrEmpty(m_ITxt_Account.text))
            {
                OnClickSearchCallBack();
            }
        });
        // Loaded last, once the dictionaries it fills have been created.
        RefershLeftList();
    }

    #endregion
}
