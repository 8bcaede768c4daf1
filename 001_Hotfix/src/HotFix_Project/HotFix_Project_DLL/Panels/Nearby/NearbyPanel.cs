/*
 * Lists the other player characters near the local player and lets the user act on one. A refresh
 * snapshots player entities from EntityDataHolder and shows them all in a scrolling grid on the
 * first tab. It also asks RoleManager for their team, trade, battle and watch state, and the
 * NEARBY reply fills four filter lists that the other tabs page through five at a time. Picking an
 * entry walks the player to that character, then closes the panel and starts the current tab's
 * action.
 */
using cfg;
using DG.Tweening;
using Hotfix.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class NearbyPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/nearby/nearbypanel.prefab";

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
    public GameObject m_Obj_All;
    public Com_NearbyItem m_Com_NearbyItem;
    public LoopGridScroll m_GRoll_All;
    public GameObject m_Obj_Other;
    public Com_NearbyOther m_Com_NearbyOther1;
    public Com_NearbyOther m_Com_NearbyOther2;
    public Com_NearbyOther m_Com_NearbyOther3;
    public Com_NearbyOther m_Com_NearbyOther4;
    public Com_NearbyOther m_Com_NearbyOther5;
    public TMPro.TextMeshProUGUI m_Txt_ViewNum;
    public CustomButton m_Btn_Previous;
    public CustomButton m_Btn_Next;
    public TMPro.TextMeshProUGUI m_Txt_Num;
    public CustomButton m_Btn_Refresh;
    public Com_Empty m_Com_Empty;
    public CustomToggle m_Tog_Tab1;
    public CustomToggle m_Tog_Tab2;
    public CustomToggle m_Tog_Tab3;
    public CustomToggle m_Tog_Tab4;
    public CustomToggle m_Tog_Tab5;
	public Com_Currency m_Currency;

	public void InitGeneralObjects(GameObject collectorObj)
	{
		ReferenceCollector ui_collector = collectorObj.GetComponent<ReferenceCollector>();
		if (ui_collector != null)
		{
			InitGeneralObjects(ui_collector);
		}
	}

	/// <summary>
	/// Binds by position in ReferenceMap, so indexes 0 to 30 must keep the prefab's order. The
	/// sub-components (Com_Mulit, Com_NearbyItem, the five Com_NearbyOther slots, Com_Empty and
	/// Com_Currency) are created here and bound to their ExportUI entries, and ClearGeneralObjects
	/// relies on them existing.
	/// </summary>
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
		m_Obj_All = objs[10] as GameObject;
		m_Com_NearbyItem = new Com_NearbyItem();
		m_Com_NearbyItem.InitGeneralObjects(objs[11] as ExportUI);
		m_GRoll_All = objs[12] as LoopGridScroll;
		m_Obj_Other = objs[13] as GameObject;
		m_Com_NearbyOther1 = new Com_NearbyOther();
		m_Com_NearbyOther1.InitGeneralObjects(objs[14] as ExportUI);
		m_Com_NearbyOther2 = new Com_NearbyOther();
		m_Com_NearbyOther2.InitGeneralObjects(objs[15] as ExportUI);
		m_Com_NearbyOther3 = new Com_NearbyOther();
		m_Com_NearbyOther3.InitGeneralObjects(objs[16] as ExportUI);
		m_Com_NearbyOther4 = new Com_NearbyOther();
		m_Com_NearbyOther4.InitGeneralObjects(objs[17] as ExportUI);
		m_Com_NearbyOther5 = new Com_NearbyOther();
		m_Com_NearbyOther5.InitGeneralObjects(objs[18] as ExportUI);
		m_Txt_ViewNum = objs[19] as TMPro.TextMeshProUGUI;
		m_Btn_Previous = objs[20] as CustomButton;
		m_Btn_Next = objs[21] as CustomButton;
		m_Txt_Num = objs[22] as TMPro.TextMeshProUGUI;
		m_Btn_Refresh = objs[23] as CustomButton;
		m_Com_Empty = new Com_Empty();
		m_Com_Empty.InitGeneralObjects(objs[24] as ExportUI);
		m_Tog_Tab1 = objs[25] as CustomToggle;
		m_Tog_Tab2 = objs[26] as CustomToggle;
		m_Tog_Tab3 = objs[27] as CustomToggle;
		m_Tog_Tab4 = objs[28] as CustomToggle;
		m_Tog_Tab5 = objs[29] as CustomToggle;
		m_Currency = new Com_Currency();
		m_Currency.InitGeneralObjects(objs[30] as ExportUI);
	}

	/// <summary>
	/// Clears each sub-component before dropping its reference, so this must run after
	/// InitGeneralObjects, while those sub-components are non-null.
	/// </summary>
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
		m_Com_Mulit.ClearGeneralObjects(); m_Com_Mulit = null;
		m_Obj_Default = null;
		m_Obj_All = null;
		m_Com_NearbyItem.ClearGeneralObjects(); m_Com_NearbyItem = null;
		m_GRoll_All = null;
		m_Obj_Other = null;
		m_Com_NearbyOther1.ClearGeneralObjects(); m_Com_NearbyOther1 = null;
		m_Com_NearbyOther2.ClearGeneralObjects(); m_Com_NearbyOther2 = null;
		m_Com_NearbyOther3.ClearGeneralObjects(); m_Com_NearbyOther3 = null;
		m_Com_NearbyOther4.ClearGeneralObjects(); m_Com_NearbyOther4 = null;
		m_Com_NearbyOther5.ClearGeneralObjects(); m_Com_NearbyOther5 = null;
		m_Txt_ViewNum = null;
		m_Btn_Previous = null;
		m_Btn_Next = null;
		m_Txt_Num = null;
		m_Btn_Refresh = null;
		m_Com_Empty.ClearGeneralObjects(); m_Com_Empty = null;
		m_Tog_Tab1 = null;
		m_Tog_Tab2 = null;
		m_Tog_Tab3 = null;
		m_Tog_Tab4 = null;
		m_Tog_Tab5 = null;
		m_Currency.ClearGeneralObjects(); m_Currency = null;
	}

    public NearbyPanel() : base(EUILayer.Middle, EUIRepelType.None, EUIRepelType.None, 0)
    {
        customRepelGroupId = (int)EUIRepelGroup.ALL;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    protected override void OnShow()
    {
        m_Txt_Title.text = "附 近";
        m_Com_NearbyOthers = new Com_NearbyOther[5];
        m_Com_NearbyOthers[0] = m_Com_NearbyOther1;
        m_Com_NearbyOthers[1] = m_Com_NearbyOther2;
        m_Com_NearbyOthers[2] = m_Com_NearbyOther3;
        m_Com_NearbyOthers[3] = m_Com_NearbyOther4;
        m_Com_NearbyOthers[4] = m_Com_NearbyOther5;

        m_Btn_Close.onClick.AddListener(Close);
        characterDataList = new List<List<int>>();
        m_PageToggle = new CustomToggle[] {
            m_Tog_Tab1,
            m_Tog_Tab2,
            m_Tog_Tab3,
            m_Tog_Tab4,
            m_Tog_Tab5
        };
        m_CharacterDatas = new Dictionary<int, CharacterData>();
        m_PlayersPool = new Dictionary<int, Com_NearbyItem>();
        // The grid calls OnCellPlayerCallback for each cell it shows; both event handles are kept
        // so OnDestroy can unsubscribe them.
        m_GRoll_All.OnCellValid = OnCellPlayerCallback;
        m_EventHandle = Manager<RoleManager>.Instance.OnEvent.Add(OnEvent);
        m_RefreshObjXY = Manager<EntityManager>.Instance.OnEventRefreshObjXY.Add(OnRefreshObjXYEvent);
        //初始化五个筛选项的列表
        characterDataList.Add(new List<int>());
        characterDataList.Add(new List<int>());
        characterDataList.Add(new List<int>());
        characterDataList.Add(new List<int>());
        characterDataList.Add(new List<int>());
        // Refresh reruns the snapshot and the request but not refreshInfo; the visible list
        // updates when the NEARBY reply reaches OnEvent.
        m_Btn_Refresh.onClick.AddListener(() => {
            initCharacterData();
        });
        for (int i = 0; i < m_PageToggle.Length; ++i)
        {
            // Copies the loop variable so each listener keeps its own tab index; a toggle turning
            // off does nothing.
            int index = i;
            m_PageToggle[i].onValueChanged.AddListener((ison) => { if (!ison) return; OnPageToggleClick(index); });
        }
        m_Btn_Previous.onClick.AddListener(() =>
        {
            // Steps back one page, not below 1, and redraws the current tab; on page 1 a press
            // just redraws page 1.
            nowPage--;
            if (nowPage <= 0)
            {
                nowPage = 1;
            }
            refreshInfo(pageindex);
        });
        m_Btn_Next.onClick.AddListener(() =>
        {
            // Steps forward one page, capped at the endPage set by the last refreshInfo, with 0
            // raised to 1; with 12 entries endPage is 3, so presses go 1, 2, 3, 3.
            nowPage++;
            if (nowPage > endPage)
            {
                nowPage = endPage;
                if (nowPage == 0)
                {
                    nowPage = 1;
                }
            }
            refreshInfo(pageindex);
        });
        // Turns on the first tab last, after every list, dictionary and listener above exists,
        // since the tab listener reads them.
        m_PageToggle[0].IsOn = true;
    }

    protected override void OnDestroy()
    {
        // Unsubscribes both manager events with the stored handles so neither calls back into this
        // panel after its fields are nulled below.
        Manager<RoleManager>.Instance.OnEvent.Remove(m_EventHandle);
        m_EventHandle = null;
        Manager<EntityManager>.Instance.OnEventRefreshObjXY.Remove(m_RefreshObjXY);
        m_RefreshObjXY = null;
        foreach (var item in m_PlayersPool)
            item.Value.ClearGeneralObjects();
        m_PlayersPool.Clear();
        m_PlayersPool = null;
        m_Characters = null;
        m_CharacterDatas.Clear();
        m_CharacterDatas = null;
        m_PageToggle = null;
        characterDataList.Clear();
        characterDataList = null;
        m_Com_NearbyOthers = null;
        // Resetting m_refreshTime lets the next showing refresh without the one-second wait.
        m_refreshTime = 0;
    }

    private void OnEvent(ROLE_TYPE_EVENT type, object _obj)
    {
        // Handles only NEARBY events whose Type is the same tag that initCharacterData sends.
        if (type == ROLE_TYPE_EVENT.NEARBY)
        {
            var info = ((Proto_SC_Nearby)_obj);
            if (info.Type == "对象数据")
            {
                for (int i = 0; i < info.Objs.Count; i++)
                {
                    // Objects missing from the current snapshot are skipped, so every index put in
                    // a filter list has an entry in m_CharacterDatas, which refreshInfo looks up
                    // without a check.
                    if (m_CharacterDatas.ContainsKey(info.Objs[i].Objindex))
                    {
                        var value = m_CharacterDatas[info.Objs[i].Objindex];
                        value.useFlag = true;
                        value.job = info.Objs[i].Job;
                        value.teamnum = info.Objs[i].Teamnum;
                        value.trade = info.Objs[i].Trade;
                        value.battle = info.Objs[i].Battle;
                        value.watch = info.Objs[i].Watch;
                        // Writes the updated value back under the same key, then adds the index to
                        // each filter list whose count is above zero; one character can land in
                        // several lists. List 0 is never filled here because the All tab reads
                        // m_Characters.
                        m_CharacterDatas[info.Objs[i].Objindex] = value;
                        if (value.teamnum > 0)
                        {
                            characterDataList[1].Add(value.objindex);
                        }
                        if (value.trade > 0)
                        {
                            characterDataList[2].Add(value.objindex);
                        }
                        if (value.battle > 0)
                        {
                            characterDataList[3].Add(value.objindex);
                        }
                        if (value.watch > 0)
                        {
                            characterDataList[4].Add(value.objindex);
                        }
                    }
                }
                // Redraws whichever tab is selected now, which may not be the one that sent the
                // request.
                refreshInfo(pageindex);
            }
        }
    }

    private void OnCellPlayerCallback(int index, GameObject _obj)
    {
        Com_NearbyItem item;
        // Pools wrappers by GameObject instance ID, so each reused grid cell is wrapped once and
        // later calls only rebind it to the current m_Characters list and cell index.
        int instanceID = _obj.GetInstanceID();
        if (!m_PlayersPool.ContainsKey(instanceID))
        {
            item = new Com_NearbyItem();
            item.InitGeneralObjects(_obj);
            m_PlayersPool.Add(instanceID, item);
        }
        item = m_PlayersPool[instanceID];
        item.SetData(m_Characters, index);
    }

    /// <summary>
    /// nowPage and endPage are 1-based page numbers for the filter tabs; pageindex is the selected
    /// tab and stays -1 until a tab is first chosen.
    /// </summary>
    private int nowPage = -1;
    private int endPage = -1;
    private int pageindex = -1;
    private void OnPageToggleClick(int index)
    {
        pageindex = index;
        // Refreshes data on each tab switch. Within one second of the last refresh,
        // initCharacterData only shows a tip, and the tab redraws from the lists already held.
        initCharacterData();
        m_Obj_All.gameObject.SetActive(index == 0);
        m_Obj_Other.gameObject.SetActive(index != 0);
        // Filter tabs restart at page 1; tab 0 shows the grid instead of pages and leaves nowPage
        // as it was.
        switch (index)
        {
            case 1://组队
                nowPage = 1;
                break;
            case 2://交易
                nowPage = 1;
                break;
            case 3://挑战
                nowPage = 1;
                break;
            case 4://观战
                nowPage = 1;
                break;
        }
        refreshInfo(index);
    }
    private void initCharacterData()
    {
        // Throttles refreshes to one per second. With the last at 10.0, a call at 10.6 gives 0.6,
        // which is not above 1, so it shows the tip and returns without clearing anything; a call
        // at 11.2 proceeds and stamps 11.2.
        if (Time.time - m_refreshTime > 1)
        {
            m_refreshTime = Time.time;
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("您操作太快了，休息一下吧！");
            return;
        }
        // Empties all five filter lists so the reply in OnEvent refills them from scratch rather
        // than adding to old entries.
        for (int i = 0; i < characterDataList.Count; i++)
        {
            characterDataList[i].Clear();
        }
        var list = new List<int>();
        m_CharacterDatas.Clear();
        foreach (var unit in EntityDataHolder.characterDatas)
        {
            // Keeps every player-type entity except the local player, keyed by objindex, and
            // collects the same indexes for the request.
            if (unit.Key != PlayerDataHolder.playerData.objindex && unit.Value.charEntityType == CharacterEntityType.Player)
            {
                m_CharacterDatas.Add(unit.Key, unit.Value);
                list.Add(unit.Value.objindex);
            }
        }
        m_Characters = m_CharacterDatas.Values.ToList();
        // The reply arrives later through RoleManager.OnEvent; until then the filter lists are
        // empty.
        Manager<RoleManager>.Instance.SendNearby("对象数据", list);
    }
    private void refreshInfo(int index)
    {
        if (index == 0)
        {
            // The All tab uses one grid entry per five characters, rounded up: 12 characters give
            // Math.Ceiling(2.4) = 3, and none gives 0, which shows the empty view.
            int totalindex = (int)Math.Ceiling(m_Characters.Count / 5.0);
            m_GRoll_All.Load(totalindex);
            m_Txt_Num.text = m_Characters.Count.ToString();
            m_Com_Empty.collector.gameObject.SetActive(m_Characters.Count == 0);
            return;
        }
        m_Com_Empty.collector.gameObject.SetActive(characterDataList[index].Count == 0);
        //计算页码
        endPage = characterDataList[index].Count / 5 + (characterDataList[index].Count % 5 > 0 ? 1 : 0);
        // The page count rounds up by five with a minimum of one: 12 entries give 2 + 1 = 3 pages,
        // and 0 entries give 1, so the label reads 1/1 on an empty list.
        if (endPage == 0)
        {
            endPage = 1;
        }
        m_Txt_ViewNum.text = nowPage.ToString() + "/" + endPage.ToString();
        //重置5个组件
        for (int i = 0; i < 5; i++)
        {
            // Hides all five slots first, so slots left unfilled on a short last page stay hidden.
            m_Com_NearbyOthers[i].collector.gameObject.SetActive(false);
        }
        int j = 0;
        m_Txt_Num.text = characterDataList[index].Count.ToString();
        // Starts at the first entry of the current page (index 5 on page 2) and fills slots in
        // order until five are shown or the list ends.
        for (int i = (nowPage - 1) * 5; i < characterDataList[index].Count; i++)
        {
            // Rechecks the tab's field in m_CharacterDatas; an entry that fails is skipped without
            // using a slot, and the next entry takes its place.
            bool flag = false;
            switch (index)
            {
                case 1:
                    if (m_CharacterDatas[characterDataList[index][i]].teamnum > 0)
                    {
                        flag = true;
                    }
                    break;
                case 2:
                    if (m_CharacterDatas[characterDataList[index][i]].trade > 0)
                    {
                        flag = true;
                    }
                    break;
                case 3:
                    if (m_CharacterDatas[characterDataList[index][i]].battle > 0)
                    {
                        flag = true;
                    }
                    break;
                case 4:
                    if (m_CharacterDatas[characterDataList[index][i]].watch > 0)
                    {
                        flag = true;
                    }
                    break;
            }
            if (flag)
            {
                m_Com_NearbyOthers[j].collector.gameObject.SetActive(true);
                m_Com_NearbyOthers[j].SetData(m_CharacterDatas[characterDataList[index][i]], index, new Action<CharacterData>((_info) =>
                {
                    var info = _info;
                    // The click action walks the local player to the character's stored x and y,
                    // which OnRefreshObjXYEvent keeps current.
                    Manager<PlayerManager>.Instance.playerEntity.MoveTo(new Vector2Int(info.x, info.y),
                        new Action<bool, EWalkError>((a, b) =>
                        {
                            // Whatever the move reports, this closes the panel and then starts the
                            // tab's action for the character's id: join team, open trade, create
                            // PvP or watch the battle. index is the tab captured when the slot was
                            // filled.
                            Close();
                            switch (index)
                            {
                                case 1:
                                    Manager<TeamManager>.Instance.SendOperation("加入队伍", info.id);
                                    break;
                                case 2:
                                    Manager<TradeManager>.Instance.Open(info.id);
                                    break;
                                case 3:
                                    Manager<BattleManager>.Instance.SendCreatePvp(info.id);
                                    break;
                                case 4:
                                    Manager<BattleManager>.Instance.SendLookBattle(info.id);
                                    break;
                            }
                        }));
                }));
                j++;
                if (j == 5)
                {
                    break;
                }
            }
        }
    }
    void OnRefreshObjXYEvent(int objIndex, int X, int Y)
    {
        // Updates only characters in the current snapshot, writing the value back so later lookups
        // and move targets see the new position.
        if (m_CharacterDatas.TryGetValue(objIndex, out CharacterData result))
        {
            result.x = X;
            result.y = Y;
            m_CharacterDatas[objIndex] = result;
        }
    }
    private Hotfix.Core.MEventHandle m_EventHandle;

    private Dictionary<int, Com_NearbyItem> m_PlayersPool;
#pragma warning disable format
    private Com_NearbyOther[] m_Com_NearbyOthers;
    private Hotfix.Core.MEventHandle m_RefreshObjXY;
    /// <summary>
    /// Five lists of objindex values, one per tab. OnEvent never fills index 0; indexes 1 to 4 hold
    /// characters with a positive teamnum, trade, battle or watch count.
    /// </summary>
    public List<List<int>> characterDataList;
    #region 保存信息的变量
    private Dictionary<int, CharacterData> m_CharacterDatas;
    private List<CharacterData> m_Characters;
    private CustomToggle[] m_PageToggle;
    /// <summary>
    /// Time.time of the last refresh that went through; 0 on a fresh panel.
    /// </summary>
    private float m_refreshTime;
#pragma warning restore format
    #endregion
}
