/*
 * Lists the maps whose battles can be watched and, for the chosen map, the recorded battles on
 * offer. The panel fills a map scroll from the battle watch config. Switching a map toggle on
 * records its index and asks BattleWatchManager for that map type's watch info. Responses arrive
 * through OnEvent, are merged into m_CanWatch, and load a second scroll after a short delay; each
 * cell there is a Com_WatchBatttleObj row. A row's start button sends a watch request for that
 * battle and closes the panel. Both scrolls reuse cells, so wrappers are cached per cell
 * GameObject and released in OnDestroy.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using cfg;
using cfg.Battle;
using System.Collections.Generic;
using Hotfix.Core;

namespace Hotfix
{
    /// <summary>
    /// One row of the watch list: owner name, map name, up to five team heads, and a start button
    /// that reports the battle back to the panel.
    /// </summary>
    public class Com_WatchBatttleObj : IUIGeneral
    {
      
        public const string RESPATH = "assets/res/prefabs/ui/panels/spectate/com_watchbatttleobj.prefab";
        public ReferenceCollector collector;
        public TMPro.TextMeshProUGUI m_Txt_RoleName;
        public TMPro.TextMeshProUGUI m_Txt_MapName;
        public GameObject m_Obj_RoleHead;
        public Com_PlayerHead m_Com_PlayerHead1;
        public Com_PlayerHead m_Com_PlayerHead2;
        public Com_PlayerHead m_Com_PlayerHead3;
        public Com_PlayerHead m_Com_PlayerHead4;
        public Com_PlayerHead m_Com_PlayerHead5;
        public Button m_Btn_Like;
        public TMPro.TextMeshProUGUI m_Txt_Like;
        public CustomButton m_Btn_Start;
        public Button m_Btn_List;

        /// <summary>
        /// Set by SetData. OnStartBtnClick passes it the stored battle's Index and GmsvId.
        /// </summary>
        private Action<int, int> action;
        private Proto_PlayerWatchData info;
        private Com_PlayerHead[] headList;

        /// <summary>
        /// Runs once, at the end of binding, after the five heads exist. A head click opens
        /// PlayerInfoPanel with the matching Team1 member of whatever info SetData last stored, so
        /// it reads the current row data rather than the data at bind time.
        /// </summary>
        private void OnInit()
        {
            headList = new Com_PlayerHead[] { m_Com_PlayerHead1, m_Com_PlayerHead2, m_Com_PlayerHead3, m_Com_PlayerHead4, m_Com_PlayerHead5 };
            for (int i = 0; i < headList.Length; i++)
            {
                var index = i;
                headList[index].button.onClick.AddListener(() =>
                {
                    PlayerInfoData data = new PlayerInfoData();
                    data.info = info.Team1[index];
                    data.ismid = true;
                    UIManager.GetUIPanel<PlayerInfoPanel>().Open(data, "");
                });
            }
            m_Btn_Start.onClick.AddListener(OnStartBtnClick);
        }

        private void OnClear()
        {
            headList = null;
        }
        public string GetResPath()
        {
            return RESPATH;
        }

        public void InitGeneralObjects(GameObject collectorObj)
        {
            var _collector = collectorObj.GetComponent<ReferenceCollector>();
            if (_collector != null)
            {
                InitGeneralObjects(_collector);
            }
        }

        /// <summary>
        /// Collector order is: role name, map name, head group, five player heads (each bound from
        /// its ExportUI), like button, like text, start button, list button. OnInit needs the head
        /// bindings, which is why it is the last step.
        /// </summary>
        public void InitGeneralObjects(ReferenceCollector collector)
        {
            this.collector = collector;
            var objs = collector.ReferenceMap;
            m_Txt_RoleName = objs[0] as TMPro.TextMeshProUGUI;
            m_Txt_MapName = objs[1] as TMPro.TextMeshProUGUI;
            m_Obj_RoleHead = objs[2] as GameObject;
            m_Com_PlayerHead1 = new Com_PlayerHead();
            m_Com_PlayerHead1.InitGeneralObjects(objs[3] as ExportUI);
            m_Com_PlayerHead2 = new Com_PlayerHead();
            m_Com_PlayerHead2.InitGeneralObjects(objs[4] as ExportUI);
            m_Com_PlayerHead3 = new Com_PlayerHead();
            m_Com_PlayerHead3.InitGeneralObjects(objs[5] as ExportUI);
            m_Com_PlayerHead4 = new Com_PlayerHead();
            m_Com_PlayerHead4.InitGeneralObjects(objs[6] as ExportUI);
            m_Com_PlayerHead5 = new Com_PlayerHead();
            m_Com_PlayerHead5.InitGeneralObjects(objs[7] as ExportUI);
            m_Btn_Like = objs[8] as Button;
            m_Txt_Like = objs[9] as TMPro.TextMeshProUGUI;
            m_Btn_Start = objs[10] as CustomButton;
            m_Btn_List = objs[11] as Button;
            OnInit();
        }


        public void ClearGeneralObjects()
        {
            // OnClear drops the head array first. The head wrappers themselves are then cleared
            // one by one below.
            OnClear();
            collector = null;
            m_Txt_RoleName = null;
            m_Txt_MapName = null;
            m_Obj_RoleHead = null;
            m_Com_PlayerHead1.ClearGeneralObjects();
            m_Com_PlayerHead1 = null;
            m_Com_PlayerHead2.ClearGeneralObjects();
            m_Com_PlayerHead2 = null;
            m_Com_PlayerHead3.ClearGeneralObjects();
            m_Com_PlayerHead3 = null;
            m_Com_PlayerHead4.ClearGeneralObjects();
            m_Com_PlayerHead4 = null;
            m_Com_PlayerHead5.ClearGeneralObjects();
            m_Com_PlayerHead5 = null;
            m_Btn_Like = null;
            m_Txt_Like = null;
            m_Btn_Start = null;
            m_Btn_List = null;
        }
     
        /// <summary>
        /// Team1 must hold at least one player, because its first entry names the recording. Heads
        /// beyond the team size are hidden: a three-player team shows heads 1 to 3 and hides 4 and
        /// 5, and a team larger than five shows only the first five.
        /// </summary>
        public void SetData(Proto_PlayerWatchData watchData,string mapName,Action<int,int> callBack)
        {
            action = callBack;
            m_Txt_MapName.text = mapName;
            info = watchData;
            var list = watchData.Team1;
            m_Txt_RoleName.text = list[0].Name + "的录像";
          
            for (int i = 0; i < headList.Length; i++)
            {
                if (i < list.Count)
                {
                    headList[i].collector.gameObject.SetActive(true);
                    headList[i].SetData(list[i]);
                }
                else
                {
                    headList[i].collector.gameObject.SetActive(false);
                }
            }
        }

        private void OnStartBtnClick()
        {
            action?.Invoke(info.Index, info.GmsvId);
        }
    }

    public class SpectateMainPanel : UIPanel, IUIGeneral
    {
        public const string RESPATH = "assets/res/prefabs/ui/panels/spectate/spectatemainpanel.prefab";
        public ReferenceCollector collector;
        public CustomButton m_Btn_Close;
        public TMPro.TextMeshProUGUI m_Txt_Title;
        public GameObject m_Obj_TabList;
        public CustomToggle m_Tog_Tab_1;
        public CustomToggle m_Tog_Tab_2;
        public CustomToggle m_Tog_Tab_3;
        public CustomToggle m_Tog_Tab_4;
        public CustomToggle m_Tog_Tab_5;
        public Com_Mulit m_Com_Mulit;
        public GameObject m_Obj_Default;
        public LoopGridScroll m_GRoll_ScrollView;
        public Com_PageToggle m_Com_MapObj;
        public LoopGridScroll m_GRoll_ViewList;
        public Com_WatchBatttleObj m_Com_watchListObj;
        public Com_Empty m_Com_Empty;
        public CustomButton m_Btn_Filter;
        public CustomButton m_Btn_Refresh;
        public Com_Currency m_Currency;

        /// <summary>
        /// -1 means no map has been chosen yet. In that state the first rendered map cell switches
        /// itself on, and Refresh shows a tip instead of requesting data.
        /// </summary>
        int mapindex = -1;
        List<BattleWatchConfig> m_WatchBattleConfig = null;
        /// <summary>
        /// Holds the watch entries gathered from responses since the last request. It is cleared
        /// each time a request is sent.
        /// </summary>
        List<Proto_PlayerWatchData> m_CanWatch = null;
        /// <summary>
        /// Keyed by the cell GameObject's hash code, so a recycled scroll cell keeps its wrapper
        /// and is not bound twice.
        /// </summary>
        Dictionary<int, Com_PageToggle> mapDict;
        Dictionary<int, Com_WatchBatttleObj> watchObjDict;
        MEventHandle m_EventHandle;
        Proto_SC_WatchBattle m_Info;
        /// <summary>
        /// True while a delayed LoadWatchList is pending, so several responses within the delay
        /// schedule only one reload.
        /// </summary>
        bool delayDoing;

        public string GetResPath()
        {
            return RESPATH;
        }

        public void InitGeneralObjects(GameObject collectorObj)
        {
            var _collector = collectorObj.GetComponent<ReferenceCollector>();
            if (_collector != null)
            {
                InitGeneralObjects(_collector);
            }
        }

        public void InitGeneralObjects(ReferenceCollector collector)
        {
            this.collector = collector;
            var objs = collector.ReferenceMap;
            m_Btn_Close = objs[0] as CustomButton;
            m_Txt_Title = objs[1] as TMPro.TextMeshProUGUI;
            m_Obj_TabList = objs[2] as GameObject;
            m_Tog_Tab_1 = objs[3] as CustomToggle;
            m_Tog_Tab_2 = objs[4] as CustomToggle;
            m_Tog_Tab_3 = objs[5] as CustomToggle;
            m_Tog_Tab_4 = objs[6] as CustomToggle;
            m_Tog_Tab_5 = objs[7] as CustomToggle;
            m_Com_Mulit = new Com_Mulit();
            m_Com_Mulit.InitGeneralObjects(objs[8] as ExportUI);
            m_Obj_Default = objs[9] as GameObject;
            m_GRoll_ScrollView = objs[10] as LoopGridScroll;
            m_Com_MapObj = new Com_PageToggle();
            m_Com_MapObj.InitGeneralObjects(objs[11] as ExportUI);
            m_GRoll_ViewList = objs[12] as LoopGridScroll;

            m_Com_watchListObj = new Com_WatchBatttleObj();
            m_Com_watchListObj.InitGeneralObjects(objs[13] as ExportUI);
            m_Com_Empty = new Com_Empty();
            m_Com_Empty.InitGeneralObjects(objs[14] as ExportUI);
            m_Btn_Filter = objs[15] as CustomButton;
            m_Btn_Refresh = objs[16] as CustomButton;
            m_Currency = new Com_Currency();
            m_Currency.InitGeneralObjects(objs[17] as ExportUI);
        }

        public void ClearGeneralObjects()
        {
            collector = null;
            m_Btn_Close = null;
            m_Txt_Title = null;
            m_Obj_TabList = null;
            m_Tog_Tab_1 = null;
            m_Tog_Tab_2 = null;
            m_Tog_Tab_3 = null;
            m_Tog_Tab_4 = null;
            m_Tog_Tab_5 = null;
            m_Com_Mulit.ClearGeneralObjects();
            m_Com_Mulit = null;
            m_Obj_Default = null;
            m_GRoll_ScrollView = null;
            m_Com_MapObj.ClearGeneralObjects();
            m_Com_MapObj = null;
            m_GRoll_ViewList = null;
            m_Com_watchListObj.ClearGeneralObjects();
            m_Com_watchListObj = null;
            m_Com_Empty.ClearGeneralObjects();
            m_Com_Empty = null;
            m_Btn_Filter = null;
            m_Btn_Refresh = null;
            m_Currency.ClearGeneralObjects();
            m_Currency = null;
        }

        public SpectateMainPanel() : base(EUILayer.Normal, EUIRepelType.Closable, EUIRepelType.Closable, 0)
        {
            customRepelGroupId = (int)EUIRepelGroup.ALL;
        }

        protected override void OnShow()
        {
            m_Txt_Title.text = "观 战";
            m_Btn_Close.onClick.AddListener(Close);
            m_EventHandle = Manager<BattleWatchManager>.Instance.OnEvent.Add(OnEvent);
            mapDict = new Dictionary<int, Com_PageToggle>();
            watchObjDict = new Dictionary<int, Com_WatchBatttleObj>();
            m_CanWatch = new List<Proto_PlayerWatchData>();
            // The config list is indexed by scroll cell index and by mapindex, so its order
            // defines the map order in the scroll.
            m_WatchBattleConfig = Manager<ConfigManager>.Instance.GetTbBattleWatchConfig().DataList;
            m_GRoll_ScrollView.OnCellValid = OnCellValid;
            m_GRoll_ViewList.OnCellValid = OnWatchListCellValid;
            // Refresh re-requests the current map's watch info. With no map chosen, it shows a tip
            // and sends nothing.
            m_Btn_Refresh.onClick.AddListener(() =>
            {
                if (mapindex == -1)
                {
                    Manager<NotifyManager>.Instance.Tip("请先选择要观战的地图", false);
                    return;
                }
                SendGetPlayers(mapindex);
            });
            RefreshUI();
        }

        /// <summary>
        /// Clears every cached cell wrapper, unsubscribes, and resets mapindex to -1 and the delay
        /// flag. The next show therefore starts with no map chosen and auto-selects again.
        /// </summary>
        protected override void OnDestroy()
        {
            foreach (var item in mapDict)
            {
                item.Value.ClearGeneralObjects();
            }
            mapDict.Clear();
            mapDict = null;
            foreach (var item in watchObjDict)
            {
                item.Value.ClearGeneralObjects();
            }
            watchObjDict.Clear();
            watchObjDict = null;
            Manager<BattleWatchManager>.Instance.OnEvent.Remove(m_EventHandle);
            m_EventHandle = null;
            mapindex = -1;
            m_CanWatch.Clear();
            m_CanWatch = null;
            delayDoing = false;
        }

        private void OnEvent(BATTLE_WATCH_TYPE_EVENT type, object _obj)
        {
            if (type == BATTLE_WATCH_TYPE_EVENT.WATCH_DATA)
            {
                var info = (Proto_SC_WatchBattle)_obj;
                // Only WATCH_DATA events carrying the same Type string that watch-info requests
                // send are handled. Other events are ignored.
                if (info.Type == "观战信息")
                {
                    m_Info = info;
                    FormatWatchData();
                    // With entries, the list shows and the empty placeholder hides. The reload
                    // waits 0.3 seconds, and the flag stops later responses within that window
                    // from scheduling another. With no entries, the placeholder shows instead.
                    if (m_CanWatch.Count > 0)
                    {
                        m_GRoll_ViewList.gameObject.SetActive(true);
                        m_Com_Empty.collector.gameObject.SetActive(false);
                        if (!delayDoing)
                        {
                            delayDoing = true;
                            CommonUtils.DelaySecondDoAction(0.3f, LoadWatchList, true);
                        }
                    }
                    else
                    {
                        m_GRoll_ViewList.gameObject.SetActive(false);
                        m_Com_Empty.collector.gameObject.SetActive(true);
                    }
                    
                }
            }
        }  

        /// <summary>
        /// Used as each row's start callback. It sends the watch request for the chosen battle on
        /// its server, then closes the panel.
        /// </summary>
        private void SendWatchBattle(int battleIndex, int gmsvId)
        {
            Manager<BattleWatchManager>.Instance.SendWatch("观战", battleIndex, gmsvId);
            Close();
        }

        /// <summary>
        /// Reuses or creates the row wrapper for this cell, then fills it with the entry at index.
        /// The map name comes from the selected map's config, or is empty if no map is chosen.
        /// </summary>
        private void OnWatchListCellValid(int index, GameObject obj)
        {
            int key = obj.GetHashCode();
            Com_WatchBatttleObj curDraw = null;
            if (watchObjDict.ContainsKey(key))
            {
                curDraw = watchObjDict[key];
            }
            else
            {
                curDraw = new Com_WatchBatttleObj();
                curDraw.InitGeneralObjects(obj);
                watchObjDict.Add(key, curDraw);
            }
            var curData = m_CanWatch[index];
            string mapName = mapindex == -1 ? "" : m_WatchBattleConfig[mapindex].Name;
            curDraw.SetData(curData, mapName, SendWatchBattle);
        }

        private void SendGetPlayers(int index)
        {
            // The old entries are cleared before asking for new ones, so results from the previous
            // request do not mix with the new response. The request carries the map config's Type.
            m_CanWatch.Clear();
            Manager<BattleWatchManager>.Instance.SendWatch("观战信息", 0, m_WatchBattleConfig[index].Type);
        }

        /// <summary>
        /// Loads one cell per configured map. The second argument is mapindex once a map is chosen,
        /// and 0 otherwise.
        /// </summary>
        private void RefreshUI()
        {
            if (mapindex == -1)
            {
                m_GRoll_ScrollView.Load(m_WatchBattleConfig.Count, 0);
                return;
            }
            m_GRoll_ScrollView.Load(m_WatchBattleConfig.Count, mapindex);
        }

        /// <summary>
        /// Binds a map cell: it caches the toggle wrapper, sets both name labels to the map name,
        /// and wires the toggle. Switching the toggle on records the index, clears the entries and
        /// requests watch info for that map's type, the same request SendGetPlayers sends.
        /// </summary>
        private void OnCellValid(int index, GameObject obj)
        {
            int key = obj.GetHashCode();
            Com_PageToggle curDraw;
            var curData = m_WatchBattleConfig[index];
            if (mapDict.ContainsKey(key))
            {
                curDraw = mapDict[key];
            }
            else
            {
                curDraw = new Com_PageToggle();
                curDraw.InitGeneralObjects(obj);
                mapDict.Add(key, curDraw);
            }
            curDraw.m_Txt_Name.text = curData.Name;
            curDraw.m_Txt_UnName.text = curData.Name;
            // Without this reset, a recycled cell would keep earlier listeners and, when switched
            // on, would also select maps it no longer shows.
            curDraw.Toggle.ResetListener();
            curDraw.Toggle.onValueChanged.AddListener((bool ison) =>
            {
                if (ison)
                {
                    mapindex = index;
                    m_CanWatch.Clear();
                    Manager<BattleWatchManager>.Instance.SendWatch("观战信息", 0, m_WatchBattleConfig[index].Type);
                }

            });
            // While no map is chosen, rendered cells are switched on. Once the listener has set
            // mapindex, later cells are left as they are.
            if (mapindex == -1)
            {
                curDraw.Toggle.IsOn = true;
            }
        }

        /// <summary>
        /// Adds each entry of the latest response, skipping any that Contains already finds in the
        /// list.
        /// </summary>
        private void FormatWatchData()
        {
            if (m_Info.Watchs.Count > 0)
            {
                for (int i = 0; i < m_Info.Watchs.Count; i++)
                {
                    var item = m_Info.Watchs[i];
                    if (!m_CanWatch.Contains(item))
                    {
                        m_CanWatch.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the watch scroll from the first cell with the current entry count. It then
        /// clears the pending flag so the next response can schedule another load.
        /// </summary>
        private void LoadWatchList()
        {
            m_GRoll_ViewList.Load(m_CanWatch.Count, 0);
            delayDoing = false;
        }
    }
}
