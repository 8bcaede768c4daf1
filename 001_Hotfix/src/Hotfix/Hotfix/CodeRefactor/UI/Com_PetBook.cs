/*
 * Runs the pet encyclopedia panel. It binds prefab references by fixed position and builds a
 * virtualised list of races and their sub-pages. It fills a grid of pet heads for the chosen
 * sub-page and shows the selected pet's stats, model, description, reset cost, rideability and
 * acquisition sources. Control passes from a race row (OnPageListChange, OnClickTree) to a
 * sub-page toggle (OnClickClassify), then to ShowPetHead, which clicks the first head into
 * ShowPet. InitGeneralObjects must run first, since OnInit creates the caches and the PetManager
 * subscription that OnClear later tears down. Unlock greying depends on m_Uid, which OnChangeUid
 * sets.
 */
using System;
using System.Collections.Generic;
using cfg.Pet;
using cfg.Item;
using cfg;
using Hotfix;
using SuperScrollView;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
/// <summary>
/// 通用宠物组
/// </summary>
[GeneralObject]
public class Com_PetBook: IUIGeneral
{
	/// <summary>
	/// Prefab path returned by GetResPath.
	/// </summary>
	public const string RESPATH = "assets/res/prefabs/ui/common/com_petbook.prefab";
	/// <summary>
	/// Collector whose ReferenceMap supplies every field below; set in InitGeneralObjects and
	/// nulled in ClearGeneralObjects.
	/// </summary>
	public ReferenceCollector collector;
	[GeneralObject("obj:Com_PetRaceSecBtn")]
	public Com_PetRaceSecBtn m_Com_PetRaceSecBtn;
	[GeneralObject("obj:Com_PetRaceButton")]
	public Com_PetRaceButton m_Com_PetRaceButton;
	[GeneralObject("obj:Rollv_PetTypeList")]
	public ScrollRect m_URollv_PetTypeList;
	[GeneralObject("obj:Txt_PetName")]
	public TextMeshProUGUI m_Txt_PetName;
	[GeneralObject("obj:Com_PetAnimator")]
	public Com_PetAnimator m_Com_PetAnimator;
	[GeneralObject("obj:Img_AttributeFire")]
	public Image m_Img_AttributeFire;
	[GeneralObject("obj:Txt_Fire")]
	public TextMeshProUGUI m_Txt_Fire;
	[GeneralObject("obj:Img_AttributeWind")]
	public Image m_Img_AttributeWind;
	[GeneralObject("obj:Txt_Wind")]
	public TextMeshProUGUI m_Txt_Wind;
	[GeneralObject("obj:Img_AttributeEarth")]
	public Image m_Img_AttributeEarth;
	[GeneralObject("obj:Txt_Earth")]
	public TextMeshProUGUI m_Txt_Earth;
	[GeneralObject("obj:Img_AttributeWater")]
	public Image m_Img_AttributeWater;
	[GeneralObject("obj:Txt_Water")]
	public TextMeshProUGUI m_Txt_Water;
	[GeneralObject("obj:Com_Race")]
	public Com_Race m_Com_Race;
	[GeneralObject("obj:Btn_Tip")]
	public CustomButton m_Btn_Tip;
	[GeneralObject("obj:Img_petType")]
	public Image m_Img_petType;
	[GeneralObject("obj:Img_petFlg")]
	public Image m_Img_petFlg;
	[GeneralObject("obj:Obj_CanRide")]
	public GameObject m_Obj_CanRide;
	[GeneralObject("obj:Btn_GetWay")]
	public CustomButton m_Btn_GetWay;
	[GeneralObject("obj:Rollv_HeadList")]
	public ScrollRect m_URollv_HeadList;
	[GeneralObject("obj:Com_PetHead")]
	public Com_PetHead m_Com_PetHead;
	[GeneralObject("obj:Txt_Describe")]
	public TextMeshProUGUI m_Txt_Describe;
	[GeneralObject("obj:Tog_Base")]
	public CustomToggle m_Tog_Base;
	[GeneralObject("obj:Tog_Advance")]
	public CustomToggle m_Tog_Advance;
	[GeneralObject("obj:Obj_Base")]
	public GameObject m_Obj_Base;
	[GeneralObject("obj:Txt_TotleNum")]
	public TextMeshProUGUI m_Txt_TotleNum;
	[GeneralObject("obj:Com_PetTempAttrvital")]
	public Com_PetTempAttr m_Com_PetTempAttrvital;
	[GeneralObject("obj:Com_PetTempAttrstr")]
	public Com_PetTempAttr m_Com_PetTempAttrstr;
	[GeneralObject("obj:Com_PetTempAttrtgh")]
	public Com_PetTempAttr m_Com_PetTempAttrtgh;
	[GeneralObject("obj:Com_PetTempAttrquick")]
	public Com_PetTempAttr m_Com_PetTempAttrquick;
	[GeneralObject("obj:Com_PetTempAttrmagic")]
	public Com_PetTempAttr m_Com_PetTempAttrmagic;
	[GeneralObject("obj:Com_Reset")]
	public Com_Money m_Com_Reset;
	[GeneralObject("obj:Obj_CannotReset")]
	public GameObject m_Obj_CannotReset;
	[GeneralObject("obj:Com_ResetBase")]
	public Com_Money m_Com_ResetBase;
	[GeneralObject("obj:Obj_CanNotResetBase")]
	public GameObject m_Obj_CanNotResetBase;
	[GeneralObject("obj:Obj_Advance")]
	public GameObject m_Obj_Advance;
	[GeneralObject("obj:Txt_Fatal")]
	public TextMeshProUGUI m_Txt_Fatal;
	[GeneralObject("obj:Txt_Counterattack")]
	public TextMeshProUGUI m_Txt_Counterattack;
	[GeneralObject("obj:Txt_Hit")]
	public TextMeshProUGUI m_Txt_Hit;
	[GeneralObject("obj:Txt_Dodge")]
	public TextMeshProUGUI m_Txt_Dodge;
	[GeneralObject("obj:Txt_Skill")]
	public TextMeshProUGUI m_Txt_Skill;
	[GeneralObject("obj:Txt_Forget")]
	public TextMeshProUGUI m_Txt_Forget;
	[GeneralObject("obj:Txt_RefreshPrice")]
	public TextMeshProUGUI m_Txt_RefreshPrice;
	[GeneralObject("obj:Txt_Poisoning")]
	public TextMeshProUGUI m_Txt_Poisoning;
	[GeneralObject("obj:Txt_Unconscious")]
	public TextMeshProUGUI m_Txt_Unconscious;
	[GeneralObject("obj:Txt_Petrification")]
	public TextMeshProUGUI m_Txt_Petrification;
	[GeneralObject("obj:Txt_Drunk")]
	public TextMeshProUGUI m_Txt_Drunk;
	[GeneralObject("obj:Txt_Chaos")]
	public TextMeshProUGUI m_Txt_Chaos;
	[GeneralObject("obj:Obj_Tips")]
	public GameObject m_Obj_Tips;
	[GeneralObject("obj:Obj_GetWay")]
	public GameObject m_Obj_GetWay;
	[GeneralObject("obj:Btn_GetWaiBg")]
	public Button m_Btn_GetWaiBg;
	[GeneralObject("obj:Btn_Store")]
	public CustomButton m_Btn_Store;
	[GeneralObject("obj:Btn_Catch")]
	public CustomButton m_Btn_Catch;
	[GeneralObject("obj:Btn_Activity")]
	public CustomButton m_Btn_Activity;
	[GeneralObject("obj:Btn_Mission")]
	public CustomButton m_Btn_Mission;
	[GeneralObject("obj:Btn_SuperMarket")]
	public CustomButton m_Btn_SuperMarket;
	[GeneralObject("obj:Btn_Convert")]
	public CustomButton m_Btn_Convert;
	/// <summary>
	/// Looks up the ReferenceCollector on the given object; if there is none, nothing is bound and
	/// OnInit never runs, so every field stays null.
	/// </summary>
	public void InitGeneralObjects(GameObject collectorObj)
	{
		var _collector = collectorObj.GetComponent<ReferenceCollector>();
		if (_collector != null)
		{
			InitGeneralObjects(_collector);
		}
	}
	/// <summary>
	/// Binds fields from ReferenceMap by fixed index 0 to 56 in declaration order, so the prefab's
	/// collector must keep that order: `as` gives null on a type mismatch instead of throwing.
	/// ExportUI entries get a wrapper that is constructed and initialised from its own collector.
	/// </summary>
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		var referenceCollectorDatas = collector.ReferenceMap;
		m_Com_PetRaceSecBtn = new Com_PetRaceSecBtn();
		m_Com_PetRaceSecBtn.InitGeneralObjects(referenceCollectorDatas[0] as ExportUI);
			m_Com_PetRaceButton = new Com_PetRaceButton();
		m_Com_PetRaceButton.InitGeneralObjects(referenceCollectorDatas[1] as ExportUI);
			m_URollv_PetTypeList = referenceCollectorDatas[2] as ScrollRect;
			m_Txt_PetName = referenceCollectorDatas[3] as TextMeshProUGUI;
			m_Com_PetAnimator = new Com_PetAnimator();
		m_Com_PetAnimator.InitGeneralObjects(referenceCollectorDatas[4] as ExportUI);
			m_Img_AttributeFire = referenceCollectorDatas[5] as Image;
			m_Txt_Fire = referenceCollectorDatas[6] as TextMeshProUGUI;
			m_Img_AttributeWind = referenceCollectorDatas[7] as Image;
			m_Txt_Wind = referenceCollectorDatas[8] as TextMeshProUGUI;
			m_Img_AttributeEarth = referenceCollectorDatas[9] as Image;
			m_Txt_Earth = referenceCollectorDatas[10] as TextMeshProUGUI;
			m_Img_AttributeWater = referenceCollectorDatas[11] as Image;
			m_Txt_Water = referenceCollectorDatas[12] as TextMeshProUGUI;
			m_Com_Race = new Com_Race();
		m_Com_Race.InitGeneralObjects(referenceCollectorDatas[13] as ExportUI);
			m_Btn_Tip = referenceCollectorDatas[14] as CustomButton;
			m_Img_petType = referenceCollectorDatas[15] as Image;
			m_Img_petFlg = referenceCollectorDatas[16] as Image;
			m_Obj_CanRide = referenceCollectorDatas[17] as GameObject;
			m_Btn_GetWay = referenceCollectorDatas[18] as CustomButton;
			m_URollv_HeadList = referenceCollectorDatas[19] as ScrollRect;
			m_Com_PetHead = new Com_PetHead();
		m_Com_PetHead.InitGeneralObjects(referenceCollectorDatas[20] as ExportUI);
			m_Txt_Describe = referenceCollectorDatas[21] as TextMeshProUGUI;
			m_Tog_Base = referenceCollectorDatas[22] as CustomToggle;
			m_Tog_Advance = referenceCollectorDatas[23] as CustomToggle;
			m_Obj_Base = referenceCollectorDatas[24] as GameObject;
			m_Txt_TotleNum = referenceCollectorDatas[25] as TextMeshProUGUI;
			m_Com_PetTempAttrvital = new Com_PetTempAttr();
		m_Com_PetTempAttrvital.InitGeneralObjects(referenceCollectorDatas[26] as ExportUI);
			m_Com_PetTempAttrstr = new Com_PetTempAttr();
		m_Com_PetTempAttrstr.InitGeneralObjects(referenceCollectorDatas[27] as ExportUI);
			m_Com_PetTempAttrtgh = new Com_PetTempAttr();
		m_Com_PetTempAttrtgh.InitGeneralObjects(referenceCollectorDatas[28] as ExportUI);
			m_Com_PetTempAttrquick = new Com_PetTempAttr();
		m_Com_PetTempAttrquick.InitGeneralObjects(referenceCollectorDatas[29] as ExportUI);
			m_Com_PetTempAttrmagic = new Com_PetTempAttr();
		m_Com_PetTempAttrmagic.InitGeneralObjects(referenceCollectorDatas[30] as ExportUI);
			m_Com_Reset = new Com_Money();
		m_Com_Reset.InitGeneralObjects(referenceCollectorDatas[31] as ExportUI);
			m_Obj_CannotReset = referenceCollectorDatas[32] as GameObject;
			m_Com_ResetBase = new Com_Money();
		m_Com_ResetBase.InitGeneralObjects(referenceCollectorDatas[33] as ExportUI);
			m_Obj_CanNotResetBase = referenceCollectorDatas[34] as GameObject;
			m_Obj_Advance = referenceCollectorDatas[35] as GameObject;
			m_Txt_Fatal = referenceCollectorDatas[36] as TextMeshProUGUI;
			m_Txt_Counterattack = referenceCollectorDatas[37] as TextMeshProUGUI;
			m_Txt_Hit = referenceCollectorDatas[38] as TextMeshProUGUI;
			m_Txt_Dodge = referenceCollectorDatas[39] as TextMeshProUGUI;
			m_Txt_Skill = referenceCollectorDatas[40] as TextMeshProUGUI;
			m_Txt_Forget = referenceCollectorDatas[41] as TextMeshProUGUI;
			m_Txt_RefreshPrice = referenceCollectorDatas[42] as TextMeshProUGUI;
			m_Txt_Poisoning = referenceCollectorDatas[43] as TextMeshProUGUI;
			m_Txt_Unconscious = referenceCollectorDatas[44] as TextMeshProUGUI;
			m_Txt_Petrification = referenceCollectorDatas[45] as TextMeshProUGUI;
			m_Txt_Drunk = referenceCollectorDatas[46] as TextMeshProUGUI;
			m_Txt_Chaos = referenceCollectorDatas[47] as TextMeshProUGUI;
			m_Obj_Tips = referenceCollectorDatas[48] as GameObject;
			m_Obj_GetWay = referenceCollectorDatas[49] as GameObject;
			m_Btn_GetWaiBg = referenceCollectorDatas[50] as Button;
			m_Btn_Store = referenceCollectorDatas[51] as CustomButton;
			m_Btn_Catch = referenceCollectorDatas[52] as CustomButton;
			m_Btn_Activity = referenceCollectorDatas[53] as CustomButton;
			m_Btn_Mission = referenceCollectorDatas[54] as CustomButton;
			m_Btn_SuperMarket = referenceCollectorDatas[55] as CustomButton;
			m_Btn_Convert = referenceCollectorDatas[56] as CustomButton;
			
        // OnInit comes last because it reads the animator, scroll rects, buttons and toggles bound
        // above.
        OnInit();
    }
	public void ClearGeneralObjects()
	{
            
        // OnClear runs before any field is nulled, because it still needs the entity, the caches
        // and the event handle; each nested wrapper is then cleared before its reference is
        // dropped.
        OnClear();
		collector = null;
		m_Com_PetRaceSecBtn.ClearGeneralObjects();
		m_Com_PetRaceSecBtn = null;
		m_Com_PetRaceButton.ClearGeneralObjects();
		m_Com_PetRaceButton = null;
		m_URollv_PetTypeList = null;
		m_Txt_PetName = null;
		m_Com_PetAnimator.ClearGeneralObjects();
		m_Com_PetAnimator = null;
		m_Img_AttributeFire = null;
		m_Txt_Fire = null;
		m_Img_AttributeWind = null;
		m_Txt_Wind = null;
		m_Img_AttributeEarth = null;
		m_Txt_Earth = null;
		m_Img_AttributeWater = null;
		m_Txt_Water = null;
		m_Com_Race.ClearGeneralObjects();
		m_Com_Race = null;
		m_Btn_Tip = null;
		m_Img_petType = null;
		m_Img_petFlg = null;
		m_Obj_CanRide = null;
		m_Btn_GetWay = null;
		m_URollv_HeadList = null;
		m_Com_PetHead.ClearGeneralObjects();
		m_Com_PetHead = null;
		m_Txt_Describe = null;
		m_Tog_Base = null;
		m_Tog_Advance = null;
		m_Obj_Base = null;
		m_Txt_TotleNum = null;
		m_Com_PetTempAttrvital.ClearGeneralObjects();
		m_Com_PetTempAttrvital = null;
		m_Com_PetTempAttrstr.ClearGeneralObjects();
		m_Com_PetTempAttrstr = null;
		m_Com_PetTempAttrtgh.ClearGeneralObjects();
		m_Com_PetTempAttrtgh = null;
		m_Com_PetTempAttrquick.ClearGeneralObjects();
		m_Com_PetTempAttrquick = null;
		m_Com_PetTempAttrmagic.ClearGeneralObjects();
		m_Com_PetTempAttrmagic = null;
		m_Com_Reset.ClearGeneralObjects();
		m_Com_Reset = null;
		m_Obj_CannotReset = null;
		m_Com_ResetBase.ClearGeneralObjects();
		m_Com_ResetBase = null;
		m_Obj_CanNotResetBase = null;
		m_Obj_Advance = null;
		m_Txt_Fatal = null;
		m_Txt_Counterattack = null;
		m_Txt_Hit = null;
		m_Txt_Dodge = null;
		m_Txt_Skill = null;
		m_Txt_Forget = null;
		m_Txt_RefreshPrice = null;
		m_Txt_Poisoning = null;
		m_Txt_Unconscious = null;
		m_Txt_Petrification = null;
		m_Txt_Drunk = null;
		m_Txt_Chaos = null;
		m_Obj_Tips = null;
		m_Obj_GetWay = null;
		m_Btn_GetWaiBg = null;
		m_Btn_Store = null;
		m_Btn_Catch = null;
		m_Btn_Activity = null;
		m_Btn_Mission = null;
		m_Btn_SuperMarket = null;
		m_Btn_Convert = null;
	}
	
	
	public string GetResPath()
	{
		// Lets the UI framework load the prefab that this class binds to.
		return RESPATH;
	}
	
	// 宠物头像列表model
	private LoopListView2 mLoopListView;

	// 快捷选择的树状组件
	private TreeViewItemCountMgr<TreePageData> m_BookTreeView = Manager<PetManager>.Instance.PetBookTreeView;


	// 打开界面的时候首次初始化宠物种族列表
	private Dictionary<int, Com_PetRaceButton> petRaceBtnDict;

	// 宠物二级按钮map
	private Dictionary<int, Com_PetRaceSecBtn> petClassifyDict;

	// 宠物头像map
	private Dictionary<int, Com_PetHead> petHeadDict;

	// 当前一级种族列表选中的种族
	private Com_PetRaceButton nowSelectTree = null;
	/// <summary>
	/// Tree index of the race last clicked, or -1 before any click; OnPageListChange compares it
	/// with each row's list index to decide the highlight.
	/// </summary>
	private int m_selectTreeIndex = -1; // 当前选中的一级种族id;
	/// <summary>
	/// default(TreePageData) means no sub-page has been chosen yet; OnChangeUid checks for this
	/// before refreshing heads.
	/// </summary>
	private TreePageData nowPageItemData = default; // 宠物种族主界面的选择项
	/// <summary>
	/// Key into petHeadDict of the highlighted head; -1 means none, which makes OnClickGetWay
	/// return at once.
	/// </summary>
	private int m_SelectPetHead = -1; // 选中的宠物头像
	/// <summary>
	/// Read from the reset-base config when the instance is constructed, so ConfigManager must
	/// already be loaded; used as the item id for stone-priced resets.
	/// </summary>
	private int m_ResetItemId = Manager<ConfigManager>.Instance.GetTbPetResetBaseConfig().StoneItemId;
	// 界面只有第一次打开的时候默认打开第一个种族和page
	private bool isOpen = false;

	// 界面显示模型
	UICharacterEntity mCharacterEntity;

	/// <summary>
	/// Maps ItemResourceConfig.SourceId to its button; OnInit fills keys 0, 4, 5, 6, 7 and 11, and
	/// sources with any other id get no button.
	/// </summary>
	Dictionary<int, CustomButton> m_GetWayBtn; // 获取途径

	private void OnInit()
	{
		// Makes the first sub-page row built afterwards switch itself on, so the first page shows
		// without a click.
		isOpen = true;

		mCharacterEntity = new UICharacterEntity(m_Com_PetAnimator.ToCharacterDisplayer());

		petRaceBtnDict = new Dictionary<int, Com_PetRaceButton>();
		petClassifyDict = new Dictionary<int, Com_PetRaceSecBtn>();
		petHeadDict = new Dictionary<int, Com_PetHead>();

		m_GetWayBtn = new Dictionary<int, CustomButton>();
		m_GetWayBtn.Add(0, m_Btn_Store);
		m_GetWayBtn.Add(4, m_Btn_Mission);
		m_GetWayBtn.Add(5, m_Btn_Activity);
		m_GetWayBtn.Add(6, m_Btn_Catch);
		m_GetWayBtn.Add(7, m_Btn_SuperMarket);
		m_GetWayBtn.Add(11, m_Btn_Convert);

		// 生成宠物种族列表
		mLoopListView = m_URollv_PetTypeList.GetComponent<LoopListView2>();
		// The count includes children of expanded races, giving one row per race header plus one
		// per visible sub-page; rows are built lazily by OnPageListChange.
		mLoopListView.InitListView(m_BookTreeView.GetTotalItemAndChildCount(), OnPageListChange);

		// -------------------++ 绑定宠物的事件注册 ++---------------------

		// 从管理器中注册进入宠物界面事件
		_EventHandle = Manager<PetManager>.Instance.OnEvent.Add(OnEvent);

		// -------------------++ 属性提示 ++---------------------

		m_Btn_Tip.onClick.AddListener(() =>
		{
			m_Obj_Tips.gameObject.SetActive(true);
		});

		// -------------------++ 获取途径 ++---------------------

		m_Btn_GetWay.onClick.AddListener(OnClickGetWay);

		// -------------------++ 基础属性高级属性界面 ++---------------------
		/// 显示基础属性
		m_Tog_Base.onValueChanged.AddListener((bool ison) =>
		{
			// Only the on transition acts, so the off event of the other toggle cannot undo the
			// panel just chosen.
			if (ison)
			{
				ShowBaseAttr(true);
			}
		});
		/// 显示高级属性
		m_Tog_Advance.onValueChanged.AddListener((bool ison) =>
		{
			if (ison)
			{
				ShowBaseAttr(false);
			}
		});

	}

	/// <summary>
	/// Stores the uid used for unlock lookups. With findPet, it expands the pet's race, switches on
	/// the matching sub-page toggle and clicks the matching head. Without it, it only refreshes the
	/// grey state of the shown heads.
	/// </summary>
	public void OnChangeUid(string uid, int findPet = -1)
	{
		m_Uid = uid;

		if (findPet != -1)
		{
			// 跳转宠物
			var petData = Manager<ConfigManager>.Instance.GetTbCommEnemyBaseConfig().GetOrDefault(findPet);
			if (petData != null)
			{
				//先将宠物种族收起归位，保证跳转时的展开动画在最前面
				if (m_BookTreeView.IsTreeItemExpand(0))
				{
					m_BookTreeView.SetItemExpand(0, false);
				}

				// ETTRIBE is used directly as the tree item index, both here and in GetTreeItem
				// below.
				OnClickTree(petData.ETTRIBE);

				var PageDataList = m_BookTreeView.GetTreeItem(petData.ETTRIBE).childDataList;
				for (int _i = 0; _i < PageDataList.Count; _i++)
				{
					var _childData = PageDataList[_i];
					bool flag = false; 
					if (_childData.index == petData.PetTypes)
					{
						// Only rows already built and cached in petClassifyDict can be matched; if
						// the wanted sub-page has no cached row, no toggle changes.
						foreach (var _petType in petClassifyDict.Values)
						{
							if (_petType.m_Data.Equals(_childData))
							{
								// Setting IsOn, unlike SetIsOnWithoutInvoke, lets the listener
								// from OnPageListChange run OnClickClassify, which rebuilds the
								// head grid before the head search below.
								_petType.m_Toggle.IsOn = true;
								flag = true;
								break;
							}
						}
					}

					// Stops the outer loop once one sub-page has been switched on.
					if (flag)
					{
						break;
					}
				}

				foreach (var _head in petHeadDict.Values)
				{
					if (_head.m_PetConfig.ETTEMPNO == petData.ETTEMPNO)
					{
						// Invoking the click runs the same ShowPet call that a user tap would.
						_head.Button.onClick.Invoke();
					}
				}
			}
		}
		else
		{
			// Before any sub-page is chosen there are no heads to grey, so the refresh is skipped.
			if (nowPageItemData.Equals(default(TreePageData)))
			{
				return;
			}
			RefreshHeadState();
		}
	}

	private void OnClear()
	{
		// 关闭界面的时候设置展开宠物列表的默认值
		if (!m_BookTreeView.IsTreeItemExpand(0))
		{
			// The tree view lives on PetManager and outlives this panel, so its expansion is reset
			// here and the next opening starts from item 0.
			m_BookTreeView.SetOtherUnExpand(0);
		}

		// -------------------++ 清理界面数据 ++---------------------
		mCharacterEntity.Destroy();
		// Destroys the displayed model before dropping the reference; a later OnInit creates a
		// fresh entity.
		mCharacterEntity = null;

		foreach (var _item in petRaceBtnDict)
		{
			// Every cached row wrapper is cleared before its dictionary is emptied and dropped.
			_item.Value.ClearGeneralObjects();
		}
		petRaceBtnDict.Clear();
		petRaceBtnDict = null;

		foreach (var _item in petClassifyDict)
		{
			_item.Value.ClearGeneralObjects();
		}
		petClassifyDict.Clear();
		petClassifyDict = null;

		foreach (var _item in petHeadDict)
		{
			_item.Value.ClearGeneralObjects();
		}
		petHeadDict.Clear();
		petHeadDict = null;

		// -------------------++ 销毁事件 ++---------------------

		Manager<PetManager>.Instance.OnEvent.Remove(_EventHandle);
		// The handler is removed so PetManager stops calling OnEvent after the fields are cleared.
		_EventHandle = null;

		// -------------------++ 销毁组件 ++---------------------

		nowSelectTree = null;

		// Resets the selection state to its initial values; OnInit sets isOpen back to true when
		// the panel is bound again.
		isOpen = false;
		m_selectTreeIndex = -1;
		m_SelectPetHead = -1;
		m_GetWayBtn.Clear();
		m_GetWayBtn = null;
	}

	// ==================================++ 界面事件处理 ++==========================================

	/// <summary>
	/// 滚动列表滚动时调用，生成index对应的item
	/// 判断该Item属于哪一列，来决定是生成一级选项扔是二级选项
	/// </summary>
	/// <param name="listView"></param>
	/// <param name="index"></param>
	/// <returns></returns>
	private LoopListViewItem2 OnPageListChange(LoopListView2 listView, int index)
	{
		// A negative index produces no row.
		if (index < 0)
		{
			return null;
		}

		// 插入表索引
		TreeViewItemCountData<TreePageData> countData = m_BookTreeView.QueryTreeItemByTotalIndex(index);
		// An index past the end of the tree produces no row.
		if (countData == null)
		{
			return null;
		}

		// Each race owns a run of list indices: its header, then its expanded children. For
		// example, if race 0 is expanded with 3 pages, index 0 is its header, 1 to 3 are children,
		// and 4 is race 1's header.
		if (!countData.IsChild(index))
		{
			LoopListViewItem2 item = listView.NewListViewItem("Com_PetRaceButton");
			Com_PetRaceButton classBtn;

			// 查询当前生成的对象列表中，有没有满足条件的button
			int _KeyHash = item.gameObject.GetHashCode();
			// Wrappers are cached by the pooled GameObject's hash code, so a recycled row reuses
			// its wrapper instead of binding again.
			if (petRaceBtnDict.ContainsKey(_KeyHash))
			{
				classBtn = petRaceBtnDict[_KeyHash];
			}
			else
			{
				classBtn = new Com_PetRaceButton();
				if (!item.IsInitHandlerCalled)
				{
					item.IsInitHandlerCalled = true;
				}
				classBtn.InitGeneralObjects(item.gameObject);
				petRaceBtnDict.Add(_KeyHash, classBtn);
			}

			TreePageData _Data = countData.mData;
			classBtn.SetData(_Data.name, _Data.index);
			// The highlight is recomputed every time, because a recycled row may have shown a
			// different race before.
			if (m_selectTreeIndex != index)
			{
				classBtn.SetSelected(false);
			}
			else
			{
				classBtn.SetSelected(true);
			}

			// 设置点击事件的回调
			classBtn.SetClickCallBack((raceId) =>
			{
				// The callback ignores raceId and uses the tree index captured from countData.
				OnClickTree(countData.mTreeItemIndex);
			});

			// Before any click, the first header built becomes nowSelectTree and is highlighted.
			if (nowSelectTree == null && m_selectTreeIndex == -1)
			{
				nowSelectTree = classBtn;
				nowSelectTree.SetSelected(true);
			}

			return item;
		}
		else
		{
			LoopListViewItem2 item = listView.NewListViewItem("Com_PetRaceSecBtn");
			Com_PetRaceSecBtn classSecBtn;

			// 查询当前生成的对象列表中，有没有满足条件的button
			int _KeyHash = item.gameObject.GetHashCode();
			// Sub-page rows use their own cache, keyed the same way as header rows.
			if (petClassifyDict.ContainsKey(_KeyHash))
			{
				classSecBtn = petClassifyDict[_KeyHash];
			}
			else
			{
				classSecBtn = new Com_PetRaceSecBtn();
				if (!item.IsInitHandlerCalled)
				{
					item.IsInitHandlerCalled = true;
				}
				classSecBtn.InitGeneralObjects(item.gameObject);
				petClassifyDict.Add(_KeyHash, classSecBtn);
			}

			// 设置data数据
			var childData = countData.GetChildDataByIndex(index);
			classSecBtn.SetData(childData);

			// Restores the toggle for a recycled row without firing its listener, so only the
			// current page shows as on.
			if (!childData.Equals(nowPageItemData))
			{
				classSecBtn.m_Toggle.SetIsOnWithoutInvoke(false);
			}
			else
			{
				classSecBtn.m_Toggle.SetIsOnWithoutInvoke(true);
			}

			// 绑定事件
			classSecBtn.m_Toggle.onValueChanged.RemoveAllListeners();
			// Old listeners were removed first, so a recycled row does not keep a handler for the
			// page it showed before; childData is captured per row.
			classSecBtn.m_Toggle.onValueChanged.AddListener((bool ison) =>
			{
				if (ison)
				{
					classSecBtn.m_Toggle.SetIsOnWithoutInvoke(true);
					OnClickClassify(childData);
				}
				else
				{
					classSecBtn.m_Toggle.SetIsOnWithoutInvoke(false);
				}
			});

			// Only the first sub-page row built after OnInit is switched on; that fires the
			// listener and shows its heads, and clearing isOpen keeps later rows from doing the
			// same.
			if (isOpen)
			{
				classSecBtn.m_Toggle.IsOn = true;
				isOpen = false;
			}

			return item;
		}
	}

	/// <summary>
	/// 显示宠物界面的各个信息
	/// </summary>
	/// <param name="index"></param>
	/// <param name="petData"></param>
	private void ShowPet(int index, EnemyCommBaseConfig petData)
	{
		// Hides the previous head's selection mark before marking the new one.
		if (m_SelectPetHead != -1)
		{
			petHeadDict[m_SelectPetHead].m_Img_Select.gameObject.SetActive(false);
		}

		m_SelectPetHead = index;
		petHeadDict[index].m_Img_Select.gameObject.SetActive(true);

		// 宠物名字
		m_Txt_PetName.text = petData.ETNAME;

		// 种族
		m_Com_Race.SetData(petData.ETTRIBE);

		// 五行
		m_Img_AttributeFire.gameObject.SetActive(petData.ETFIREAT > 0);
		// Each elemental value is shown divided by 10; for example, a stored 50 shows as 5. The
		// icon only appears when the value is above zero.
		m_Txt_Fire.text = $"{petData.ETFIREAT / 10}";

		m_Img_AttributeEarth.gameObject.SetActive(petData.ETEARTHAT > 0);
		m_Txt_Earth.text = $"{petData.ETEARTHAT / 10}";

		m_Img_AttributeWind.gameObject.SetActive(petData.ETWINDAT > 0);
		m_Txt_Wind.text = $"{petData.ETWINDAT / 10}";

		m_Img_AttributeWater.gameObject.SetActive(petData.ETWATERAT > 0);
		m_Txt_Water.text = $"{petData.ETWATERAT / 10}";

		// 属性总和及上限
		m_Txt_TotleNum.text = $"{petData.ETBASEVITAL + petData.ETBASESTR + petData.ETBASETGH + petData.ETBASEQUICK + petData.ETBASEMAGIC + 10}";
		// Each stat cap is shown as base plus 2, and the total above adds 10, the sum of the five
		// +2s, so the total equals the five caps added together. For example, bases 20, 30, 25, 15
		// and 10 give a total of 110.
		m_Com_PetTempAttrvital.SetData("体力上限",petData.ETBASEVITAL+2);
		m_Com_PetTempAttrstr.SetData("力量上限",petData.ETBASESTR+2);
		m_Com_PetTempAttrtgh.SetData("强度上限",petData.ETBASETGH+2);
		m_Com_PetTempAttrquick.SetData("速度上限",petData.ETBASEQUICK+2);
		m_Com_PetTempAttrmagic.SetData("魔法上限",petData.ETBASEMAGIC+2);

		// 特殊属性
		m_Txt_Fatal.text = petData.ETCRITICAL.ToString();								// 致命
		m_Txt_Counterattack.text = petData.ETCOUNTER.ToString();						// 反击
		m_Txt_Hit.text = petData.ETHITRATE.ToString();									// 命中
		m_Txt_Dodge.text = petData.ETAVOIDRATE.ToString();								// 躲避
		m_Txt_Skill.text = petData.ETSLOT.ToString();									// 技能槽
		m_Txt_Forget.text = petData.ETAMNESIA.ToString();								// 遗忘

		m_Txt_Poisoning.text = petData.ETPOISON.ToString();								// 中毒
		m_Txt_Unconscious.text = petData.ETSLEEP.ToString();							// 昏睡
		m_Txt_Petrification.text = petData.ETSTONE.ToString();							// 石化
		m_Txt_Drunk.text = petData.ETDRUNK.ToString();									// 醉酒
		m_Txt_Chaos.text = petData.ETCONFUSION.ToString();								// 混乱

		// 模型
		mCharacterEntity.SetData(petData.ETIMGNUMBER);

		// 描述
		var _bookConfig = Manager<ConfigManager>.Instance.GetTbPetBookConfig().GetOrDefault(petData.ETTEMPNO);
		if (_bookConfig != null)
		{
			// Literal backslash-n sequences in the config text become real line breaks.
			m_Txt_Describe.text = _bookConfig.Desc.Replace("\\n", "\n");
		}
		else
		{
			m_Txt_Describe.text = "";
		}

		// 重洗
		var _priceConfig = Manager<ConfigManager>.Instance.GetTbPetResetPriceConfig().GetOrDefault(petData.ETTEMPNO);
		// A pet with no reset price row shows the cannot-reset marker and hides the money widget.
		if (_priceConfig == null)
		{
			// 无法重洗
			m_Obj_CannotReset.gameObject.SetActive(true);
			m_Com_Reset.collector.gameObject.SetActive(false);
		}
		else
		{
			m_Obj_CannotReset.gameObject.SetActive(false);
			m_Com_Reset.collector.gameObject.SetActive(true);
			// Flg chooses between the stone item cost and the crystal currency cost; in either
			// array, element 1 is used as the amount.
			if (_priceConfig.Flg)
			{
				int count = _priceConfig.Stone[1];
				m_Com_Reset.SetItem(m_ResetItemId,count);
			}
			else
			{
				int count = _priceConfig.Mojing[1];
				m_Com_Reset.SetData(PlayerDataHolder.SelectPlayerUid,PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL,count);
			}
		}

		// The base-point reset cost is read from one global config and shown in coins, whichever
		// pet is selected.
		var _basePriceConfig = Manager<ConfigManager>.Instance.GetTbPetResetBaseConfig();
		var _baseprice = _basePriceConfig.ResetBasePointCost;
		m_Com_ResetBase.SetData(PlayerDataHolder.SelectPlayerUid,PROTO_CURRENCY.PROTO_CURRENCY_COINS,_baseprice);
		// 可捕捉状态
		if (petData.ETALBUMCANPETFLG == 0)
		{
			m_Img_petFlg.LoadSpriteFromProject("assets/res/art/ui/atlastex/CommonIconResource/nocatch.png");
		}
		else
		{
			m_Img_petFlg.LoadSpriteFromProject("assets/res/art/ui/atlastex/CommonIconResource/catch.png");
		}
		// 宠物稀有度
		if (petData.ETRARE == 0)
		{
			// Rarity 0 and 1 have their own card; every other value falls to the last branch.
			m_Img_petType.LoadSpriteFromProject("assets/res/art/ui/atlastex/CommonIconResource/card_pu.png");
		}
		else if (petData.ETRARE == 1)
		{
			m_Img_petType.LoadSpriteFromProject("assets/res/art/ui/atlastex/CommonIconResource/card_yin.png");
		}
		else
		{
			m_Img_petType.LoadSpriteFromProject("assets/res/art/ui/atlastex/CommonIconResource/card_jin.png");
		}

		// 获取宠物是否可骑乘
		var _rideConfig = Manager<ConfigManager>.Instance.GetTbPetRideConfig().DataList; 
		bool flag = false;
		// Linear scan of the ride config; the pet counts as rideable if any row's PetId equals its
		// ETTEMPNO.
		for (int _i = 0; _i < _rideConfig.Count; _i++)
		{
			if (_rideConfig[_i].PetId == petData.ETTEMPNO)
			{
				flag = true;
				break;
			}
		}

		m_Obj_CanRide.SetActive(flag);
	}

	/// <summary>
	/// 刷新宠物解锁状态
	/// </summary>
	public void RefreshHeadState()
	{
		// Unlock data is looked up for m_Uid; only active heads are updated, and hidden cached
		// heads are left as they are.
		var petUnlockData = Manager<PetManager>.Instance.GetPetBoodUnlockData(m_Uid);
		foreach (var _head in petHeadDict.Values)
		{
			if (_head.collector.gameObject.activeSelf)
			{
				var _key = _head.m_PetConfig.ETTEMPNO;
				if (petUnlockData.ContainsKey(_key))
				{
					_head.SetHeadGrey(false);
				}
				else
				{
					_head.SetHeadGrey(true);
				}	
			}
		}
	}

	// ==================================++ 逻辑事件处理 ++==========================================

	Hotfix.Core.MEventHandle _EventHandle;
	private string m_Uid;

	private void OnEvent(PET_TYPE_EVENT type, object _obj)
	{
		switch (type)
		{
			// Only BOOK events are handled; a pet book update for a different uid is ignored.
			case PET_TYPE_EVENT.BOOK: // 有宠物解锁了,刷新目前的解锁状态
				var _proto = _obj as Proto_SC_PetBook;
				if (_proto.KUid != m_Uid)
				{
					return;
				}
				RefreshHeadState();
				break;
		}
	}

	private void OnClickTree(int treeIndex)
	{
		// The index is stored even when it is out of range; in that case the list is not changed.
		m_selectTreeIndex = treeIndex;
		if (treeIndex >= 0 && treeIndex < m_BookTreeView.TreeViewItemCount)
		{
			// 根据点击位置动态设置滚动的位置，让某一栏总是在上面
			m_BookTreeView.SetOtherUnExpand(treeIndex);
			// Changing expansion changes the number of rows, so the count must be reset before
			// scrolling.
			mLoopListView.SetListItemCount(m_BookTreeView.GetTotalItemAndChildCount());
			// Scrolls so that the selected race's header sits at the top with zero offset.
			mLoopListView.MovePanelToItemIndex(m_selectTreeIndex, 0);
		}
	}

	/// <summary>
	/// 点击二级按钮的回调
	/// </summary>
	/// <param name="pagedata"></param>
	private void OnClickClassify(TreePageData pagedata)
	{
		// Must be set before ShowPetHead, which reads it to pick the pet list.
		nowPageItemData = pagedata;
		ShowPetHead();
	}

	/// <summary>
	/// 刷新宠物头像界面
	/// </summary>
	private void ShowPetHead()
	{ 
		// 隐藏head列表
		foreach (var _head in petHeadDict.Values)
		{
			// All cached heads are hidden first; heads are reused by position, so those beyond the
			// new list's length stay hidden.
			_head.collector.gameObject.SetActive(false);
		}

		// 刷新所选择页面的宠物list
		var petList = Manager<PetManager>.Instance.petBookData[nowPageItemData.fatherIndex][nowPageItemData.index];

		// 宠物解锁状态
		var _petUnlockData = Manager<PetManager>.Instance.GetPetBoodUnlockData(m_Uid);
		for (int _i = 0; _i < petList.Count; _i++)
		{
			EnemyCommBaseConfig baseConfig = petList[_i];
			// The for variable is shared across iterations, so it is copied to give each click
			// closure its own index.
			int index = _i;

			Com_PetHead _head;
			if (petHeadDict.ContainsKey(index))
			{
				_head = petHeadDict[index];
			}
			else
			{
				_head = new Com_PetHead();
				// New heads are cloned from the template head under the scroll content.
				var _obj = GameObject.Instantiate(m_Com_PetHead.collector.gameObject,m_URollv_HeadList.content);
				_head.InitGeneralObjects(_obj);
				petHeadDict.Add(index,_head);
			}

			_head.collector.gameObject.SetActive(true);
			_head.SetData(baseConfig, true);
			// 灰态处理（未解锁）
			if (_petUnlockData.ContainsKey(baseConfig.ETTEMPNO))
			{
				_head.SetHeadGrey(false);
			}
			else
			{
				_head.SetHeadGrey(true);
			}

			// Clears the previous pet's handler from a reused head before binding the new one.
			_head.Button.onClick.RemoveAllListeners();
			_head.Button.onClick.AddListener(() => { ShowPet(index, baseConfig); });
			// The first head is clicked automatically, so ShowPet always reflects the newly chosen
			// page.
			if (index == 0)
			{
				// 默认选中第一个头像显示
				_head.Button.onClick.Invoke();
			}
		}
	}

	/// <summary>
	/// 显示基础属性or高级属性
	/// </summary>
	/// <param name="showbase"></param>
	private void ShowBaseAttr(bool showbase)
	{
		// The two panels are always shown exclusively of each other.
		m_Obj_Base.SetActive(showbase);
		m_Obj_Advance.SetActive(!showbase);
	}

	/// <summary>
	/// 获取途径
	/// </summary>
	private void OnClickGetWay()
	{
		// Returns with nothing shown while no head is selected.
		if (m_SelectPetHead == -1)
		{
			return;
		}
		var _config = petHeadDict[m_SelectPetHead].m_PetConfig;
		var _bookConfig = Manager<ConfigManager>.Instance.GetTbPetBookConfig().GetOrDefault(_config.ETTEMPNO);

		foreach (var _source in m_GetWayBtn.Values)
		{
			// Every source button is hidden first, so sources from the previously selected pet do
			// not linger.
			_source.gameObject.SetActive(false);
		}

		// Without a book config row, the sources panel is not opened at all.
		if (_bookConfig != null)
		{
			var _getWayList = _bookConfig.GetWay;
			
			// 获取来源表
			Dictionary<int, ItemResourceConfig> _sourceDict = Manager<ConfigManager>.Instance.GetTbItemResourceConfig().DataMap;
			for (int _i = 0; _i < _getWayList.Count; _i++)
			{
				// A missed lookup leaves sorce null, and that entry is skipped.
				_sourceDict.TryGetValue(_getWayList[_i], out ItemResourceConfig sorce);
				if (sorce != null && m_GetWayBtn.ContainsKey(sorce.SourceId))
				{
					var _btn = m_GetWayBtn[sorce.SourceId];
					_btn.onClick.RemoveAllListeners();
					// sorce is declared inside the loop, so each button's closure keeps its own
					// entry; OnClickGoto receives the resource Id, not the SourceId.
					_btn.onClick.AddListener(() =>
					{
						OnClickGoto(sorce.Id);
					});

					m_GetWayBtn[sorce.SourceId].gameObject.SetActive(true);
				}
			}
			// The panel opens even when no listed source matched a button.
			m_Obj_GetWay.SetActive(true);
		}
	}

	/// <summary>
	/// 点击跳转
	/// </summary>
	/// <param name="sourceId"></param>
	private void OnClickGoto(int sourceId)
	{
		// Navigates to the source first, then closes the encyclopedia panel.
		Manager<ItemManager>.Instance.GoToSource(sourceId);

		// 前往需要个行为就是关闭图鉴
		UIManager.GetUIPanel<PetBookPanel>().Close();
	}
}
