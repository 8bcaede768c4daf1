/*
 * Drives the pet leaderboard tab: a horizontal strip of pet icons and, for the pet picked there, a
 * scrolling list of ranked entries. Open stores a callback, and OnShow invokes it once the pools
 * exist and both LoopListView2 lists are initialised empty, so the caller requests data only when
 * the lists can take it. RefreshPetIcons fills the icon strip and then sends a pointer click to
 * the first icon. That click records the pet id in m_Id and asks LeaderboardManager for the pet's
 * ranking, whose reply arrives in RefreshPetLists. The submit button opens a pet picker and sends
 * the chosen pet's index back as a submit request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using cfg.Pet;
using SuperScrollView;
using Hotfix;

public class Com_RankPet : UIChild, IUIGeneral
{
    #region 模板代码
    public const string RESPATH = "assets/res/prefabs/ui/panels/leaderboardpanel/com_rankpet.prefab";
	public ReferenceCollector collector = null;
	public GameObject m_Obj_Main = null;
	public CustomButton m_Btn_Tips = null;
	public TMP_Dropdown m_Drd_More = null;
	public ScrollRect m_URollv_Pet = null;
	public GameObject m_Obj_None = null;
	public ScrollRect m_URollv_PetIcons = null;
    public Com_PetHead m_Com_PetHead = null;
    public CustomButton m_Btn_SubmitPet = null;
    /// <summary>
    /// Built in InitGeneralObjects from the template references at indices 6 and 8; list rows get
    /// their own wrappers instead.
    /// </summary>
    public Com_LeaderBoadLine m_Com_LeaderBoadLine = null;

    private string m_Uid = null;
    /// <summary>
    /// The pet id currently shown; OnClickPetHead sets it before its request goes out, and
    /// RefreshPetLists uses it to match replies.
    /// </summary>
    private int m_Id = 0;

    private SubPetItemData m_PetItemDatas = null;
    private LoopListView2 m_LoopListViewBoad;
    private LoopListView2 m_LoopListViewPetIcons;
    private Proto_SC_RankList m_Msgs = null;
    /// <summary>
    /// Row wrappers keyed by the list item's hash code, so a recycled LoopListViewItem2 reuses the
    /// wrapper built the first time instead of rebinding widgets.
    /// </summary>
    private Dictionary<int, Com_LeaderBoadLine> m_BoadItem1Pool;

    private Dictionary<int, Com_PetHead> m_PetItem1Pool;
    /// <summary>
    /// The icon and the row highlighted now; each list has at most one highlight, and the previous
    /// one is cleared before a new one is set.
    /// </summary>
    private Com_PetHead m_LastCom;
    private Com_LeaderBoadLine m_LastBoad;
    /// <summary>
    /// The wrapper that last served index 0 of the icon strip; RefreshPetIcons clicks it to select
    /// the first pet.
    /// </summary>
    private Com_PetHead m_FirstCom;

    private Dictionary<int, Dictionary<int, List<cfg.Pet.EnemyCommBaseConfig>>> m_PetBookData = null;
    private Action m_Callback = null;
    public string GetResPath()
	{
		return RESPATH;
	}

	public void InitGeneralObjects(GameObject collectorObj)
	{
        ReferenceCollector rc = collectorObj.GetComponent<ReferenceCollector>();
        if (rc != null)
        {
            InitGeneralObjects(rc);
        }
    }
	public void InitGeneralObjects(ReferenceCollector collector)
	{
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
		m_Obj_Main = objs[0] as GameObject;
		m_Btn_Tips = objs[1] as CustomButton;
		m_Drd_More = objs[2] as TMP_Dropdown;
		m_URollv_Pet = objs[3] as ScrollRect;
		m_Obj_None = objs[4] as GameObject;
		m_URollv_PetIcons = objs[5] as ScrollRect;
		m_Com_PetHead = new Com_PetHead();
		m_Com_PetHead.InitGeneralObjects(objs[6] as ExportUI);
		m_Btn_SubmitPet = objs[7] as CustomButton;
		m_Com_LeaderBoadLine = new Com_LeaderBoadLine();
		m_Com_LeaderBoadLine.InitGeneralObjects(objs[8] as ExportUI);
	}

	public void ClearGeneralObjects()
	{
		collector = null;
		m_Obj_Main = null;
		m_Btn_Tips = null;
		m_Drd_More = null;
		m_URollv_Pet = null;
		m_Obj_None = null;
		m_URollv_PetIcons = null;
		m_Com_PetHead.ClearGeneralObjects();
		m_Com_PetHead = null;
		m_Btn_SubmitPet = null;
		m_Com_LeaderBoadLine.ClearGeneralObjects();
		m_Com_LeaderBoadLine = null;
	}
    #endregion
    public void Open(UIBase uibase, Transform parentNode, Action _callback)
    {
        m_Callback = _callback;
        Open(uibase, parentNode);
    }
    protected override void OnShow()
    {
        m_BoadItem1Pool = new Dictionary<int, Com_LeaderBoadLine>();
        m_PetItem1Pool = new Dictionary<int, Com_PetHead>();
        m_Btn_SubmitPet.onClick.AddListener(OnClickSubmit);  
        m_LoopListViewBoad = m_URollv_Pet.GetComponent<LoopListView2>();
        m_LoopListViewBoad.InitListView(0, OnPetListsGetItemByIndex);
        m_LoopListViewPetIcons = m_URollv_PetIcons.GetComponent<LoopListView2>();
        m_LoopListViewPetIcons.InitListView(0, OnPetIconsGetItemByIndex);
        // Invoked last, after the pools and list views exist, since a handler that leads to
        // RefreshPetLists or RefreshPetIcons would use them.
        m_Callback?.Invoke();
    }

    /// <summary>
    /// Tear-down order: highlights are cleared while their references still exist, then listeners
    /// are removed and every pooled wrapper is cleared before the pools are dropped.
    /// </summary>
    protected override void OnDestroy()
    {
        m_FirstCom = null;
        m_Callback = null;
        if(m_LastBoad != null)
        {
            m_LastBoad.m_Obj_Select.gameObject.SetActive(false);
        }
        if(m_LastCom != null)
        {
            m_LastCom.m_Img_Select.gameObject.SetActive(false);
        }
        m_LastBoad = null;
        m_LastCom = null;
        m_Uid = "";
        m_Btn_SubmitPet.onClick.RemoveListener(OnClickSubmit);
        m_PetItemDatas = null;
        m_Msgs = null;
        foreach (var item in m_BoadItem1Pool)
        {
            item.Value.ClearGeneralObjects();
        }
        m_BoadItem1Pool.Clear();
        m_BoadItem1Pool = null;
        foreach (var item1 in m_PetItem1Pool)
        {
            item1.Value.Button.RemoveClickListener();
            item1.Value.ClearGeneralObjects();
        }
        m_PetItem1Pool.Clear();
        m_PetItem1Pool = null;
    }

    #region 宠物排行榜
    LoopListViewItem2 OnPetListsGetItemByIndex(LoopListView2 listView, int index)
    {
        if (index < 0)
        {
            return null;
        }
        if (index < 0 || index >= m_Msgs.List.Count)
        {
            return null;
        }
        // The first time an item object appears, its wrapper is bound and stored; later the same
        // wrapper is reused and only refilled.
        LoopListViewItem2 item = listView.NewListViewItem("Com_LeaderBoadLine");
        int hasCode = item.GetHashCode();
        Com_LeaderBoadLine itemScript = null;
        if (m_BoadItem1Pool.ContainsKey(hasCode))
        {
            itemScript = m_BoadItem1Pool[hasCode];
        }
        else
        {
            itemScript = new Com_LeaderBoadLine();
            itemScript.InitGeneralObjects(item.gameObject);
            m_BoadItem1Pool.Add(hasCode, itemScript);
        }
        // The button carries its wrapper so OnClickRank can find the row, and the listener is set
        // again on each fill.
        itemScript.Button.SignObject = itemScript;
        // Passes the current pet id and key uid so the row's detail click requests the right pet.
        itemScript.SetData(m_Msgs.List[index], m_Id,m_Uid);
        itemScript.Button.SetClickListener(OnClickRank);
        return item;
    }

    private void OnClickRank(CustomButton btn)
    {
        var item = btn.SignObject as Com_LeaderBoadLine;
        if(m_LastBoad != null)
        {
            m_LastBoad.m_Obj_Select.SetActive(false);
        }
        m_LastBoad = item;
        m_LastBoad.m_Obj_Select.SetActive(true);
    }

    private void OnClickSubmit()
    {
        // Preselects, by index, the owner's pets whose data Id equals the shown pet id and whose
        // useFlag is 1; e.g. two such copies give two preselected entries.
        List<SelectPetData> SelectedDatas = new List<SelectPetData>();
        List<PetData> petDatas= PlayerDataHolder.GetPetDatasFromUid(m_Uid);
        for (int i = 0; i < petDatas.Count; i++)
        {
            PetData data = petDatas[i];
            if (petDatas != null && data.useFlag == 1 && data.data.Id == m_Id)
            {
                SelectPetData selectData = new SelectPetData();
                selectData.Index = data.data.Index;
                selectData.IsSelected = true;
                SelectedDatas.Add(selectData);
            }
        }
        UIManager.GetUIPanel<PetSelectPanel>().Open(m_Uid, OnSelectPetCallback, EPetSelectType.INDEX,SelectedDatas,m_Id);
    }

    /// <summary>
    /// Receives the index picked in PetSelectPanel and sends it as a submit request for ranking 6
    /// under the current key uid.
    /// </summary>
    private void OnSelectPetCallback(int index)
    {
        Proto_CS_GetRank para = new Proto_CS_GetRank();
        para.Type = "提交宠物";
        para.RankId = 6;
        para.Index = index;
        para.KUid = m_Uid;
        Manager<LeaderboardManager>.Instance.SendGetRankingData(para);
    }
    #endregion

    #region 宠物头像
    LoopListViewItem2 OnPetIconsGetItemByIndex(LoopListView2 listView, int index)
    {
        if (index < 0)
        {
            return null;
        }
        if (index < 0 || index >= m_PetItemDatas.Configs.Count)
        {
            return null;
        }
        LoopListViewItem2 item = listView.NewListViewItem("Com_PetHead");
        int hasCode = item.GetHashCode();
        Com_PetHead itemScript = null;
        if (m_PetItem1Pool.ContainsKey(hasCode))
        {
            itemScript = m_PetItem1Pool[hasCode];
        }
        else
        {
            itemScript = new Com_PetHead();
            itemScript.InitGeneralObjects(item.gameObject);
            m_PetItem1Pool.Add(hasCode, itemScript);
            // Anchors and pivot are set only when the wrapper is created, pinning each icon to the
            // left edge at mid height.
            item.CachedRectTransform.anchorMin = new Vector2(0, 0.5f);
            item.CachedRectTransform.anchorMax = new Vector2(0, 0.5f);
            item.CachedRectTransform.pivot = new Vector2(0, 0.5f);
        }
        // Clears any highlight left on a recycled icon; OnClickPetHead sets it again for the
        // chosen one.
        itemScript.m_Img_Select.gameObject.SetActive(false);
        EnemyCommBaseConfig data = m_PetItemDatas.Configs[index];
        itemScript.SetHead(data.ETIMGNUMBER);
        itemScript.SetHeadBox(data.ETRARE, 0);
        itemScript.Button.SignObject = itemScript;
        // The config's ETTEMPNO travels on the button and becomes the requested pet id when the
        // icon is clicked.
        itemScript.Button.SignInt = data.ETTEMPNO;
        itemScript.Button.SetClickListener(OnClickPetHead);
        if (index == 0)
        {
            m_FirstCom= itemScript;
        }
        return item;
    }

    private void OnClickPetHead(CustomButton btn)
    {
        int petId = btn.SignInt;
        if(m_LastCom != null)
        {
            m_LastCom.m_Img_Select.gameObject.SetActive(false);
        }
        m_LastCom = btn.SignObject as Com_PetHead;
        m_LastCom.m_Img_Select.gameObject.SetActive(true);

        Proto_CS_GetRank para = new Proto_CS_GetRank();
        para.Type = "宠物排行排名列表";
        para.Id = petId;
        para.RankId = 6;
        para.KUid = m_Uid;
        // m_Id changes before the reply arrives, so a slower reply for a pet clicked earlier is
        // dropped in RefreshPetLists.
        m_Id = petId;
        Manager<LeaderboardManager>.Instance.SendGetRankingData(para);
    }

    #endregion

    public void RefreshPetLists(string uid, Proto_SC_RankList info)
    {
        // Ignores replies for any pet other than the current one; e.g. clicking pet 101 and then
        // pet 205 makes a late list for 101 leave the screen unchanged.
        if (info.Id != m_Id)
            return;
        m_Uid = uid;
        m_Msgs = info;
        // The row wrappers are reused for the new data, so the old highlight is cleared and
        // forgotten first.
        if (m_LastBoad != null)
        {
            m_LastBoad.m_Obj_Select.gameObject.SetActive(false);
        }
        m_LastBoad = null;
        // An empty list shows the placeholder instead, and the list view keeps its previous count.
        m_Obj_Main.SetActive(info.List.Count > 0);
        m_Obj_None.SetActive(info.List.Count == 0);
        if (info.List.Count > 0)
        {
            m_LoopListViewBoad.SetListItemCount(info.List.Count);
            m_LoopListViewBoad.RefreshAllShownItem();
        }
    }

    public void RefreshPetIcons(string uid, SubPetItemData info)
    {
        m_Uid = uid;
        m_PetItemDatas = info;
        if (m_LastCom != null)
        {
            m_LastCom.m_Img_Select.gameObject.SetActive(false);
        }
        m_LastCom = null;
        // The icon count follows the config list; the highlight was reset above because recycled
        // icons may now show other pets.
        m_LoopListViewPetIcons.SetListItemCount(info.Configs.Count);
        m_LoopListViewPetIcons.RefreshAllShownItem();
        // Passes a pointer event built on the current EventSystem to the first icon's button,
        // whose click listener is OnClickPetHead; if no item has served index 0 yet, nothing is
        // sent.
        if (m_FirstCom != null)
        {
            m_FirstCom.Button.OnPointerClickEx(new PointerEventData(EventSystem.current));
        }
    }
}
