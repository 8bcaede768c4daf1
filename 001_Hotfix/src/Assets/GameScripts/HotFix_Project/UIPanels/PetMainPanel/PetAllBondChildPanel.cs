/*
 * Shows a pet bond book: a collapsible list of categories and sub-categories, pet heads for the
 * chosen sub-category, and the bonds of the chosen pet laid out for 3 to 6 members. On show, the
 * tree from PetManager.PetBookTreeView feeds a LoopListView2, and the first built row calls
 * OnClickTree(0), which expands category 0 and picks its first sub-category. OnClickClassify
 * rebuilds the heads, asks PetManager for book data when the cached reply belongs to another
 * category, and refreshes the list. The first head's click runs ShowPet, whose first bond row runs
 * OnClickBondAttrCallback. Row, head and bond wrappers are pooled and released in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using Elravex;
using TMPro;
using SuperScrollView;
using cfg.Pet;

///<summary> 
///由工具自动生成，请勿直接修改。若生成后本脚本发生改动，将会被覆盖。
///注意此脚本的实例被绑定在预制体上，故加载此预制体将会自动实例化绑定的脚本
///在此脚本中可以通过 this.collector 访问到绑定在预制体上的所有控件
///</summary> 
public class PetAllBondChildPanel : UIChild, IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/petallbondchildpanel.prefab";
	
	public ReferenceCollector collector;

	public Com_PetRaceSecBtn m_Com_PetRaceSecBtn;
	public Com_PetRaceButton m_Com_PetRaceButton;
	public ScrollRect m_URollv_PetTypeList;
	public TextMeshProUGUI m_Txt_PetName;
	public TextMeshProUGUI m_Txt_Heart;
	public GameObject m_Obj_BondThree;
	public Com_PetHead m_Com_PetHeadTh;
	public Com_PetHead m_Com_PetHeadTh1;
	public Com_PetHead m_Com_PetHeadTh2;
	public Com_PetHead m_Com_PetHeadTh3;
	public GameObject m_Obj_BondFour;
	public Com_PetHead m_Com_PetHeadFo;
	public Com_PetHead m_Com_PetHeadFo1;
	public Com_PetHead m_Com_PetHeadFo2;
	public Com_PetHead m_Com_PetHeadFo3;
	public Com_PetHead m_Com_PetHeadFo4;
	public GameObject m_Obj_BondFive;
	public Com_PetHead m_Com_PetHeadFi;
	public Com_PetHead m_Com_PetHeadFi1;
	public Com_PetHead m_Com_PetHeadFi2;
	public Com_PetHead m_Com_PetHeadFi3;
	public Com_PetHead m_Com_PetHeadFi4;
	public Com_PetHead m_Com_PetHeadFi5;
	public GameObject m_Obj_BondSix;
	public Com_PetHead m_Com_PetHeadSi;
	public Com_PetHead m_Com_PetHeadSi1;
	public Com_PetHead m_Com_PetHeadSi2;
	public Com_PetHead m_Com_PetHeadSi3;
	public Com_PetHead m_Com_PetHeadSi4;
	public Com_PetHead m_Com_PetHeadSi5;
	public Com_PetHead m_Com_PetHeadSi6;
	public ScrollRect m_URollv_HeadList;
	public Com_PetHead m_Com_PetHead;
	public TextMeshProUGUI m_Txt_Describe;
	public ScrollRect m_Rollv_Attr;
	public Com_BondAttr m_Com_BondAttr;
	public Com_TipBtn m_Com_TipBtn;

	/// <summary>
	/// Id given to Open; used for book requests and in OnEvent's reply filter.
	/// </summary>
	private string m_Uid;
	private LoopListView2 mLoopListView;
	private Dictionary<int, Com_PetRaceButton> petRaceBtnDict;
	private Dictionary<int, Com_PetRaceSecBtn> petClassifyDict;
	/// <summary>
	/// Head wrappers keyed by position in the current sub-category; reused across sub-categories
	/// and hidden when not needed.
	/// </summary>
	private Dictionary<int, Com_PetHead> petHeadDict;
	private TreeViewItemCountMgr<TreePageData> m_BookTreeView;
	private TreePageData nowPageItemData;
	/// <summary>
	/// Expanded category index; OnPageListChange compares it with each row's list index to mark
	/// selection.
	/// </summary>
	private int m_selectTreeIndex;
	/// <summary>
	/// Latest accepted book reply; its Id is compared with fatherIndex + 1 to decide whether to
	/// request again.
	/// </summary>
	private Proto_SC_PetBook m_Info;
	private PetBondData m_currData;
	private List<Com_BondAttr> m_bondAttrs;
	/// <summary>
	/// Member slots of each layout; the unnumbered head of each layout shows the selected pet
	/// instead, set in ShowPet.
	/// </summary>
	private List<Com_PetHead> m_threeList;
	private List<Com_PetHead> m_fourList;
	private List<Com_PetHead> m_fiveList;
	private List<Com_PetHead> m_sixList;

	/// <summary>
	/// True until the first list row is built, which then selects category 0 once per show.
	/// </summary>
	public bool isFirst;
	public string GetResPath() {
		return RESPATH;
	}
	public void InitGeneralObjects(GameObject collectorObj)
	{
		var collectorObjBehav = collectorObj.GetComponent<ReferenceCollector>();
		if( collectorObjBehav != null)
			InitGeneralObjects(collectorObjBehav);
	}
	/// <summary>
	/// Reference indices 0 to 36 must match the prefab's collector order; composite widgets get a
	/// fresh wrapper bound to their ExportUI.
	/// </summary>
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		{
			var references = collector.ReferenceMap;
			m_Com_PetRaceSecBtn = new Com_PetRaceSecBtn();
			m_Com_PetRaceSecBtn.InitGeneralObjects(references[0] as ExportUI);
			m_Com_PetRaceButton = new Com_PetRaceButton();
			m_Com_PetRaceButton.InitGeneralObjects(references[1] as ExportUI);
			m_URollv_PetTypeList = references[2] as ScrollRect;
			m_Txt_PetName = references[3] as TextMeshProUGUI;
			m_Txt_Heart = references[4] as TextMeshProUGUI;
			m_Obj_BondThree = references[5] as GameObject;
			m_Com_PetHeadTh = new Com_PetHead();
			m_Com_PetHeadTh.InitGeneralObjects(references[6] as ExportUI);
			m_Com_PetHeadTh1 = new Com_PetHead();
			m_Com_PetHeadTh1.InitGeneralObjects(references[7] as ExportUI);
			m_Com_PetHeadTh2 = new Com_PetHead();
			m_Com_PetHeadTh2.InitGeneralObjects(references[8] as ExportUI);
			m_Com_PetHeadTh3 = new Com_PetHead();
			m_Com_PetHeadTh3.InitGeneralObjects(references[9] as ExportUI);
			m_Obj_BondFour = references[10] as GameObject;
			m_Com_PetHeadFo = new Com_PetHead();
			m_Com_PetHeadFo.InitGeneralObjects(references[11] as ExportUI);
			m_Com_PetHeadFo1 = new Com_PetHead();
			m_Com_PetHeadFo1.InitGeneralObjects(references[12] as ExportUI);
			m_Com_PetHeadFo2 = new Com_PetHead();
			m_Com_PetHeadFo2.InitGeneralObjects(references[13] as ExportUI);
			m_Com_PetHeadFo3 = new Com_PetHead();
			m_Com_PetHeadFo3.InitGeneralObjects(references[14] as ExportUI);
			m_Com_PetHeadFo4 = new Com_PetHead();
			m_Com_PetHeadFo4.InitGeneralObjects(references[15] as ExportUI);
			m_Obj_BondFive = references[16] as GameObject;
			m_Com_PetHeadFi = new Com_PetHead();
			m_Com_PetHeadFi.InitGeneralObjects(references[17] as ExportUI);
			m_Com_PetHeadFi1 = new Com_PetHead();
			m_Com_PetHeadFi1.InitGeneralObjects(references[18] as ExportUI);
			m_Com_PetHeadFi2 = new Com_PetHead();
			m_Com_PetHeadFi2.InitGeneralObjects(references[19] as ExportUI);
			m_Com_PetHeadFi3 = new Com_PetHead();
			m_Com_PetHeadFi3.InitGeneralObjects(references[20] as ExportUI);
			m_Com_PetHeadFi4 = new Com_PetHead();
			m_Com_PetHeadFi4.InitGeneralObjects(references[21] as ExportUI);
			m_Com_PetHeadFi5 = new Com_PetHead();
			m_Com_PetHeadFi5.InitGeneralObjects(references[22] as ExportUI);
			m_Obj_BondSix = references[23] as GameObject;
			m_Com_PetHeadSi = new Com_PetHead();
			m_Com_PetHeadSi.InitGeneralObjects(references[24] as ExportUI);
			m_Com_PetHeadSi1 = new Com_PetHead();
			m_Com_PetHeadSi1.InitGeneralObjects(references[25] as ExportUI);
			m_Com_PetHeadSi2 = new Com_PetHead();
			m_Com_PetHeadSi2.InitGeneralObjects(references[26] as ExportUI);
			m_Com_PetHeadSi3 = new Com_PetHead();
			m_Com_PetHeadSi3.InitGeneralObjects(references[27] as ExportUI);
			m_Com_PetHeadSi4 = new Com_PetHead();
			m_Com_PetHeadSi4.InitGeneralObjects(references[28] as ExportUI);
			m_Com_PetHeadSi5 = new Com_PetHead();
			m_Com_PetHeadSi5.InitGeneralObjects(references[29] as ExportUI);
			m_Com_PetHeadSi6 = new Com_PetHead();
			m_Com_PetHeadSi6.InitGeneralObjects(references[30] as ExportUI);
			m_URollv_HeadList = references[31] as ScrollRect;
			m_Com_PetHead = new Com_PetHead();
			m_Com_PetHead.InitGeneralObjects(references[32] as ExportUI);
			m_Txt_Describe = references[33] as TextMeshProUGUI;
			m_Rollv_Attr = references[34] as ScrollRect;
			m_Com_BondAttr = new Com_BondAttr();
			m_Com_BondAttr.InitGeneralObjects(references[35] as ExportUI);
			m_Com_TipBtn = new Com_TipBtn();
			m_Com_TipBtn.InitGeneralObjects(references[36] as ExportUI);
		}
		
	}
	/// <summary>
	/// Each wrapper is cleared before its reference is dropped; pooled wrappers in the dictionaries
	/// are released in OnDestroy instead.
	/// </summary>
	public void ClearGeneralObjects () {
		collector = null;
		m_Com_PetRaceSecBtn.ClearGeneralObjects();
		m_Com_PetRaceSecBtn = null;
		m_Com_PetRaceButton.ClearGeneralObjects();
		m_Com_PetRaceButton = null;
		m_URollv_PetTypeList = null;
		m_Txt_PetName = null;
		m_Txt_Heart = null;
		m_Obj_BondThree = null;
		m_Com_PetHeadTh.ClearGeneralObjects();
		m_Com_PetHeadTh = null;
		m_Com_PetHeadTh1.ClearGeneralObjects();
		m_Com_PetHeadTh1 = null;
		m_Com_PetHeadTh2.ClearGeneralObjects();
		m_Com_PetHeadTh2 = null;
		m_Com_PetHeadTh3.ClearGeneralObjects();
		m_Com_PetHeadTh3 = null;
		m_Obj_BondFour = null;
		m_Com_PetHeadFo.ClearGeneralObjects();
		m_Com_PetHeadFo = null;
		m_Com_PetHeadFo1.ClearGeneralObjects();
		m_Com_PetHeadFo1 = null;
		m_Com_PetHeadFo2.ClearGeneralObjects();
		m_Com_PetHeadFo2 = null;
		m_Com_PetHeadFo3.ClearGeneralObjects();
		m_Com_PetHeadFo3 = null;
		m_Com_PetHeadFo4.ClearGeneralObjects();
		m_Com_PetHeadFo4 = null;
		m_Obj_BondFive = null;
		m_Com_PetHeadFi.ClearGeneralObjects();
		m_Com_PetHeadFi = null;
		m_Com_PetHeadFi1.ClearGeneralObjects();
		m_Com_PetHeadFi1 = null;
		m_Com_PetHeadFi2.ClearGeneralObjects();
		m_Com_PetHeadFi2 = null;
		m_Com_PetHeadFi3.ClearGeneralObjects();
		m_Com_PetHeadFi3 = null;
		m_Com_PetHeadFi4.ClearGeneralObjects();
		m_Com_PetHeadFi4 = null;
		m_Com_PetHeadFi5.ClearGeneralObjects();
		m_Com_PetHeadFi5 = null;
		m_Obj_BondSix = null;
		m_Com_PetHeadSi.ClearGeneralObjects();
		m_Com_PetHeadSi = null;
		m_Com_PetHeadSi1.ClearGeneralObjects();
		m_Com_PetHeadSi1 = null;
		m_Com_PetHeadSi2.ClearGeneralObjects();
		m_Com_PetHeadSi2 = null;
		m_Com_PetHeadSi3.ClearGeneralObjects();
		m_Com_PetHeadSi3 = null;
		m_Com_PetHeadSi4.ClearGeneralObjects();
		m_Com_PetHeadSi4 = null;
		m_Com_PetHeadSi5.ClearGeneralObjects();
		m_Com_PetHeadSi5 = null;
		m_Com_PetHeadSi6.ClearGeneralObjects();
		m_Com_PetHeadSi6 = null;
		m_URollv_HeadList = null;
		m_Com_PetHead.ClearGeneralObjects();
		m_Com_PetHead = null;
		m_Txt_Describe = null;
		m_Rollv_Attr = null;
		m_Com_BondAttr.ClearGeneralObjects();
		m_Com_BondAttr = null;
		m_Com_TipBtn.ClearGeneralObjects();
		m_Com_TipBtn = null;
	}
	
	// 			####
	// 				##       ##   ## ######## ###    ###
	// 					##   ##  ##    ##    ## #  # ##
	// 					##   ####      ##    ##  ##  ##
	// 					##   ##  ##    ##    ##      ##
	// 					##   ##   ##   ##    ##      ##
	// 						###    ###  ########    ##

	public void Open(UIBase ui, Transform trans, string uid)
	{
		m_Uid = uid;
		base.Open(ui, trans);
	}

	protected override void OnShow()
	{
		isFirst = true;
		m_selectTreeIndex = 0;
		m_BookTreeView = Manager<PetManager>.Instance.PetBookTreeView;
		
		// Book replies reach OnEvent from here on.
		TrustEventHandle(Manager<PetManager>.Instance.OnEvent.Add(OnEvent));

		// Pools are rebuilt on every show; OnDestroy iterates them, so it relies on OnShow having
		// run.
		petRaceBtnDict = new Dictionary<int, Com_PetRaceButton>();
		petClassifyDict = new Dictionary<int, Com_PetRaceSecBtn>();
		petHeadDict = new Dictionary<int, Com_PetHead>();
		m_bondAttrs = new List<Com_BondAttr>();
		m_threeList = new List<Com_PetHead>
		{
			m_Com_PetHeadTh1,
			m_Com_PetHeadTh2,
			m_Com_PetHeadTh3
		};
		m_fourList = new List<Com_PetHead>
		{
			m_Com_PetHeadFo1,
			m_Com_PetHeadFo2,
			m_Com_PetHeadFo3,
			m_Com_PetHeadFo4
		};
		m_fiveList = new List<Com_PetHead>
		{
			m_Com_PetHeadFi1,
			m_Com_PetHeadFi2,
			m_Com_PetHeadFi3,
			m_Com_PetHeadFi4,
			m_Com_PetHeadFi5
		};
		m_sixList = new List<Com_PetHead>
		{
			m_Com_PetHeadSi1,
			m_Com_PetHeadSi2,
			m_Com_PetHeadSi3,
			m_Com_PetHeadSi4,
			m_Com_PetHeadSi5,
			m_Com_PetHeadSi6
		};

		mLoopListView = m_URollv_PetTypeList.GetComponent<LoopListView2>();
		// Counts categories plus the children of expanded ones; OnClickClassify resets it after
		// each selection.
		int totalCount = m_BookTreeView.GetTotalItemAndChildCount();
		mLoopListView.InitListView(totalCount, OnPageListChange);
	}

	private void TimeInvokeCallback() {
		OnClickTree(0);
	}

	protected override void OnDestroy()
	{
		// Every pooled wrapper is cleared before its dictionary is dropped; fixed widgets are
		// cleared in ClearGeneralObjects.
		foreach (var kv in petRaceBtnDict)
		{
			kv.Value.ClearGeneralObjects();
		}
		petRaceBtnDict.Clear();
		petRaceBtnDict = null;

		foreach (var kv in petClassifyDict)
		{
			kv.Value.ClearGeneralObjects();
		}
		petClassifyDict.Clear();
		petClassifyDict = null;

		foreach (var kv in petHeadDict)
        {
			kv.Value.ClearGeneralObjects();
        }
		petHeadDict.Clear();
		petHeadDict = null;

		m_currData = null;

		m_threeList.Clear();
		m_threeList = null;

		m_fourList.Clear();
		m_fourList = null;

		m_fiveList.Clear();
		m_fiveList = null;

		m_sixList.Clear();
		m_sixList = null;

	}

	#region 帮助函数
	#endregion

	#region 协议触发
	#endregion

	#region 协议
	private void OnEvent(PET_TYPE_EVENT type, object _obj)
	{
		switch (type)
		{
			case PET_TYPE_EVENT.BOOK:
				var ee = _obj as Proto_SC_PetBook;
				// A reply is dropped only when both the uid and the type string differ; matching
				// either one accepts it.
				if (ee.KUid != m_Uid && ee.Type != "发送宠物图鉴列表")
                {
					return;
                }
				m_Info = ee;
				RefreshHeadState();
				break;
		}
	}

	#endregion

	#region 事件
	private void RefreshHeadState()
	{
	}

	LoopListViewItem2 OnPageListChange(LoopListView2 listView, int index)
	{
		if (index < 0)
		{
			return null;
		}

		// Maps the flat list index to its category entry, which also tells whether the index is
		// the category row or one of its children.
		TreeViewItemCountData<TreePageData> itemData = m_BookTreeView.QueryTreeItemByTotalIndex(index);
		if (itemData == null)
		{
			return null;
		}
		if (!itemData.IsChild(index))
		{
			// Rows are requested by prefab name, so category and sub-category rows come from
			// separate pools.
			LoopListViewItem2 item = listView.NewListViewItem("Com_PetRaceButton");

			Com_PetRaceButton t;
			// Wrappers are found by the row GameObject's hash code, so a row recycled by the list
			// view maps back to the wrapper already bound to it.
			int hashCode = item.gameObject.gameObject.GetHashCode();
			if (petRaceBtnDict.ContainsKey(hashCode))
				t = petRaceBtnDict[hashCode];

			else
            {
				t = new Com_PetRaceButton();
				if (!item.IsInitHandlerCalled)
				{
					item.IsInitHandlerCalled = true;
				}
				t.InitGeneralObjects(item.gameObject);
				petRaceBtnDict.Add(hashCode, t);
			}
				

			TreePageData data = itemData.mData;
			t.SetData(data.name, data.index);
			t.SetSelected(m_selectTreeIndex == index);
			t.SetClickCallBack(OnClickTree);
			// Whichever row is built first selects category 0, once per show since OnShow resets
			// isFirst.
			if (isFirst)
			{
				OnClickTree(0);
				isFirst = false;
			}
            
			return item;
		}
		else
		{
			Com_PetRaceSecBtn s;
			TreePageData data = itemData.GetChildDataByIndex(index);
			LoopListViewItem2 item = listView.NewListViewItem("Com_PetRaceSecBtn");

			var hashCode = item.gameObject.gameObject.GetHashCode();
			if (petClassifyDict.ContainsKey(hashCode))
				s = petClassifyDict[hashCode];

			else
			{
				s = new Com_PetRaceSecBtn();
				if (!item.IsInitHandlerCalled)
				{
					item.IsInitHandlerCalled = true;
				}
				s.InitGeneralObjects(item.gameObject);
				petClassifyDict.Add(hashCode, s);
			}

			s.SetData(data);
			s.SetClickCallBack(OnClickClassify);
			// A sub-category row shows as selected when its data equals the page chosen in
			// OnClickClassify.
			s.SetSelect(data.Equals(nowPageItemData));
			if (isFirst)
			{
				OnClickTree(0);
				isFirst = false;
			}
				
	
			return item;
		}
	}

    private void OnClickTree(int treeIndex)
    {
        m_selectTreeIndex = treeIndex;
        // The index is stored even when out of range; only expansion and selection are skipped.
        if (treeIndex < 0 || treeIndex >= m_BookTreeView.TreeViewItemCount)
        {
            return;
        }
        // Expands only the clicked category and collapses the rest, e.g. clicking 2 of 4 leaves
        // only 2 open.
        for (int i = 0; i < m_BookTreeView.TreeViewItemCount; i++)
        {
            m_BookTreeView.SetItemExpand(i, treeIndex == i);
        }
		
		var item = m_BookTreeView.GetTreeItem(treeIndex);
		// Assumes each category has at least one child; its first sub-category is selected
		// automatically.
		OnClickClassify(item.childDataList[0]);
	}

	private void OnClickClassify(TreePageData pagedata)
    {
		nowPageItemData = pagedata;
        ShowPetHead();
		// Reply ids are 1-based category numbers: fatherIndex 0 needs Id 1, so a cached reply with
		// Id 2 triggers a new request.
		if (m_Info == null || m_Info.Id != nowPageItemData.fatherIndex + 1)
        {
			Manager<PetManager>.Instance.SendPetBook(m_Uid, "获取宠物图鉴列表",nowPageItemData.fatherIndex + 1);
        }
		else if (m_Info != null)
		{
			RefreshHeadState();
		}
		// Expansion changes the row count, so it is reset before the visible rows are rebuilt.
		mLoopListView.SetListItemCount(m_BookTreeView.GetTotalItemAndChildCount());
		mLoopListView.RefreshAllShownItem();
	}

	private void ShowPetHead()
    {
		// Hide every cached head first so heads past the new list stay hidden; 5 cached heads and
		// 3 configs leave heads 3 and 4 hidden.
		foreach (var r in petHeadDict.Values)
        {
            r.collector.gameObject.SetActive(false);
		}
		// petBookData is indexed by category, then sub-category.
		var configList = Manager<PetManager>.Instance.petBookData[nowPageItemData.fatherIndex][nowPageItemData.index];

		for (int i = 0; i < configList.Count; i++)
		{
			var baseConfig = configList[i];
			var index = i;
			Com_PetHead t;
			if (petHeadDict.ContainsKey(index))
				t= petHeadDict[index];

			else
            {
				t = new Com_PetHead();

				// New heads clone the template head into the scroll content.
				GameObject obj = UnityEngine.Object.Instantiate(m_Com_PetHead.collector.gameObject, m_URollv_HeadList.content);
				t.InitGeneralObjects(obj);
				petHeadDict.Add(index, t);
			}
                

			t.SetData(baseConfig,false);
			t.collector.gameObject.SetActive(true);

			// Listeners are replaced since heads are reused for other pets; index and baseConfig
			// are per-iteration copies, so each closure keeps its own pet.
			t.Button.onClick.RemoveAllListeners();
			t.Button.onClick.AddListener(() => { ShowPet(index,baseConfig); });
			if (index == 0)
            {
				
				// Clicking the first head in code shows its bonds, so a sub-category opens with
				// its first pet selected.
				t.Button.onClick.Invoke();
            }
			
		}
	}

	private void ShowPet(int index, EnemyCommBaseConfig petData)
    {
		// Pets without bond data only get a tip; the highlight and the bond side keep showing the
		// previous pet.
		if (!Manager<PetManager>.Instance.AllBondDic.ContainsKey(petData.ETTEMPNO))
        {
			Manager<NotifyManager>.Instance.Tip("暂无数据");
			return;
        }
		foreach (var r in petHeadDict.Values)
		{
			// Highlights heads with the same album number, checking every cached head, hidden ones
			// included.
			r.m_Img_Select.gameObject.SetActive(r.m_PetConfig.ETALBUMNO == petData.ETALBUMNO);
		}
		m_currData = Manager<PetManager>.Instance.AllBondDic[petData.ETTEMPNO];
		m_Com_PetHeadTh.SetData(petData, false);
		m_Com_PetHeadFo.SetData(petData, false);
		m_Com_PetHeadFi.SetData(petData, false);
		m_Com_PetHeadSi.SetData(petData, false);
		// Bond rows are pooled by position like the heads: hide all, then reuse or clone the
		// template for each bond.
		foreach (var b in m_bondAttrs)
        {
            b.collector.gameObject.SetActive(false);
		}
		int i = 0;
		foreach (var kv in m_currData.SubData.Values)
        {
			var temp = i;
			Com_BondAttr item;
			if (m_bondAttrs.Count > i)
				item = m_bondAttrs[i];

			else
            {
				item = new Com_BondAttr();
				GameObject obj = UnityEngine.Object.Instantiate(m_Com_BondAttr.collector.gameObject, m_Rollv_Attr.content);
				item.InitGeneralObjects(obj);
				m_bondAttrs.Add(item);
			}

			item.collector.gameObject.SetActive(true);
			item.SetBaseData(kv);
			var b = item.collector.GetComponent<CustomButton>();
			b.onClick.RemoveAllListeners();
			// temp is a per-iteration copy of i, so each row's handler passes its own position.
			b.onClick.AddListener(() => { OnClickBondAttrCallback(temp); });
			if (i == 0)
			{
				// The first bond is shown at once, which also fills the member layout.
				OnClickBondAttrCallback(i);
			}
			i++;
		}
		m_Txt_PetName.text = petData.ETNAME;
		var data = Manager<cfg.ConfigManager>.Instance.GetTbPetBookConfig().GetOrDefault(petData.ETTEMPNO);
		if (data!=null)
        {
			// Config text stores line breaks as a literal backslash-n, turned into a real newline
			// here.
			m_Txt_Describe.text = data.Desc.Replace("\\n", "\n");
		}
		else {
			m_Txt_Describe.text = "";
		}

	}

	private void OnClickBondAttrCallback(int index) {
		// Row positions are 0-based while SubData keys start at 1: the first row reads key 1.
		var currbond = m_currData.SubData[index + 1];

		// If the member count is not 3 to 6, no case matches: subList stays empty, no layout is
		// toggled and only the count text changes.
		List<Com_PetHead> subList = new List<Com_PetHead>();
		var num = currbond.PetList.Count;
		switch (num)
		{
			case 3:
				m_Obj_BondThree.gameObject.SetActive(true);
				m_Obj_BondFour.gameObject.SetActive(false);
				m_Obj_BondFive.gameObject.SetActive(false);
				m_Obj_BondSix.gameObject.SetActive(false);
				subList = m_threeList;
                break;
			case 4:
				m_Obj_BondThree.gameObject.SetActive(false);
				m_Obj_BondFour.gameObject.SetActive(true);
				m_Obj_BondFive.gameObject.SetActive(false);
				m_Obj_BondSix.gameObject.SetActive(false);
				subList = m_fourList;
				break;
			case 5:
				m_Obj_BondThree.gameObject.SetActive(false);
				m_Obj_BondFour.gameObject.SetActive(false);
				m_Obj_BondFive.gameObject.SetActive(true);
				m_Obj_BondSix.gameObject.SetActive(false);
				subList = m_fiveList;
				break;
			case 6:
				m_Obj_BondThree.gameObject.SetActive(false);
				m_Obj_BondFour.gameObject.SetActive(false);
				m_Obj_BondFive.gameObject.SetActive(false);
				m_Obj_BondSix.gameObject.SetActive(true);
				subList = m_sixList;
				break;
		}
		// Members beyond the layout's slot count are skipped by the subList.Count guard.
		for (int i = 0; i < currbond.PetList.Count; i++)
		{
			if (subList.Count > i)
			{
				var tempIndex = i;
				if (Manager<PetManager>.Instance.EnemyData.ContainsKey(currbond.PetList[i]))
				{
					subList[i].SetData(Manager<PetManager>.Instance.EnemyData[currbond.PetList[i]], false);
				}
				else
				{
					// A member missing from EnemyData keeps the slot's previous pet on screen but
					// still gets a new click handler.
					Manager<NotifyManager>.Instance.Tip($"在EnemyCommBaseConfig中，未找到ID为{currbond.PetList[i]}的宠物");
				}
				subList[i].Button.onClick.RemoveAllListeners();
				// tempIndex fixes this member's position, so the click opens the template view for
				// its own pet id.
				subList[i].Button.onClick.AddListener(() => { Manager<PetManager>.Instance.ShowPetTemplate(currbond.PetList[tempIndex]); });
			}
		}
		// Shows the member count, e.g. ×4 for a four-pet bond.
		m_Txt_Heart.text = $"×{currbond.PetList.Count}";
	}
	#endregion
	
}
