/*
 * Drives a popup panel that lists the pets of one owner (identified by a uid) that have bond data,
 * and shows each pet's bond levels, the pets each level requires, and which of those slots are
 * already filled. InitGeneralObjects binds the widgets by position from a ReferenceCollector, and
 * OnShow builds the pools and subscribes to pet data changes. RefreshUI then rebuilds the left
 * list and, one frame later, clicks an entry. OnClickItemCallabck builds one attribute row and one
 * page toggle per bond level; each page the SmoothMoveImage settles on calls MoveComplateCallback.
 * Clicking an open slot runs OnClickPetCallabck, PetSelectPanel, then OnSelectPetCallback.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PetBondPanel : UIPanel, IUIGeneral
{
    public string GetResPath()
    {
        return RESPATH;
    }
    /// <summary>
    /// Prefab path returned by GetResPath.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/petbondpanel.prefab";
    public ReferenceCollector collector;
    public UnityEngine.UI.Image m_Img_Mask;
    public CustomButton m_Btn_Bg;
    public CustomButton m_Btn_Close;
    public TMPro.TextMeshProUGUI m_Txt_Title;
    public LoopGridScroll m_GRoll_LeftView;
    public Com_PetHeadBond m_Com_PetHeadBond;
    public TMPro.TextMeshProUGUI m_Txt_PetName;
    public TMPro.TextMeshProUGUI m_Txt_BondNum;
    public UnityEngine.GameObject m_Obj_BondThree;
    public Com_PetHead m_Com_PetHeadTh;
    public Com_PetHead m_Com_PetHeadTh1;
    public Com_PetHead m_Com_PetHeadTh2;
    public Com_PetHead m_Com_PetHeadTh3;
    public UnityEngine.GameObject m_Obj_BondFour;
    public Com_PetHead m_Com_PetHeadFo;
    public Com_PetHead m_Com_PetHeadFo1;
    public Com_PetHead m_Com_PetHeadFo2;
    public Com_PetHead m_Com_PetHeadFo3;
    public Com_PetHead m_Com_PetHeadFo4;
    public UnityEngine.GameObject m_Obj_BondFive;
    public Com_PetHead m_Com_PetHeadFi;
    public Com_PetHead m_Com_PetHeadFi1;
    public Com_PetHead m_Com_PetHeadFi2;
    public Com_PetHead m_Com_PetHeadFi3;
    public Com_PetHead m_Com_PetHeadFi4;
    public Com_PetHead m_Com_PetHeadFi5;
    public UnityEngine.GameObject m_Obj_BondSix;
    public Com_PetHead m_Com_PetHeadSi;
    public Com_PetHead m_Com_PetHeadSi1;
    public Com_PetHead m_Com_PetHeadSi2;
    public Com_PetHead m_Com_PetHeadSi3;
    public Com_PetHead m_Com_PetHeadSi4;
    public Com_PetHead m_Com_PetHeadSi5;
    public Com_PetHead m_Com_PetHeadSi6;
    public UnityEngine.GameObject m_Obj_Attr;
    public UnityEngine.UI.ScrollRect m_Rollv_Attr;
    public Com_BondAttr1 m_Com_BondAttr1;
    public UnityEngine.RectTransform m_Tran_RawRoot;
    public UnityEngine.GameObject m_Obj_RawToggle;
    public Com_TipBtn m_Com_TipBtn;

    /// <summary>
    /// Accepts a raw GameObject and forwards to the collector overload; if the object has no
    /// ReferenceCollector, nothing is bound and every widget field keeps its old value.
    /// </summary>
    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        var root = collectorObj.GetComponent<ReferenceCollector>();
        if (root != null)
        {
            InitGeneralObjects(root);
        }
    }
    
    /// <summary>
    /// Binds widgets purely by position in ReferenceMap, so the order of the assignments below must
    /// match the order of entries in the prefab's collector exactly. Inserting, removing or
    /// reordering one entry shifts every later field onto the wrong object, and the as casts then
    /// yield null or a wrong widget. Composite widgets are wrapped in a new Com_ object that binds
    /// its own children from the ExportUI entry.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        var objs = collector.ReferenceMap;
        int index = 0;

        m_Img_Mask = objs[index] as UnityEngine.UI.Image;
        index++;

        m_Btn_Bg = objs[index] as CustomButton;
        index++;

        m_Btn_Close = objs[index] as CustomButton;
        index++;

        m_Txt_Title = objs[index] as TMPro.TextMeshProUGUI;
        index++;

        m_GRoll_LeftView = objs[index] as LoopGridScroll;
        index++;

        // Prefab instance of the left-list head; cloned list cells get their own Com_PetHeadBond
        // wrappers in LeftViewOnCellValid.
        m_Com_PetHeadBond = new Com_PetHeadBond();
        m_Com_PetHeadBond.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Txt_PetName = objs[index] as TMPro.TextMeshProUGUI;
        index++;

        m_Txt_BondNum = objs[index] as TMPro.TextMeshProUGUI;
        index++;

        // The next four entries form the three-pet layout group: one head for the bonded pet
        // itself, then the three requirement heads. The four-, five- and six-pet groups below
        // follow the same pattern with one more head each.
        m_Obj_BondThree = objs[index] as UnityEngine.GameObject;
        index++;

        m_Com_PetHeadTh = new Com_PetHead();
        m_Com_PetHeadTh.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Com_PetHeadTh1 = new Com_PetHead();
        m_Com_PetHeadTh1.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Com_PetHeadTh2 = new Com_PetHead();
        m_Com_PetHeadTh2.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Com_PetHeadTh3 = new Com_PetHead();
        m_Com_PetHeadTh3.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Obj_BondFour = objs[index] as UnityEngine.GameObject;
        index++;

        m_Com_PetHeadFo = new Com_PetHead();
        m_Com_PetHeadFo.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Com_PetHeadFo1 = new Com_PetHead();
        m_Com_PetHeadFo1.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Com_PetHeadFo2 = new Com_PetHead();
        m_Com_PetHeadFo2.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Com_PetHeadFo3 = new Com_PetHead();
        m_Com_PetHeadFo3.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Com_PetHeadFo4 = new Com_PetHead();
        m_Com_PetHeadFo4.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Obj_BondFive = objs[index] as UnityEngine.GameObject;
        index++;

        m_Com_PetHeadFi = new Com_PetHead();
        m_Com_PetHeadFi.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Com_PetHeadFi1 = new Com_PetHead();
        m_Com_PetHeadFi1.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Com_PetHeadFi2 = new Com_PetHead();
        m_Com_PetHeadFi2.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Com_PetHeadFi3 = new Com_PetHead();
        m_Com_PetHeadFi3.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Com_PetHeadFi4 = new Com_PetHead();
        m_Com_PetHeadFi4.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Com_PetHeadFi5 = new Com_PetHead();
        m_Com_PetHeadFi5.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Obj_BondSix = objs[index] as UnityEngine.GameObject;
        index++;

        m_Com_PetHeadSi = new Com_PetHead();
        m_Com_PetHeadSi.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Com_PetHeadSi1 = new Com_PetHead();
        m_Com_PetHeadSi1.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Com_PetHeadSi2 = new Com_PetHead();
        m_Com_PetHeadSi2.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Com_PetHeadSi3 = new Com_PetHead();
        m_Com_PetHeadSi3.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Com_PetHeadSi4 = new Com_PetHead();
        m_Com_PetHeadSi4.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Com_PetHeadSi5 = new Com_PetHead();
        m_Com_PetHeadSi5.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Com_PetHeadSi6 = new Com_PetHead();
        m_Com_PetHeadSi6.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Obj_Attr = objs[index] as UnityEngine.GameObject;
        index++;

        m_Rollv_Attr = objs[index] as UnityEngine.UI.ScrollRect;
        index++;

        // Template row; OnClickItemCallabck clones its GameObject under m_Rollv_Attr.content for
        // each bond level.
        m_Com_BondAttr1 = new Com_BondAttr1();
        m_Com_BondAttr1.InitGeneralObjects(objs[index] as ExportUI);
        index++;

        m_Tran_RawRoot = objs[index] as UnityEngine.RectTransform;
        index++;

        // Template toggle, cloned under m_Tran_RawRoot, one per bond level, to act as page
        // buttons.
        m_Obj_RawToggle = objs[index] as UnityEngine.GameObject;
        index++;

        m_Com_TipBtn = new Com_TipBtn();
        m_Com_TipBtn.InitGeneralObjects(objs[index] as ExportUI);
        index++;
    }
    
    /// <summary>
    /// Undoes InitGeneralObjects. Nested wrappers are told to clear their own references before the
    /// field is dropped, so this must only run after a successful bind, or those calls hit null
    /// fields.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;

        m_Img_Mask = null;

        m_Btn_Bg = null;

        m_Btn_Close = null;

        m_Txt_Title = null;

        m_GRoll_LeftView = null;

        m_Com_PetHeadBond.ClearGeneralObjects();
        m_Com_PetHeadBond = null;

        m_Txt_PetName = null;

        m_Txt_BondNum = null;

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

        m_Obj_Attr = null;

        m_Rollv_Attr = null;

        m_Com_BondAttr1.ClearGeneralObjects();
        m_Com_BondAttr1 = null;

        m_Tran_RawRoot = null;

        m_Obj_RawToggle = null;

        m_Com_TipBtn.ClearGeneralObjects();
        m_Com_TipBtn = null;
    }
    /// <summary>
    /// Registers the panel on the PopUp layer; the remaining arguments are passed to UIPanel
    /// unchanged.
    /// </summary>
    public PetBondPanel()
        : base(EUILayer.PopUp, EUIRepelType.None, (EUIRepelType)62, 0)
    { }

    /// <summary>
    /// Owner uid passed to Open; it filters pet data and pet-change events and goes into the bond
    /// request.
    /// </summary>
    private string m_Uid;
    /// <summary>
    /// Pets of m_Uid that have bond data; list cells and clicks index into it by row.
    /// </summary>
    private List<PetBondData> m_bondDataList;
    /// <summary>
    /// Wrappers for the scroll's cell objects, keyed by GetInstanceID, so a recycled cell reuses
    /// its wrapper instead of creating a new one.
    /// </summary>
    private Dictionary<int, Com_PetHeadBond> m_itemDic;
    /// <summary>
    /// Index of the selected pet (PetData.data.Index, not a row). -1 means no selection yet, which
    /// makes OnFrameCallback pick the first cell.
    /// </summary>
    private int m_petIndex;
    /// <summary>
    /// Pool of cloned attribute rows; it only grows, and rows beyond the current pet's level count
    /// are hidden.
    /// </summary>
    private List<Com_BondAttr1> m_bondAttrs;
    /// <summary>
    /// Pool of cloned page toggles, managed the same way as m_bondAttrs.
    /// </summary>
    private List<GameObject> m_rawList;
    /// <summary>
    /// Requirement heads per layout, excluding the first head of each group, which shows the bonded
    /// pet itself.
    /// </summary>
    private List<Com_PetHead> m_threeList;
    private List<Com_PetHead> m_fourList;
    private List<Com_PetHead> m_fiveList;
    private List<Com_PetHead> m_sixList;

    /// <summary>
    /// Zero-based slot within the shown bond level that was last clicked; it is sent to the server
    /// as selectIndex + 1.
    /// </summary>
    private int selectIndex;
    /// <summary>
    /// Bond level of the page currently shown, as reported by SmoothMoveImage.
    /// </summary>
    private int levelIndex;
    private PetBondData m_currData;
    private SmoothMoveImage m_script;

    /// <summary>
    /// Stores the uid before Open so that OnShow, which runs during Open, already sees it.
    /// </summary>
    public void Open(string uid)
    {
        m_Uid = uid;
        Open();
    }

    /// <summary>
    /// Initialises per-show state and hooks callbacks. The subscription made here is released in
    /// OnDestroy, and m_petIndex is reset so the first cell is selected automatically.
    /// </summary>
    protected override void OnShow()
    {
        m_Txt_Title.text = "羁 绊";

        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Bg.onClick.AddListener(Close);

        // The paging script on the attribute area; it receives the page count and reports the
        // settled page through MoveComplateCallback.
        m_script = m_Obj_Attr.GetComponent<SmoothMoveImage>();

        m_itemDic = new Dictionary<int, Com_PetHeadBond>();
        m_bondAttrs = new List<Com_BondAttr1>();
        m_rawList = new List<GameObject>();
        m_bondDataList = new List<PetBondData>();

        m_threeList = new List<Com_PetHead>()
        {
            m_Com_PetHeadTh1,
            m_Com_PetHeadTh2,
            m_Com_PetHeadTh3
        };

        m_fourList = new List<Com_PetHead>()
        {
            m_Com_PetHeadFo1,
            m_Com_PetHeadFo2,
            m_Com_PetHeadFo3,
            m_Com_PetHeadFo4
        };

        m_fiveList = new List<Com_PetHead>()
        {
            m_Com_PetHeadFi1,
            m_Com_PetHeadFi2,
            m_Com_PetHeadFi3,
            m_Com_PetHeadFi4,
            m_Com_PetHeadFi5
        };

        m_sixList = new List<Com_PetHead>()
        {
            m_Com_PetHeadSi1,
            m_Com_PetHeadSi2,
            m_Com_PetHeadSi3,
            m_Com_PetHeadSi4,
            m_Com_PetHeadSi5,
            m_Com_PetHeadSi6
        };

        PlayerDataHolder.OnPetDataChanged += OnPetDataChangeCallback;

        // Must be assigned before RefreshUI calls Load, so that the cells created by Load are
        // bound to data.
        m_GRoll_LeftView.OnCellValid = LeftViewOnCellValid;
        m_petIndex = -1;
        RefreshUI();
    }

    /// <summary>
    /// Keeps a pet only if its useFlag is non-zero, its Wild value is at most 1, and
    /// PetManager.AllBondDic has an entry for its Id. Each kept pet is paired with that entry's
    /// SubData.
    /// </summary>
    private void RefreshPetdata()
    {
        m_bondDataList.Clear();
        List<PetData> petDatalist = PlayerDataHolder.GetPetDatasFromUid(m_Uid);
        foreach (var data in petDatalist)
        {
            if (data.useFlag != 0 && data.data.Wild <= 1 && Manager<PetManager>.Instance.AllBondDic.ContainsKey(data.data.Id))
            {
                PetBondData temp = new PetBondData();
                // Later code reads BondInfo.Level and BondInfo.Active without null checks, so a
                // missing BondInfo is replaced on the shared pet data with an empty one.
                if (data.data.BondInfo == null)
                {
                    data.data.BondInfo = new Proto_PetBondInfo();
                }
                temp.Id = data.data.Id;
                temp.SubData = Manager<PetManager>.Instance.AllBondDic[data.data.Id].SubData;
                temp.PetData = data;
                m_bondDataList.Add(temp);
            }
        }
    }

    /// <summary>
    /// Unsubscribes first, so a pet change arriving during teardown cannot call RefreshUI on
    /// collections that are being nulled.
    /// </summary>
    protected override void OnDestroy()
    {
        PlayerDataHolder.OnPetDataChanged -= OnPetDataChangeCallback;

        foreach (var item in m_itemDic)
        {
            item.Value.ClearGeneralObjects();
        }
        m_itemDic.Clear();
        m_itemDic = null;

        foreach (var item in m_bondAttrs)
        {
            item.ClearGeneralObjects();
        }
        m_bondAttrs.Clear();
        m_bondAttrs = null;

        m_rawList.Clear();
        m_rawList = null;

        m_currData = null;
        m_script = null;

        m_bondDataList.Clear();
        m_bondDataList = null;

        m_threeList.Clear();
        m_threeList = null;

        m_fourList.Clear();
        m_fourList = null;

        m_fiveList.Clear();
        m_fiveList = null;

        m_sixList.Clear();
        m_sixList = null;
    }

    /// <summary>
    /// Ignores changes for other owners. Because m_petIndex is kept, the refresh reselects the same
    /// pet if its cell is present.
    /// </summary>
    private void OnPetDataChangeCallback(string uid)
    {
        if (uid == m_Uid)
        {
            RefreshUI();

        }
    }

    /// <summary>
    /// Rebuilds the data list from scratch. With no eligible pets the left list is hidden and no
    /// selection is made, so the right side keeps whatever it last showed.
    /// </summary>
    private void RefreshUI()
    {
        RefreshPetdata();
        if (m_bondDataList.Count > 0)
        {
            m_GRoll_LeftView.gameObject.SetActive(true);
            m_GRoll_LeftView.Load(m_bondDataList.Count, 0);
            // Deferred one frame so that Load has created the cells and LeftViewOnCellValid has
            // filled m_itemDic before a click is simulated.
            Timer.AddFrameInvoke(1, OnFrameCallback);
        }
        else
        {
            m_GRoll_LeftView.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Simulates a click on one cell. With m_petIndex -1 it takes the first wrapper in dictionary
    /// enumeration order. Otherwise it takes the wrapper whose pet Index matches; if no cell holds
    /// that pet, nothing is clicked.
    /// </summary>
    private void OnFrameCallback()
    {
        foreach (var item in m_itemDic)
        {
            if (m_petIndex == -1)
            {
                item.Value.m_Button.onClick?.Invoke();
                return;
            }
            if (item.Value.m_PetData.PetData.data.Index == m_petIndex)
            {
                item.Value.m_Button.onClick?.Invoke();
                return;
            }
        }
    }

    /// <summary>
    /// Called by the scroll for each cell it shows. A recycled GameObject keeps its wrapper and is
    /// rebound to the new row, with OnClickItemCallabck as the click handler.
    /// </summary>
    private void LeftViewOnCellValid(int rIndex, GameObject rObj)
    {
        var itemId = rObj.GetInstanceID();
        if (!m_itemDic.ContainsKey(itemId))
        {
            Com_PetHeadBond com = new Com_PetHeadBond();
            com.InitGeneralObjects(rObj);
            m_itemDic.Add(itemId, com);
        }

        PetBondData m_PetData = m_bondDataList[rIndex];
        m_itemDic[itemId].SetData(m_PetData, rIndex, OnClickItemCallabck);
    }

    /// <summary>
    /// Makes row rIndex the current pet and rebuilds the right side. Cells are highlighted by
    /// comparing their stored m_Index, so only cells bound to that row light up.
    /// </summary>
    private void OnClickItemCallabck(int rIndex)
    {
        m_currData = m_bondDataList[rIndex];
        m_petIndex = m_currData.PetData.data.Index;

        foreach (var item in m_itemDic.Values)
        {
            item.SetSelect(item.m_Index == rIndex);
        }

        // All four layout groups get the bonded pet in their first head, so whichever group
        // MoveComplateCallback shows already has it.
        m_Com_PetHeadTh.SetData(m_currData.PetData.data, false);
        m_Com_PetHeadFo.SetData(m_currData.PetData.data, false);
        m_Com_PetHeadFi.SetData(m_currData.PetData.data, false);
        m_Com_PetHeadSi.SetData(m_currData.PetData.data, false);

        // Hides every pooled row and toggle first. A pet with fewer bond levels than the last one
        // shown then leaves no stale entries visible.
        foreach (var item in m_bondAttrs)
        {
            item.collector.gameObject.SetActive(false);
        }

        foreach (var item in m_rawList)
        {
            item.SetActive(false);
        }

        int num = 0;
        // One row and one toggle per SubData entry. Pooled objects are reused by position, and a
        // new one is cloned only when the pool is shorter than num + 1.
        foreach (var item in m_currData.SubData.Values)
        {
            Com_BondAttr1 cur;
            if (m_bondAttrs.Count > num)
            {
                cur = m_bondAttrs[num];
            }
            else
            {
                cur = new Com_BondAttr1();
                var obj = GameObject.Instantiate(m_Com_BondAttr1.collector.gameObject,m_Rollv_Attr.content);
                cur.InitGeneralObjects(obj);
                m_bondAttrs.Add(cur);
            }
            cur.collector.gameObject.SetActive(true);
            // Compares the pet's bond level with the one-based level number. For example, with
            // Level 3 the first two rows (num 0 and 1) get true and the third gets false.
            var active = m_currData.PetData.data.BondInfo.Level > (num + 1);
            cur.SetData(item, active);


            GameObject raw;

            if (m_rawList.Count > num)
            {
                raw = m_rawList[num];
            }
            else
            {
                raw = GameObject.Instantiate(m_Obj_RawToggle, m_Tran_RawRoot);
                m_rawList.Add(raw);
            }


            Toggle toggle = raw.GetComponent<Toggle>();
            // Copied per iteration so that each toggle's closure keeps its own one-based page
            // number instead of sharing num.
            var tempCount = num + 1;
            // Reused toggles would otherwise keep the listeners of a previously selected pet and
            // fire several page moves.
            toggle.onValueChanged.RemoveAllListeners();
            toggle.onValueChanged.AddListener(delegate (bool ison)
            {
                if (ison)
                {
                    m_script.OnButtonClick(tempCount);
                }
            });
            raw.SetActive(true);

            num++;
        }

        // Set before refreshBtnOn so that the page move it starts reports back here.
        m_script.MoveComplateCallback = MoveComplateCallback;
        m_script.SetPageNum(num);

        // Starts on the page equal to the bond level, reduced by one when the level is past the
        // page count. For example, 3 pages with Level 4 gives 3, while Level 2 stays 2.
        var nowIndex = m_currData.PetData.data.BondInfo.Level;
        if (m_currData.PetData.data.BondInfo.Level > num)
        {
            nowIndex -= 1;
        }
        m_script.refreshBtnOn(nowIndex);

        m_Txt_PetName.text = m_currData.PetData.data.Name;
    }

    /// <summary>
    /// Shows the required pets of bond level index. Pet-list lengths 3 to 6 pick the matching
    /// layout group. Any other length leaves litfList empty, so no head is updated and the group
    /// visibility stays as before.
    /// </summary>
    private void MoveComplateCallback(int index)
    {
        levelIndex = index;
        PetBondSubData subData = m_currData.SubData[index];
        List<Com_PetHead> litfList = new List<Com_PetHead>();
        switch (subData.PetList.Count)
        {
            case 3:
                m_Obj_BondThree.gameObject.SetActive(true);
                m_Obj_BondFour.gameObject.SetActive(false);
                m_Obj_BondFive.gameObject.SetActive(false);
                m_Obj_BondSix.gameObject.SetActive(false);
                litfList = m_threeList;
                break;
            case 4:
                m_Obj_BondThree.gameObject.SetActive(false);
                m_Obj_BondFour.gameObject.SetActive(true);
                m_Obj_BondFive.gameObject.SetActive(false);
                m_Obj_BondSix.gameObject.SetActive(false);
                litfList = m_fourList;
                break;
            case 5:
                m_Obj_BondThree.gameObject.SetActive(false);
                m_Obj_BondFour.gameObject.SetActive(false);
                m_Obj_BondFive.gameObject.SetActive(true);
                m_Obj_BondSix.gameObject.SetActive(false);
                litfList = m_fiveList;
                break;
            case 6:
                m_Obj_BondThree.gameObject.SetActive(false);
                m_Obj_BondFour.gameObject.SetActive(false);
                m_Obj_BondFive.gameObject.SetActive(false);
                m_Obj_BondSix.gameObject.SetActive(true);
                litfList = m_sixList;
                break;
        }

        // Each required pet id is looked up in PetManager.EnemyData. Its lock overlay shows the
        // text child and hides the icon child; whether the overlay itself shows is decided by the
        // level comparison below.
        for (int i = 0; i < subData.PetList.Count; i++)
        {
            if (litfList.Count > i)
            {
                var tempIndex = i;
                litfList[i].SetData(Manager<PetManager>.Instance.EnemyData[subData.PetList[i]], false);
                litfList[i].m_Img_Lock.transform.Find("Lock").gameObject.SetActive(false);
                litfList[i].m_Img_Lock.transform.Find("Txt").gameObject.SetActive(true);
                litfList[i].Button.onClick.RemoveAllListeners();
                litfList[i].Button.onClick.AddListener(delegate ()
                {
                    if (levelIndex == m_currData.PetData.data.BondInfo.Level)
                    {
                        selectIndex = tempIndex;
                        OnClickPetCallabck();
                    }
                    else
                    {
                        Manager<NotifyManager>.Instance.Tip("请先完成低等级羁绊");
                    }
                });

                // A level below the pet's bond level counts as completed: heads are unlocked, not
                // clickable, and the counter shows the full required count.
                if (levelIndex < m_currData.PetData.data.BondInfo.Level)
                {
                    litfList[i].m_Img_Lock.gameObject.SetActive(false);
                    litfList[i].Button.onClick.RemoveAllListeners();
                    m_Txt_BondNum.text = string.Format("×{0}", subData.PetList.Count);
                }
                else if (levelIndex == m_currData.PetData.data.BondInfo.Level)
                {
                    litfList[i].m_Img_Lock.gameObject.SetActive(true);
                    litfList[i].Button.onClick.RemoveAllListeners();
                    litfList[i].Button.onClick.AddListener(delegate ()
                    {
                        selectIndex = tempIndex;
                        OnClickPetCallabck();
                    });

                    for (int j = 0; j < m_currData.PetData.data.BondInfo.Active.Count; j++)
                    {
                        if (m_currData.PetData.data.BondInfo.Active[j] == (tempIndex + 1))
                        {
                            litfList[i].m_Img_Lock.gameObject.SetActive(false);
                            litfList[i].Button.onClick.RemoveAllListeners();
                            break;
                        }
                    }
                    m_Txt_BondNum.text = string.Format("×{0}", m_currData.PetData.data.BondInfo.Active.Count);
                }
                else
                {
                    litfList[i].m_Img_Lock.gameObject.SetActive(true);
                    litfList[i].Button.onClick.RemoveAllListeners();
                    litfList[i].Button.onClick.AddListener(delegate ()
                    {
                        Manager<NotifyManager>.Instance.Tip("请先完成低等级羁绊");
                    });
                    m_Txt_BondNum.text = "×0";
                }
            }

        }
    }

    /// <summary>
    /// Collects candidates for the selected slot: pets of the owner with useFlag above zero, Wild
    /// at most 1, the slot's required Id, and not the bonded pet itself. IsSelected is set when the
    /// pet's base value is at least the negated NeedPoint and its level is at least NeedLevel. That
    /// same negated NeedPoint appears in the description text.
    /// </summary>
    private void OnClickPetCallabck()
    {
        List<PetData> petDatalist = PlayerDataHolder.GetPetDatasFromUid(m_Uid);
        List<SelectPetData> beLockPetDatas = new List<SelectPetData>();
        foreach (var item in petDatalist)
        {
            if (item != null && item.useFlag > 0 && item.data.Index != m_currData.PetData.data.Index && item.data.Id == m_currData.SubData[levelIndex].PetList[selectIndex] && item.data.Wild <= 1)
            {
                SelectPetData selectData = new SelectPetData();

                if (Manager<PetManager>.Instance.GetPetNowBaseValue(item.data) >= -m_currData.SubData[levelIndex].NeedPoint && item.data.Level >= m_currData.SubData[levelIndex].NeedLevel)
                {
                    selectData.Index = item.data.Index;
                    selectData.IsSelected = true;
                }
                else
                {
                    selectData.Index = item.data.Index;
                    selectData.IsSelected = false;
                }
                beLockPetDatas.Add(selectData);
            }
        }
        var desStr = string.Format("等级要求:{0}级以上  档位要求:{1}档以上", m_currData.SubData[levelIndex].NeedLevel
                    , -m_currData.SubData[levelIndex].NeedPoint);
        // The chosen pet's index is returned through OnSelectPetCallback.
        UIManager.GetUIPanel<PetSelectPanel>().Open(m_Uid, OnSelectPetCallback, EPetSelectType.INDEX, beLockPetDatas, -1, desStr);
    }

    /// <summary>
    /// Sends the slot as a one-based number (selectIndex + 1), together with the bonded pet's
    /// index, the chosen pet's index and the level being viewed. The panel only updates again if a
    /// later OnPetDataChanged arrives for this uid.
    /// </summary>
    private void OnSelectPetCallback(int index)
    {
        Manager<PetManager>.Instance.SendPetBond(m_Uid, "激活羁绊", selectIndex + 1, m_currData.PetData.data.Index, index, levelIndex);
    }
}
