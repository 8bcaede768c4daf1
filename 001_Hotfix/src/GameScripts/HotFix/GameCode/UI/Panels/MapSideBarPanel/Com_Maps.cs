/*
 * Scrolling list of the map entries for one floor, built on a recycling LoopListView2. Each cell
 * GameObject gets one Com_MapName, kept in m_BtnPool under the cell's instance ID, and is bound
 * again to the entry at its index on every callback. Clicking an entry hides the list, sends the
 * player walking to the entry's coordinates and shows the auto-path and navigation panels. If the
 * walk succeeds, a message is sent to the first character whose name matches the entry's NPC. The
 * owner must call OnUpdate; a click outside the scroll area schedules a hide after
 * GlobalDefine.HideTime, and Open cancels that hide by clearing m_IsHideFlag.
 */
using System;
using System.Collections.Generic;
using cfg.Map;
using SuperScrollView;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Hotfix;

public class Com_Maps : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/mapsidebarpanel/com_maps.prefab";

    #region 成员变量

    public ReferenceCollector             collector;
    public ScrollRect                     m_Rollv_Maps;
    public Com_MapName                    m_Com_MapName;

    /// <summary>
    /// Keyed by cell instance ID, so a recycled cell reuses its wrapper and its click listener is
    /// added only once.
    /// </summary>
    private Dictionary<int, Com_MapName> m_BtnPool;
    private int                          m_Floor;
    /// <summary>
    /// A value of 0 means no delayed hide is pending.
    /// </summary>
    private int  m_TimeId;
    /// <summary>
    /// Set by an outside click and cleared by Open, so OnTimeCallback hides the list only if
    /// nothing reopened it during the delay.
    /// </summary>
    public bool  m_IsHideFlag;

    private LoopListView2         loopListView2;
    private string                m_npcName;
    #endregion

    #region 界面事件

    private void OnInit()
    {
        m_BtnPool = new Dictionary<int, Com_MapName>();
        loopListView2 = m_Rollv_Maps.GetComponent<LoopListView2>();
        // The list starts empty; SetData supplies the real item count.
        loopListView2.InitListView(0, OnCellCallback);
    }

    private void OnClear()
    {
        Dictionary<int, Com_MapName>.Enumerator poolEnumerator = m_BtnPool.GetEnumerator();
        while (poolEnumerator.MoveNext())
        {
            poolEnumerator.Current.Value.ClearGeneralObjects();
        }

        m_BtnPool.Clear();
        m_BtnPool = null;
        m_Floor = 0;
        if (m_TimeId != 0)
        {
            Timer.KillInvoke(m_TimeId);
            m_TimeId = 0;
        }
    }

    #endregion

    #region 接口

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
        var tempObjs = collector.ReferenceMap;
        m_Rollv_Maps = tempObjs[0] as ScrollRect;

        m_Com_MapName = new Com_MapName();
        // This is a standalone instance bound to ReferenceMap slot 1, separate from the pooled
        // cell wrappers.
        m_Com_MapName.InitGeneralObjects(tempObjs[1] as ExportUI);

        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Rollv_Maps = null;

        m_Com_MapName.ClearGeneralObjects();
        m_Com_MapName = null;
    }

    #endregion

    #region Com_MapName 的回调

    private LoopListViewItem2 OnCellCallback(LoopListView2 listView, int index)
    {
        // Returning null tells the list view there is no item at this index.
        if (index < 0)
        {
            return null;
        }
        var mapinfoConfigs = Manager<MiniMapManager>.Instance.MapInfoDic;
        Com_MapName item;
        // "Com_MapName" is the name of the item prefab registered on the list view.
        var cell = listView.NewListViewItem("Com_MapName");
        int instanceId = cell.GetInstanceID();
        if (!m_BtnPool.ContainsKey(instanceId))
        {
            item = new Com_MapName();
            item.InitGeneralObjects(cell.gameObject);
            m_BtnPool.Add(instanceId, item);
        }

        // The index selects an entry in the current floor's list. Data and callback are bound on
        // every call, because a recycled cell may now stand for a different entry.
        m_BtnPool[instanceId].SetData(mapinfoConfigs[m_Floor][index],
            (WorldMapInfoConfig config) =>
            {
                // Kept for MoveCallback, which runs when the walk ends; clicking another entry
                // first replaces it.
                m_npcName = config.NPCName;
                this.collector.gameObject.SetActive(false);
                // 点击直接寻路过去
                MapPoint moveToPoint = new MapPoint((ushort)m_Floor, (ushort)config.X, (ushort)config.Y);
                int pathid = Manager<PlayerManager>.Instance.playerEntity.MoveTo(moveToPoint, MoveCallback);
                // 弹出自动寻路界面
                Manager<PlayerManager>.Instance.ShowAutoPathFindPanel(pathid);
                // 显示导航
                Manager<PlayerManager>.Instance.ShowMapNavgate(pathid);
            });
        return cell;
    }

    private void MoveCallback(bool succ, EWalkError type)
    {
        // An NPC is contacted only when the walk succeeded with EWalkError.None; any other result
        // does nothing.
        if (succ && type == EWalkError.None)
        {

            foreach (EntityBase entity in EntityContainer.entities.Values)
            {
                CharacterEntity _character = null;
                if (entity is CharacterEntity)
                {
                    _character = entity as CharacterEntity;
                    // 同地图名的可能有多个地图,服务器有对话冷却,只能发第一个信息
                    if (_character.data.name == m_npcName)
                    {
                        NPCEntity.SendNPCMessage(_character.data.objindex);
                        return;
                    }
                }
            }
        }
    }
    #endregion

    #region 数据

    /// <summary>
    /// 设置地图数据
    /// </summary>
    public void SetData(int floor)
    {
        // A floor missing from MapInfoDic is ignored, and the previous floor and item count stay.
        var config = Manager<MiniMapManager>.Instance.MapInfoDic;
        if (config.ContainsKey(floor))
        {
            m_Floor = floor;
            loopListView2.SetListItemCount(config[floor].Count);
            loopListView2.RefreshAllShownItem();
        }

    }

    #endregion

    #region 显示与隐藏

    public void Open()
    {
        m_IsHideFlag = false;
        // Clearing the flag first cancels a pending delayed hide. The list is shown only if the
        // current floor has data and the list is not already active.
        if(Manager<MiniMapManager>.Instance.MapInfoDic.ContainsKey(m_Floor) && !collector.gameObject.activeSelf)
            SetVisible(true);
    }

    public void SetVisible(bool flg)
    {
        this.collector.gameObject.SetActive(flg);
    }

    /// <summary>
    /// A one-shot delayed call: it kills its own timer ID and resets it to 0 before deciding
    /// whether to hide.
    /// </summary>
    private void OnTimeCallback()
    {
        Timer.KillInvoke(m_TimeId);
        m_TimeId = 0;
        if (m_IsHideFlag)
        {
            m_IsHideFlag = false;
            SetVisible(false);
        }
    }

    public void OnUpdate()
    {
        // This fires on a left-button press while the list is active, when the pointer is outside
        // the scroll rect as seen by the UI camera.
        if (this.collector.gameObject.activeSelf && Input.GetMouseButtonDown(0) && !RectTransformUtility.RectangleContainsScreenPoint(m_Rollv_Maps.GetComponent<RectTransform>(), Input.mousePosition, UIManager.UICamera))
        {
            m_IsHideFlag = true;
            if (m_TimeId != 0)
            {
                // Each new outside click restarts the delay instead of stacking another timer.
                Timer.KillInvoke(m_TimeId);
            }
            m_TimeId = Timer.AddTimeInvoke(GlobalDefine.HideTime, OnTimeCallback);
        }
    }
    #endregion
};
