/*
 * Runs the scrolling list shown when several entities are present, with two buttons that collapse
 * and restore it. InitGeneralObjects binds slots by position and builds a template Com_EntityBtn,
 * and OnInit starts the LoopListView2 with no items. Refresh stores the entity list and the click
 * callback and resizes the virtual list. It then applies the shared RoleManager
 * EntityInteractionFlag, showing either the list with its Esc button or only the Return button.
 * The list view asks OnGetItemByIndex for each row it shows, and that method binds one pooled
 * Com_EntityBtn per row object.
 */
using System;
using System.Collections.Generic;
using SuperScrollView;
using UnityEngine;
using UnityEngine.UI;

public class Com_Entitys : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/entityinteractionpanel/com_entitys.prefab";

    #region UIGeneralClass
    public ReferenceCollector collector;
    public ScrollRect m_URollv_Entitys;
    public Com_EntityBtn m_Com_EntityBtn;
    public CustomButton m_Btn_Return;
    public CustomButton m_Btn_Esc;
    #endregion

    /// <summary>
    /// Maps a row object's hash code to the Com_EntityBtn bound to it, so a recycled row object is
    /// not initialised twice.
    /// </summary>
    Dictionary<int, Com_EntityBtn> m_BtnPool;

    List<MyEntity> m_Infos;

    Action<MyEntity> m_Callback;

    LoopListView2 m_LoopListView;

    void OnInit()
    {
        m_LoopListView = m_URollv_Entitys.GetComponent<LoopListView2>();
        // The count starts at zero; Refresh supplies the real count and data.
        m_LoopListView.InitListView(0, OnGetItemByIndex, null);

        m_BtnPool = new Dictionary<int, Com_EntityBtn>();

        m_Btn_Esc.onClick.AddListener(OnClickEsc);
        m_Btn_Return.onClick.AddListener(OnClickReturn);
    }
    void OnClear()
    {
        // Each pooled button is cleared first, so its click listener is removed before the pool is
        // dropped.
        foreach (var com in m_BtnPool)
        {
            com.Value.ClearGeneralObjects();
        }

        m_BtnPool.Clear();
        m_BtnPool = null;
        m_LoopListView = null;
        m_Infos = null;
        m_Callback = null;
    }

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

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var offset = 0;
        m_URollv_Entitys = collector.ReferenceMap[0 + offset] as ScrollRect;
        m_Com_EntityBtn = new Com_EntityBtn();
        m_Com_EntityBtn.InitGeneralObjects(collector.ReferenceMap[1 + offset] as ExportUI);
        m_Btn_Return = collector.ReferenceMap[2 + offset] as CustomButton;
        m_Btn_Esc = collector.ReferenceMap[3 + offset] as CustomButton;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_URollv_Entitys = null;
        m_Com_EntityBtn.ClearGeneralObjects();
        m_Com_EntityBtn = null;
        m_Btn_Return = null;
        m_Btn_Esc = null;
    }


    #region BtnEvent
    void OnClickEsc()
    {
        // Esc collapses the list and records the choice in the shared flag, so the next Refresh
        // also opens collapsed.
        m_URollv_Entitys.gameObject.SetActive(false);
        m_Btn_Return.gameObject.SetActive(true);
        m_Btn_Esc.gameObject.SetActive(false);
        Manager<RoleManager>.Instance.EntityInteractionFlag = false;
    }

    void OnClickReturn()
    {
        // Return undoes Esc; both write the same RoleManager flag that Refresh reads.
        m_URollv_Entitys.gameObject.SetActive(true);
        m_Btn_Return.gameObject.SetActive(false);
        m_Btn_Esc.gameObject.SetActive(true);
        Manager<RoleManager>.Instance.EntityInteractionFlag = true;
    }


    #endregion


    public void Refresh(List<MyEntity> infos, Action<MyEntity> _callback)
    {
        m_Callback = _callback;
        m_Infos = infos;
        // The count is set before RefreshAllShownItem, so rows already on screen are rebound to
        // the new data through OnGetItemByIndex.
        m_LoopListView.SetListItemCount(m_Infos.Count,true);
        m_LoopListView.RefreshAllShownItem();
        m_URollv_Entitys.gameObject.SetActive(Manager<RoleManager>.Instance.EntityInteractionFlag);
        m_Btn_Esc.gameObject.SetActive(Manager<RoleManager>.Instance.EntityInteractionFlag);
        m_Btn_Return.gameObject.SetActive(!Manager<RoleManager>.Instance.EntityInteractionFlag);
    }

    LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
    {
        if (index < 0)
        {
            return null;
        }
        if (index < 0 || index >= m_Infos.Count)
        {
            return null;
        }

        // The argument names the row prefab registered with the list view; the returned item may
        // be a recycled object.
        var item = listView.NewListViewItem("Com_EntityBtn");

        // The item object's hash code is the pool key. For example, when a row scrolls off and the
        // same object comes back, the lookup hits and only SetData runs.
        int HASH = item.GetHashCode();
        bool isNew = !m_BtnPool.ContainsKey(HASH);
        Com_EntityBtn com;

        if (isNew)
        {
            com = new Com_EntityBtn();
            com.InitGeneralObjects(item.gameObject);
            m_BtnPool.Add(HASH, com);
            // Top-centre anchors and pivot are set once, on first use, so rows hang from the top
            // of the content.
            item.CachedRectTransform.anchorMin = new Vector2(0.5f, 1);
            item.CachedRectTransform.anchorMax = new Vector2(0.5f, 1);
            item.CachedRectTransform.pivot = new Vector2(0.5f, 1);
        }
        else
        {
            com = m_BtnPool[HASH];
        }

        // Every call rebinds the row, new or reused, to the entity at index and to the current
        // callback.
        m_BtnPool[HASH].SetData(m_Infos[index], m_Callback);

        return item;
    }

}
