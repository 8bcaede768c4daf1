/*
 * Shows the player's titles as a left-hand scrolling list, either owned or not yet owned, beside a
 * detail area with a preview, a description, ways to obtain the title, and wear or remove buttons.
 * Open stores the role uid and title info, then calls the base Open. OnShow wires the listeners,
 * builds the caches and sets the owned toggle on. The toggle handlers load the scroll view, which
 * calls OnCellValidCallback for each cell, and one frame later OnFrameCallback clicks a cell so
 * that CellCallback fills the detail area. SkinManager title events replace the stored info and
 * reload the list, and every wear, remove or rename request goes through SkinManager.SendTitleEx
 * with the stored uid.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using cfg.Common;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using cfg.Title;
using cfg;
public class RoleTitleChildPanel : UIChild,IUIGeneral
{
    /// <summary>
    /// Prefab path returned by GetResPath.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/roleinfopanel/roletitlechildpanel.prefab";
    #region Field

    public ReferenceCollector collector;
    public CustomButton m_Btn_Bg;
    public CustomButton m_Btn_Close;
    public TextMeshProUGUI m_Txt_Title;
    public CustomToggle m_Tog_Have;
    public CustomToggle m_Tog_UnHave;
    public LoopGridScroll m_GRoll_LeftTypeScrollView;

    public Com_TitleLeftPage m_Com_TitleLeftPage;

    public GameObject m_Obj_StringTitle;
    public TextMeshProUGUI m_Txt_TitlePlayerTitle;
    public CustomButton m_Btn_CustomTitle;
    public GameObject m_Obj_ImgTitle;
    public Image m_Img_TitleBackground;
    public TextMeshProUGUI m_Txt_TitleDescribe;
    public RectTransform m_Tran_ObtainRoot;
    public GameObject m_Obj_Obtatin;
    public TextMeshProUGUI m_Txt_TitleObtain;
    public CustomButton m_Btn_TitleSubmit;
    public CustomButton m_Btn_TitleCancel;
    public CustomButton m_Btn_NotClick;
    #endregion

    #region UIDesigner Generated
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            this.InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        // ReferenceMap slots are positional, so this order must match the prefab's collector. Each
        // cast uses as, so a mismatched slot gives null rather than throwing.
        m_Btn_Bg = collector.ReferenceMap[0] as CustomButton;
        m_Btn_Close = collector.ReferenceMap[1] as CustomButton;
        m_Txt_Title = collector.ReferenceMap[2] as TextMeshProUGUI;
        m_Tog_Have = collector.ReferenceMap[3] as CustomToggle;
        m_Tog_UnHave = collector.ReferenceMap[4] as CustomToggle;
        m_GRoll_LeftTypeScrollView = collector.ReferenceMap[5] as LoopGridScroll;  

        // This left-page component bound from slot 6 is separate from the per-cell components kept
        // in m_PageDic.
        m_Com_TitleLeftPage = new Com_TitleLeftPage();
        m_Com_TitleLeftPage.InitGeneralObjects(collector.ReferenceMap[6] as ExportUI);

        m_Obj_StringTitle = collector.ReferenceMap[7] as GameObject;
        m_Txt_TitlePlayerTitle = collector.ReferenceMap[8] as TextMeshProUGUI;
        m_Btn_CustomTitle = collector.ReferenceMap[9] as CustomButton; //自定义称号按钮
        m_Obj_ImgTitle = collector.ReferenceMap[10] as GameObject;
        m_Img_TitleBackground = collector.ReferenceMap[11] as Image;
        m_Txt_TitleDescribe = collector.ReferenceMap[12] as TextMeshProUGUI;
        m_Tran_ObtainRoot = collector.ReferenceMap[13] as RectTransform; //获取方式根节点
        m_Obj_Obtatin = collector.ReferenceMap[14] as GameObject;//获取方式
        m_Txt_TitleObtain = collector.ReferenceMap[15] as TextMeshProUGUI;
        m_Btn_TitleSubmit = collector.ReferenceMap[16] as CustomButton;
        m_Btn_TitleCancel = collector.ReferenceMap[17] as CustomButton;
        m_Btn_NotClick = collector.ReferenceMap[18] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;

        m_Btn_Bg = null;
        m_Btn_Close = null;
        m_Txt_Title = null;
        m_Tog_Have = null;
        m_Tog_UnHave = null;
        m_GRoll_LeftTypeScrollView = null;

        // The child's own references are cleared before it is dropped.
        m_Com_TitleLeftPage.ClearGeneralObjects();
        m_Com_TitleLeftPage = null;

        m_Obj_StringTitle = null;
        m_Txt_TitlePlayerTitle = null;
        m_Btn_CustomTitle = null;
        m_Obj_ImgTitle = null;
        m_Img_TitleBackground = null;
        m_Txt_TitleDescribe = null;
        m_Tran_ObtainRoot = null;
        m_Obj_Obtatin = null;
        m_Txt_TitleObtain = null;
        m_Btn_TitleSubmit = null;
        m_Btn_TitleCancel = null;
        m_Btn_NotClick = null;
    }

    #endregion

    /// <summary>
    /// Role uid sent with every SendTitleEx request from this panel.
    /// </summary>
    private string m_Uid;
    /// <summary>
    /// Latest title info. Its Use value is compared with title ids to decide whether wear or remove
    /// is shown, and 0 marks the custom title as worn.
    /// </summary>
    private Proto_SC_TitleEx m_titleinfo;
    /// <summary>
    /// Cell components keyed by the cell GameObject's instance id, so a recycled cell reuses its
    /// Com_TitleLeftPage instead of binding a new one.
    /// </summary>
    private Dictionary<int,Com_TitleLeftPage> m_PageDic;
    /// <summary>
    /// Row index of the selected title in the list now shown, or -1 for none. It is kept when the
    /// tabs switch.
    /// </summary>
    int selectTitleIndex = -1;
    /// <summary>
    /// True while the owned list is shown. It chooses the data source in GetCellData and the branch
    /// taken in CellCallback.
    /// </summary>
    bool isHasList;

    /// <summary>
    /// Pool of cloned obtain-method entries, reused between selections and only ever grown.
    /// </summary>
    private List<GameObject> m_obtainList;
    /// <summary>
    /// Instance ids in the order cells were validated since the last Load. OnFrameCallback treats
    /// position i as the cell for row i.
    /// </summary>
    private List<int> m_instanceId;
                     
    /// <summary>
    /// The uid and info are stored before the base Open runs, so they are set before anything it
    /// triggers.
    /// </summary>
    public void Open(UIBase ui, Transform trans,string uid,Proto_SC_TitleEx info)
    {
        m_Uid = uid;
        m_titleinfo = info;
        Open(ui,trans);
    }

    protected override void OnShow()
    {
        m_Txt_Title.text = "称号";
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Bg.onClick.AddListener(Close);
        TrustEventHandle(Manager<SkinManager>.Instance.OnEvent.Add(OnEffectsEvent));

        m_Btn_TitleCancel.onClick.AddListener(OnClickCancelCallback);
        m_Btn_CustomTitle.onClick.AddListener(OnClickCustomTitleCallback);
        m_Btn_TitleSubmit.onClick.AddListener(OnClickTitleSubmitCallback);
        m_Tog_Have.onValueChanged.AddListener(OnClickHaveCallback);
        m_Tog_UnHave.onValueChanged.AddListener(OnClickUnHaveCallback);

        // These collections are rebuilt each time the panel is shown, and OnDestroy clears them.
        m_PageDic = new Dictionary<int, Com_TitleLeftPage>();
        m_obtainList = new List<GameObject>();
        m_instanceId = new List<int>();

        m_Txt_TitleDescribe.text = "";
        m_Txt_TitleObtain.text = "";
        selectTitleIndex = -1;

        // The cell callback is assigned before RefreshUI, so the first Load already fills cells.
        m_GRoll_LeftTypeScrollView.OnCellValid = OnCellValidCallback;
        RefreshUI();  
    }

    protected override void OnDestroy()
    {
        m_titleinfo = null;
        // Each cell component is cleared before the dictionary is dropped.
        foreach (var item in m_PageDic)
        {
            item.Value.ClearGeneralObjects();
        }
        m_PageDic.Clear();
        m_PageDic = null;
        m_obtainList.Clear();
        m_obtainList = null;
        m_instanceId.Clear();
        m_instanceId = null;
    }

    private void OnEffectsEvent(SKIN_TYPE_EVENT type, object _obj)
    {
        switch (type)
        {
            case SKIN_TYPE_EVENT.TITLE:
                {
                    // Every TITLE event replaces the stored info, but the list reloads only when
                    // Type equals the fixed message string.
                    m_titleinfo = (Proto_SC_TitleEx)_obj;
                    if (m_titleinfo.Type == "发送称号数据")
                    {
                        RefreshUI(); 
                    }
                }
                break;
            default:
                return;
        }
    }

    void RefreshUI()
    {
        // The owned toggle's value-changed handler does the actual loading. selectTitleIndex is
        // kept, so the same row is reselected afterwards.
        m_Tog_Have.IsOn = true;
    }

    void OnCellValidCallback(int rIndex, GameObject rObj)
    {
        var rInstanceId = rObj.GetInstanceID();
        if(!m_PageDic.ContainsKey(rInstanceId))
        {
            var com = new Com_TitleLeftPage();
            com.InitGeneralObjects(rObj);
            m_PageDic.Add(rInstanceId, com);
        }
        var data = GetCellData(rIndex);
        // Each time a cell is reused, it gets its row's data, the list kind, its row index and
        // CellCallback, and its highlight is recomputed.
        m_PageDic[rInstanceId].SetData(data, isHasList, rIndex, CellCallback);
        m_PageDic[rInstanceId].SetSelect(selectTitleIndex == rIndex);
        m_instanceId.Add(rInstanceId);
    }

    /// <summary>
    /// Walks the dictionary in enumeration order, counting until it reaches rIndex. For example,
    /// rIndex 2 returns the third entry. Owned entries give their config and unowned entries give
    /// the value itself. It returns null when rIndex is past the end.
    /// </summary>
    TitleMapConfig GetCellData(int rIndex)
    {
        TitleMapConfig temp = null;
        int index = 0;
        if (isHasList)
        {
            foreach (var item in Manager<SkinManager>.Instance.HaveTitleData)
            {
                if (index == rIndex)
                {
                    temp = item.Value.config;
                    return temp;
                }
                index++;
            }
        }
        else
        {
            foreach (var item in Manager<SkinManager>.Instance.UnHaveTitleData)
            {
                if (index == rIndex)
                {
                    temp = item.Value;
                    return temp;
                }
                index++;
            }
        }
        return temp;
    }

    void CellCallback(int index,TitleMapConfig data)
    {
        // Only the cell whose m_Index equals the clicked row stays highlighted.
        foreach (var item in m_PageDic.Values)
        {
            item.SetSelect(item.m_Index == index );
        }

        selectTitleIndex = index;  
        var outline = m_Txt_TitlePlayerTitle.GetComponent<TMP_Outline>();
        // Row 0 of the owned list is handled as the custom title. Its name comes from the
        // HaveTitleData entry with key 0, wrapped in the configured color tag.
        if(isHasList && index == 0)
        {
            var config = Manager<ConfigManager>.Instance.GetTbCommonConfig();
            m_Txt_TitlePlayerTitle.text = "<color=" + config.CustomNameColor +">" + 
                Manager<SkinManager>.Instance.HaveTitleData[0].customName + "</color>";
            // The outline takes the first three config entries as RGB with full alpha, so
            // [255,0,0] gives opaque red.
            outline.effectColor = new Color32((byte)config.CustomOutlineColor[0], (byte)config.CustomOutlineColor[1],
                (byte)config.CustomOutlineColor[2], (byte)255);
            outline.faceDilate = 0.3f;
            outline.outlineWidth = 0.3f;
            outline.Refresh();


            m_Txt_TitlePlayerTitle.gameObject.SetActive(true);
            m_Obj_StringTitle.SetActive(true);
            m_Obj_ImgTitle.SetActive(false);
            m_Txt_TitleDescribe.text = "自定义";
            m_Txt_TitleObtain.text = "自定义";
            m_Obj_Obtatin.SetActive(true);
            m_Btn_CustomTitle.gameObject.SetActive(true);

            // Pooled obtain entries are hidden, and only the template line with the custom text
            // stays visible.
            foreach (var item in m_obtainList)
            {
                item.SetActive(false);
            }

            // A Use of 0 means the custom title is worn, so remove is offered. Otherwise wear is
            // offered.
            if (m_titleinfo.Use == 0)
            {
                m_Btn_TitleSubmit.gameObject.SetActive(false);
                m_Btn_TitleCancel.gameObject.SetActive(true);
            }
            else
            {
                m_Btn_TitleSubmit.gameObject.SetActive(true);
                m_Btn_TitleCancel.gameObject.SetActive(false);
            }

            m_Btn_NotClick.gameObject.SetActive(false);
            return;
        }
        else
        {
            // When IsPicOrTxet is true, an image title is loaded from the atlas path built from
            // IconName. Otherwise the title is drawn as colored text with an outline.
            if(data.IsPicOrTxet)
            {
                m_Obj_StringTitle.SetActive(false);
                m_Obj_ImgTitle.SetActive(true);
                m_Img_TitleBackground.LoadSpriteFromProject("assets/res/art/ui/atlastex/Title/" + data.IconName + ".png").SetNativeSize(true);
            }
            else
            {
                m_Obj_StringTitle.SetActive(true);
                m_Obj_ImgTitle.SetActive(false);
                m_Txt_TitlePlayerTitle.text = "<color=" + data.Color + ">"+data.TextName+"</color>";
                outline.effectColor = new Color32((byte)data.OutlineColor[0], (byte)data.OutlineColor[1],
                    (byte)data.OutlineColor[2], (byte)255);
                outline.faceDilate = 0.3f;
                outline.outlineWidth = 0.3f;
                outline.Refresh();
            }
            
            m_Txt_TitleDescribe.text = data.Describe;
            // For normal titles the template stays hidden and is used only as the clone source.
            m_Obj_Obtatin.SetActive(false);

            foreach (var item in m_obtainList)
            {
                item.SetActive(false);
            }

            // Pooled entries are reused by position, and the template is cloned under ObtainRoot
            // only when more are needed. With 2 pooled and 3 obtain lines, 2 are reused, 1 is
            // cloned, and the pool grows to 3. Extra pooled entries stay hidden from the loop
            // above.
            for (int i=0;i<data.Obtain.Count;i++)
            {
                if(m_obtainList.Count > i)
                {
                    m_obtainList[i].transform.Find("Txt_TitleObtain").GetComponent<TextMeshProUGUI>().text = "获取方式："+ data.Obtain[i];
                    m_obtainList[i].SetActive(true);
                }
                else
                {
                    var go = GameObject.Instantiate(m_Obj_Obtatin,m_Tran_ObtainRoot);
                    go.transform.Find("Txt_TitleObtain").GetComponent<TextMeshProUGUI>().text = "获取方式："+ data.Obtain[i];
                    go.SetActive(true);
                    m_obtainList.Add(go);
                }
            }

            m_Btn_CustomTitle.gameObject.SetActive(false);
            // On the owned list, remove is shown when this title id equals Use and wear otherwise.
            // On the unowned list, both are hidden and a grayed, inactive button is shown.
            if (isHasList)
            {
                if(m_titleinfo.Use == data.Id)
                {
                    m_Btn_TitleSubmit.gameObject.SetActive(false);
                    m_Btn_TitleCancel.gameObject.SetActive(true);
                }
                else
                {
                    m_Btn_TitleSubmit.gameObject.SetActive(true);
                    m_Btn_TitleCancel.gameObject.SetActive(false);
                }

                m_Btn_NotClick.gameObject.SetActive(false);
            }
            else
            {
                m_Btn_TitleSubmit.gameObject.SetActive(false);
                m_Btn_TitleCancel.gameObject.SetActive(false);
                m_Btn_NotClick.gameObject.SetActive(true);
                m_Btn_NotClick.SetGray();
            }
        }
    }

    #region  左侧列表
    void OnClickHaveCallback(bool ison)
    {
        // Only the switch to on is handled. The switch to off is covered by the other toggle's
        // handler.
        if(ison)
        {
            isHasList = true;
            if (Manager<SkinManager>.Instance.HaveTitleData.Count > 0)
            {
                m_GRoll_LeftTypeScrollView.gameObject.SetActive(true);
                // m_instanceId is emptied before Load so that it refills only from this load's
                // cells. Selection waits one frame after Load.
                m_instanceId.Clear();
                m_GRoll_LeftTypeScrollView.Load(Manager<SkinManager>.Instance.HaveTitleData.Count, 0);
                Timer.AddFrameInvoke(1, OnFrameCallback);
            }
            else
            {
                // An empty list hides the scroll view and leaves the detail area as it was.
                m_GRoll_LeftTypeScrollView.gameObject.SetActive(false);
            }
        }

    }

    void OnClickUnHaveCallback(bool ison)
    {
        // Same as the owned handler, but over UnHaveTitleData.
        if(ison)
        {
            isHasList = false;
            if (Manager<SkinManager>.Instance.UnHaveTitleData.Count > 0)
            {
                m_GRoll_LeftTypeScrollView.gameObject.SetActive(true);
                m_instanceId.Clear();
                m_GRoll_LeftTypeScrollView.Load(Manager<SkinManager>.Instance.UnHaveTitleData.Count, 0);
                Timer.AddFrameInvoke(1, OnFrameCallback);
            }
            else
            {
                m_GRoll_LeftTypeScrollView.gameObject.SetActive(false);
            }
        }
    }

    void OnFrameCallback()
    {
        // Reclicks the previous row if that many cells were recorded, otherwise the first. For
        // example, a selection of 5 on a list that recorded 3 cells falls back to row 0.
        if(selectTitleIndex >= 0 && m_instanceId.Count > selectTitleIndex)
        {
            m_PageDic[m_instanceId[selectTitleIndex]].OnClickBtnCallback();
        }
        else if(m_PageDic.Count > 0 && m_instanceId.Count > 0)
        {
            m_PageDic[m_instanceId[0]].OnClickBtnCallback();
        }
    }

    #endregion

    #region 右侧称号信息

    //关闭称号佩戴
    void OnClickCancelCallback()
    {
        // Sends a request with title id 0 whenever Use is not negative.
        if(m_titleinfo.Use >= 0)
        {
            Manager<SkinManager>.Instance.SendTitleEx("关闭称号显示",m_Uid,0);
        }
    }
	//自定义
    void OnClickCustomTitleCallback()
    {
           //点击确认事件
           Action<string> consure = delegate (string Str)
           {
               // An empty name is rejected with a tip. A name containing a color tag is rejected
               // because CellCallback places the name inside a color rich-text tag.
               if (Str.Length > 0)
               {
                    if(Str.Contains("<color"))
                    {
                   	 Manager<NotifyManager>.Instance.Tip("自定义称号非法",false);
                    }
                    else
                    {
                   	 Manager<SkinManager>.Instance.SendTitleEx("修改自定义称号",m_Uid,0,Str);
                    }
                }
           		else
                {
                   Manager<NotifyManager>.Instance.Tip("称号不能为空",false);
                }
           };

           // Opens the rename dialog in custom-name mode with consure as its confirm handler.
           Manager<NotifyManager>.Instance.ShowChangeName("请输入自定义的名字:", "自定义名字", "请输入名字", consure, ChangeNameData.ChangeNameType.CustomName);
    }
	//确定称号佩戴
    void OnClickTitleSubmitCallback()
    {
        // Does nothing with no selection. Otherwise it sends the ID of the HaveTitleData entry
        // whose key is the selected row index.
        if (selectTitleIndex == -1)
            return;
        Manager<SkinManager>.Instance.SendTitleEx("使用称号", m_Uid, Manager<SkinManager>.Instance.HaveTitleData[selectTitleIndex].ID);
    }
    #endregion

}
