/*
 * Shows a popup list of items from which the player picks one, then acts on the pick according to
 * the list type. Open(data) stores the panel data, and OnShow wires the buttons, subscribes to
 * ItemManager events and calls RefreshUI. RefreshUI builds m_ItemList, merging entries by Id
 * except for type 5, and fills one Com_ChoseItem row per index, cloned from the template row. It
 * then restores the previous selection by Id. The confirm button dispatches by ListType either to
 * a manager request or to the caller's action, and a CHOSE_ITEM_USE event replaces m_Info and
 * refreshes the list.
 */
using DG.Tweening;
using Hotfix.Core;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on the PopUp layer with no repel types; m_Com_ChoseItem serves as the template that
/// RefreshUI clones for each list entry.
/// </summary>
public class ChoseItemPanel : UIPanel, IUIGeneral {
    public const string RESPATH = "assets/res/prefabs/ui/panels/backpackpanel/choseitempanel.prefab";

    public ReferenceCollector collector;
    public Button m_Btn_Background;
    public TextMeshProUGUI m_Txt_Title;
    public GameObject m_Obj_Main;
    public CustomButton m_Btn_Close;
    public ScrollRect m_URollv_ItemScroll;
    public GameObject m_Obj_LogEmpty;
    public CustomButton m_Btn_Sure;
    public Com_ChoseItem m_Com_ChoseItem;

    /// <summary>
    /// Row views keyed by list index, created lazily in RefreshUI and kept across refreshes, so
    /// rows beyond the current count are hidden rather than destroyed.
    /// </summary>
    Dictionary<int, Com_ChoseItem> m_ComDict = null;

    Com_ChoseItem nowSelectCom;
    /// <summary>
    /// Index into m_ItemList of the selected row, or -1 when nothing is selected; nowSelectCom is
    /// the matching row view.
    /// </summary>
    int nowSelectIndex = -1;
    Proto_SC_ItemList m_Info;
    ChoseItemPanelData m_PanelData;
    List<Proto_ItemData> m_ItemList;

    MEventHandle m_Event;

    public string GetResPath() {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj) {
        var col = collectorObj.GetComponent<ReferenceCollector>();
        if (col != null) {
            InitGeneralObjects(col);
        }
    }

    /// <summary>
    /// Depends on the fixed order of ReferenceMap: slots 0 to 7 must match the prefab's export
    /// order, and slot 7 is the ExportUI of the template row.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector) {
        this.collector = collector;
        UnityEngine.Object[] array = collector.ReferenceMap;
        m_Btn_Background = array[0] as Button;
        m_Txt_Title = array[1] as TextMeshProUGUI;
        m_Obj_Main = array[2] as GameObject;
        m_Btn_Close = array[3] as CustomButton;
        m_URollv_ItemScroll = array[4] as ScrollRect;
        m_Obj_LogEmpty = array[5] as GameObject;
        m_Btn_Sure = array[6] as CustomButton;
        m_Com_ChoseItem = new Com_ChoseItem();
        m_Com_ChoseItem.InitGeneralObjects(array[7] as ExportUI);
    }

    public void ClearGeneralObjects() {
        this.collector = null;
        m_Btn_Background = null;
        m_Txt_Title = null;
        m_Obj_Main = null;
        m_Btn_Close = null;
        m_URollv_ItemScroll = null;
        m_Obj_LogEmpty = null;
        m_Btn_Sure = null;
        m_Com_ChoseItem.ClearGeneralObjects();
        m_Com_ChoseItem = null;
    }

    public ChoseItemPanel() : base(
             EUILayer.PopUp,
             EUIRepelType.None,
             EUIRepelType.None,
             0) {

    }

    /// <summary>
    /// A listType of -1 keeps data.info as sent; any other value replaces it with a fresh
    /// Proto_SC_ItemList that carries only that type.
    /// </summary>
    public void Open(ChoseItemPanelData data) {
        m_PanelData = data;
        m_Info = data.info;
        if(m_PanelData.listType != -1) {
            m_Info = new Proto_SC_ItemList();
            m_Info.ListType = m_PanelData.listType;
        }
        Open();
    }

    /// <summary>
    /// Releases every row view and the item list, then removes the ItemManager subscription added
    /// in OnShow.
    /// </summary>
    protected override void OnDestroy() {

        foreach (var com in m_ComDict) {
            com.Value.ClearGeneralObjects();
        }
        m_ComDict.Clear();
        m_ComDict = null;

        m_ItemList.Clear();
        m_ItemList = null;

        m_Info = null;

        Manager<ItemManager>.Instance.OnEvent.Remove(m_Event);
    }

    protected override void OnShow() {
        // Both collections are rebuilt on every show, so rows from an earlier show are not reused.
        m_ComDict = new Dictionary<int, Com_ChoseItem>();
        m_ItemList = new List<Proto_ItemData>();
        m_Btn_Background.onClick.AddListener(OnClose);
        m_Btn_Close.onClick.AddListener(OnClose);
        m_Btn_Sure.onClick.AddListener(OnClickSureBtn);
        // The returned handle is kept so that OnDestroy can remove exactly this subscription.
        m_Event = Manager<ItemManager>.Instance.OnEvent.Add(OnEvent);
        m_Txt_Title.text = m_PanelData.title;

        RefreshUI();
    }

    private void RefreshUI() {
        // Captures the selected item's Id before m_ItemList is rebuilt, because afterwards the old
        // index may point at a different item.
        int selectId = nowSelectIndex != -1 ? m_ItemList[nowSelectIndex].Id : 0;
        // Type 4 merges itemListData by Id; type 5 shows itemListData unmerged and in its given
        // order; every other type merges the server list m_Info.List.
        if (m_Info.ListType == 4) {
            FormatItemData(m_PanelData.itemListData);
        }else if (m_Info.ListType == 5) {
            m_ItemList.Clear();
            m_ItemList.AddRange(m_PanelData.itemListData);
        } else {
            FormatItemData(new List<Proto_ItemData>(m_Info.List));
        }
        

        // Everything is hidden first so that rows left over from a longer previous list stay
        // hidden.
        foreach (var com in m_ComDict) {
            com.Value.collector.gameObject.SetActive(false);
        }

        if(m_ItemList != null && m_ItemList.Count > 0) {
            for (int i = 0; i < m_ItemList.Count; i++) {
                // A per-iteration copy, so each row's click closure keeps its own index instead of
                // the final loop value.
                var index = i;

                if (!m_ComDict.ContainsKey(index)) {
                    var com_ChoseItem = new Com_ChoseItem();
                    var obj = GameObject.Instantiate(m_Com_ChoseItem.collector.gameObject, m_URollv_ItemScroll.content);
                    com_ChoseItem.InitGeneralObjects(obj);
                    m_ComDict.Add(index, com_ChoseItem);
                }

                // The click callback moves the highlight from the previous row to this one and
                // records the new index.
                m_ComDict[index].SetData(m_ItemList[index],()=> {
                    nowSelectIndex = index;
                    if(nowSelectCom != null) {
                        nowSelectCom.m_Img_Selected.gameObject.SetActive(false);
                    }
                    nowSelectCom = m_ComDict[index];
                    nowSelectCom.m_Img_Selected.gameObject.SetActive(true);
                }, m_Info.ListType);
                m_ComDict[index].collector.gameObject.SetActive(true);
            }
            m_URollv_ItemScroll.gameObject.SetActive(true);
            m_Obj_LogEmpty.gameObject.SetActive(false);
        } else {
            m_URollv_ItemScroll.gameObject.SetActive(false);
            m_Obj_LogEmpty.gameObject.SetActive(true);
        }


        // Looks for the old selection by Id, but only among entries with Pile above zero. For
        // example, if the selected Id 10 drops to Pile 0, FindIndex returns -1 and no row stays
        // highlighted.
        if(nowSelectIndex != -1) {
            nowSelectCom.m_Img_Selected.gameObject.SetActive(false);
            nowSelectIndex = m_ItemList.FindIndex(x => x.Id == selectId && x.Pile > 0);
            if(nowSelectIndex != -1) {
                nowSelectCom = m_ComDict[nowSelectIndex];
                nowSelectCom.m_Img_Selected.gameObject.SetActive(true);
            }
        }
        
        // Type 3 labels the confirm button for equipping; all other types label it for using.
        if(m_Info.ListType == 3) {
            m_Btn_Sure.Title.text = "装 备";
        } else {
            m_Btn_Sure.Title.text = "使 用";
        }



    }

    /// <summary>
    /// Clears the selection and its highlight before closing, so the next show starts with nothing
    /// selected.
    /// </summary>
    void OnClose() {
        nowSelectIndex = -1;
        if(nowSelectCom != null) {
            nowSelectCom.m_Img_Selected.gameObject.SetActive(false);
            nowSelectCom = null;
        }
        
        Close();
    }

    /// <summary>
    /// With no selection it only shows a tip, which is the gem-type prompt for type 5, and returns.
    /// </summary>
    void OnClickSureBtn() {
        if (nowSelectIndex == -1) {
            if (m_Info.ListType==5) {
                Manager<NotifyManager>.Instance.Tip($"请选择要获取的宝石种类");
            } else {
                Manager<NotifyManager>.Instance.Tip($"请选择要使用的道具");
            }
            return;
        }

        var itemData = m_ItemList[nowSelectIndex];
        // Type 1 sends a use request and leaves the panel open; types 2 and 3 send their request
        // and close; types 4 and 5 pass the item to the caller's action and close. Any other type
        // does nothing.
        switch (m_Info.ListType) {
            case 1:
                Manager<ItemManager>.Instance.SendChoseItemUse("使用道具", 1, m_Info.KUid, m_Info.PetIndex, itemData.Index);
                break;
            case 2:
                Manager<CollectionManager>.Instance.SendArea("放入需要道具", m_Info.KUid, 0, 0, itemData.Index);
                OnClose();
                break;
            case 3:
                Manager<PetManager>.Instance.SendPetEquip("穿戴装备", itemData.Index, m_Info.PetIndex, m_Info.KUid);
                OnClose();
                break;
            case 4:
            case 5:
                m_PanelData.action?.Invoke(itemData);
                OnClose();
                break;
        }

    }

    /// <summary>
    /// Handles only CHOSE_ITEM_USE; its payload becomes the new list info, and RefreshUI carries
    /// the selection over by Id.
    /// </summary>
    private void OnEvent(ITEM_TYPE_EVENT type, object info) {
        if(type == ITEM_TYPE_EVENT.CHOSE_ITEM_USE) {
            var data = info as Proto_SC_ItemList;
            m_Info = data;
            RefreshUI();
        }
        
    }

    /// <summary>
    /// Builds a new Proto_ItemData from each entry and sums Pile for repeated Ids; for example, (Id
    /// 7, Pile 2) and (Id 7, Pile 3) become one Id 7 entry with Pile 5. The result is then sorted
    /// by Pile, largest first.
    /// </summary>
    void FormatItemData(List<Proto_ItemData> info) {
        m_ItemList.Clear();
        Dictionary<int, Proto_ItemData> m_itemDic = new Dictionary<int, Proto_ItemData>();
        for (int i = 0; i < info.Count; i++) {
            var item = new Proto_ItemData(info[i]);

            if (!m_itemDic.ContainsKey(item.Id)) {
                m_itemDic.Add(item.Id, item);
            } else {
                m_itemDic[item.Id].Pile += item.Pile;
            }
        }
        foreach (var item in m_itemDic) {
            m_ItemList.Add(item.Value);
        }

        m_ItemList.Sort((a, b) => {
            return a.Pile > b.Pile ? -1 : 1;
        });

    }
}
