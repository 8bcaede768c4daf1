/*
 * Lists families the player can join, with a search box and a detail area for the selected family.
 * Open and RefreshUI(uid, info) copy the server list into m_listInfo, the working list that the
 * grid and click callbacks index. Search rebuilds it from matches, and clearing the input restores
 * the full copy. One frame after each refresh a family is selected by invoking a cell's button:
 * the one matching FamilyManager.InquireID if it has a cell, else the first. The selected family's
 * id is kept for the apply request.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;
using Proto;
using System.Linq;

public class FamilyJoinChildPanel : UIChild, IUIGeneral
{
    #region IUIGeneral

    /// <summary>
    /// Prefab path that GetResPath returns for loading this panel.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/familypanel/familyjoinchildpanel.prefab";

    public ReferenceCollector collector;

    public GameObject m_Obj_Main;

    public LoopGridScroll m_GRoll_FamilyList;
    public Com_FamilyListTemplate m_Com_FamilyListTemplate;

    public TMP_InputField m_ITxt_Search;
    public CustomButton m_Btn_Search;

    public TextMeshProUGUI m_Txt_FamilyName;
    public TextMeshProUGUI m_Txt_Manifesfo;
    public TextMeshProUGUI m_Txt_President;

    public CustomButton m_Btn_OneClickJoin;
    public CustomButton m_Btn_ApplyJoin;

    public Com_Empty m_Com_Empty;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var tmpCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (null != tmpCollector)
        {
            InitGeneralObjects(tmpCollector);
        }
    }

    /// <summary>
    /// Binds fields by fixed position in ReferenceMap, so the prefab's entries must stay in the
    /// order 0 to 10.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        var tmpObjs = collector.ReferenceMap;

        m_Obj_Main = tmpObjs[0] as GameObject;

        m_GRoll_FamilyList = tmpObjs[1] as LoopGridScroll;
        m_Com_FamilyListTemplate = new Com_FamilyListTemplate();
        m_Com_FamilyListTemplate.InitGeneralObjects(tmpObjs[2] as ExportUI);

        m_ITxt_Search = tmpObjs[3] as TMP_InputField;
        m_Btn_Search = tmpObjs[4] as CustomButton;

        m_Txt_FamilyName = tmpObjs[5] as TextMeshProUGUI;
        m_Txt_Manifesfo = tmpObjs[6] as TextMeshProUGUI;
        m_Txt_President = tmpObjs[7] as TextMeshProUGUI;

        m_Btn_OneClickJoin = tmpObjs [8] as CustomButton;
        m_Btn_ApplyJoin = tmpObjs[9] as CustomButton;

        m_Com_Empty = new Com_Empty();
        m_Com_Empty.InitGeneralObjects(tmpObjs[10] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;

        m_Obj_Main = null;

        m_GRoll_FamilyList = null;
        m_Com_FamilyListTemplate.ClearGeneralObjects();
        m_Com_FamilyListTemplate = null;

        m_ITxt_Search = null;
        m_Btn_Search = null;

        m_Txt_FamilyName = null;
        m_Txt_Manifesfo = null;
        m_Txt_President = null;

        m_Btn_OneClickJoin = null;
        m_Btn_ApplyJoin = null;

        m_Com_Empty.ClearGeneralObjects();
        m_Com_Empty = null;
    }

    #endregion

    private string m_Uid;
    private Proto_FamilyList m_Info;

    /// <summary>
    /// One wrapper per reused cell object, keyed by its instance ID.
    /// </summary>
    private Dictionary<int, Com_FamilyListTemplate> m_ItemDic;

    /// <summary>
    /// Working copy that search clears and refills; m_Info.Info itself is never modified.
    /// </summary>
    private List<Proto_FamilyListInfo> m_listInfo;

    /// <summary>
    /// Id of the family last selected through a cell; sent by the apply button.
    /// </summary>
    private string m_joinId;

    /// <summary>
    /// Instance ID of the cell last bound to index 0, used as the fallback selection.
    /// </summary>
    private int m_firstId;

    public void Open(UIBase ui, Transform trans, string uid, Proto_SC_Family info)
    {
        m_Uid = uid;
        m_Info = info.FamilyList;
        // A new list is made so that later Clear calls in search leave the server data intact.
        m_listInfo = new List<Proto_FamilyListInfo>(m_Info.Info);
        base.Open(ui, trans);
    }

    protected override void OnShow()
    {
        m_ItemDic = new Dictionary<int, Com_FamilyListTemplate>();

        m_Btn_OneClickJoin.onClick.AddListener(OnClickOneclickJoinCallback);

        m_Btn_ApplyJoin.onClick.AddListener(OnClickApplyJoinCallback);

        m_Btn_Search.onClick.AddListener(OnClickSearchCallback);
        m_ITxt_Search.onValueChanged.AddListener(OnValueChangeSearch);

        m_GRoll_FamilyList.OnCellValid = OnCellValidCallback;

        RefreshUI();
    }

    public void RefreshUI(string uid, Proto_SC_Family info)
    {
        m_Uid = uid;
        m_Info = info.FamilyList;
        m_listInfo = new List<Proto_FamilyListInfo>(m_Info.Info);
        RefreshUI();
    }

    private void RefreshUI()
    {
        // IsInquire is a one-shot flag: it hides both join buttons for this refresh and is then
        // reset, so the next refresh shows them again.
        if (Manager<FamilyManager>.Instance.IsInquire)
        {
            m_Btn_OneClickJoin.gameObject.SetActive(false);
            m_Btn_ApplyJoin.gameObject.SetActive(false);
            Manager<FamilyManager>.Instance.IsInquire = false;
        }
        else
        {
            m_Btn_OneClickJoin.gameObject.SetActive(true);
            m_Btn_ApplyJoin.gameObject.SetActive(true);
        }
        m_GRoll_FamilyList.Load(m_listInfo.Count, 0);

        // OnFrameCallback runs one frame later and reads m_ItemDic and m_firstId, which
        // OnCellValidCallback fills as the grid binds cells.
        Timer.AddFrameInvoke(1, OnFrameCallback);
    }

    /// <summary>
    /// Looks for InquireID only among wrappers already created, then clears it so it is used once.
    /// An empty list hides the main area and shows the placeholder.
    /// </summary>
    private void OnFrameCallback()
    {
        if (m_listInfo.Count > 0)
        {
            if (Manager<FamilyManager>.Instance.InquireID != string.Empty)
            {
                bool tmpExitFamily = false;
                foreach (var item in m_ItemDic.Values)
                {
                    if (item.m_Info.Id == Manager<FamilyManager>.Instance.InquireID)
                    {
                        item.m_Button.onClick?.Invoke();
                        tmpExitFamily = true;
                        break;
                    }
                }

                if (!tmpExitFamily)
                {
                    m_ItemDic[m_firstId].m_Button.onClick?.Invoke();
                }
                
                Manager<FamilyManager>.Instance.InquireID = string.Empty;
            }
            else
            {
                m_ItemDic[m_firstId].m_Button.onClick?.Invoke();
            }
            m_Obj_Main.SetActive(true);
            m_Com_Empty.collector.gameObject.SetActive(false);
        }
        else
        {
            m_Obj_Main.SetActive(false);
            m_Com_Empty.collector.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Lets each cached wrapper release its references, then drops the caches and the working list.
    /// </summary>
    protected override void OnDestroy()
    {
        m_Info = null;

        foreach (var tmpItem in m_ItemDic)
        {
            tmpItem.Value.ClearGeneralObjects();
        }

        m_ItemDic.Clear();
        m_ItemDic = null;

        m_listInfo.Clear();
        m_listInfo = null;
    }


    /// <summary>
    /// rIndex refers to the current filtered m_listInfo, not to the full server list.
    /// </summary>
    private void OnCellValidCallback(int rIndex, GameObject rObj)
    {
        var tmpInstanceId = rObj.GetInstanceID();

        if (!m_ItemDic.ContainsKey(tmpInstanceId))
        {
            var tmpTemp = new Com_FamilyListTemplate();
            tmpTemp.InitGeneralObjects(rObj);
            m_ItemDic.Add(tmpInstanceId, tmpTemp);
        }

        var tmpInfo = m_listInfo[rIndex];
        m_ItemDic[tmpInstanceId].SetData(tmpInfo, rIndex, OnClickItemCallabck);

        if (rIndex == 0)
        {
            m_firstId = tmpInstanceId;
        }
    }

    /// <summary>
    /// Fills the detail area and remembers the id; it indexes m_listInfo, so it must be called with
    /// positions from the current load.
    /// </summary>
    private void OnClickItemCallabck(int rIndex)
    {
        var tmpInfo = m_listInfo[rIndex];
        m_joinId = tmpInfo.Id;
        m_Txt_FamilyName.text = tmpInfo.Name;
        m_Txt_Manifesfo.text = tmpInfo.Memo;
        m_Txt_President.text = tmpInfo.PresidentName;
    }

    private void OnClickOneclickJoinCallback()
    {
        // Sends no family id.
        Manager<FamilyManager>.Instance.SendFamily("一键加入", 0, "", "", "", 0);
    }

    private void OnClickApplyJoinCallback()
    {
        Manager<FamilyManager>.Instance.SendFamily("申请加入", 0, m_joinId, "", "", 0);
    }

    /// <summary>
    /// Only clearing the text restores the full list; typing does not filter until the search
    /// button is pressed.
    /// </summary>
    private void OnValueChangeSearch(string value)
    {
        if (value == "")
        {
            m_listInfo = new List<Proto_FamilyListInfo>(m_Info.Info);
            m_GRoll_FamilyList.Load(m_listInfo.Count, 0);
        }
    }

    /// <summary>
    /// Keeps families whose id or name contains the text; string.Contains is case-sensitive, e.g.
    /// "12" matches id "3120". An empty box shows a tip and leaves the list as it is.
    /// </summary>
    private void OnClickSearchCallback()
    {
        var tmpValue = m_ITxt_Search.text;
        if (tmpValue != "")
        {
            m_listInfo.Clear();

            foreach (var item in m_Info.Info)
            {
                if (item.Id.Contains(tmpValue) || item.Name.Contains(tmpValue))
                {
                    m_listInfo.Add(item);
                }
            }

            m_GRoll_FamilyList.Load(m_listInfo.Count, 0);
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("请输入公会编号或公会名称！", false);
        }
    }
}
