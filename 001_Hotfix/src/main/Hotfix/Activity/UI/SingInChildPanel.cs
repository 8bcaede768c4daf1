/*
 * Child view that shows one sign-in row per entry in the activity's WekItem list, cloning a
 * template row under a root transform. Open stores the activity data and uid, OnShow creates the
 * row pool and calls RefreshUI, and RefreshUI can be called again later with new data to update
 * the same rows.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

using System.Collections.Generic;
using DG.Tweening;
using Newtonsoft.Json.Linq;
using Google.Protobuf.Collections;

public class SingInChildPanel : UIChild, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/singinchildpanel.prefab";
    public ReferenceCollector collector;
    public RectTransform m_Tran_SingInRoot;
    public Com_SingInTemplate m_Com_SingInTemplate;

    private Proto_SC_Activity m_info;
    private string m_Uid;
    private List<Com_SingInTemplate> m_TemplateList;

    public string GetResPath()
    {
        return RESPATH;
    }
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector refObject = collectorObj.GetComponent<ReferenceCollector>();
        if (refObject != null)
        {
            this.InitGeneralObjects(refObject);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var uiObjs = collector.ReferenceMap;
        this.m_Tran_SingInRoot = uiObjs[0] as RectTransform;
        this.m_Com_SingInTemplate = new Com_SingInTemplate();
        this.m_Com_SingInTemplate.InitGeneralObjects(uiObjs[1] as ExportUI);
    }
    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Tran_SingInRoot = null;
        this.m_Com_SingInTemplate.ClearGeneralObjects();
        this.m_Com_SingInTemplate = null;
    }

    /// <summary>
    /// Stores the data before the base Open because OnShow hands it straight to RefreshUI.
    /// </summary>
    public void Open(UIBase ui, Transform trans, Proto_SC_Activity info, string uid)
    {
        m_info = info;
        m_Uid = uid;
        this.Open(ui, trans);
    }

    protected override void OnShow()
    {

        m_TemplateList = new List<Com_SingInTemplate>();
        RefreshUI(m_info, m_Uid);
    }

    protected override void OnDestroy()
    {
        foreach (var item in m_TemplateList)
        {
            item.ClearGeneralObjects();
        }
        m_TemplateList.Clear();
        m_TemplateList = null;
    }
    /// <summary>
    /// Needs m_TemplateList from OnShow. Rows are pooled by index: every row is hidden, then the
    /// first datas.Count are shown and filled, cloning new rows only when the pool is short. If one
    /// refresh has 7 entries and the next has 5, rows 0-4 are reused and rows 5-6 stay hidden.
    /// </summary>
    public void RefreshUI(Proto_SC_Activity info, string uid)
    {
        m_info = info;
        m_Uid = uid;
        var datas = m_info.WekItem;
        foreach (var item in m_TemplateList)
        {
            item.collector.gameObject.SetActive(false);
        }
        for (int i = 0; i < datas.Count; i++)
        {
            Com_SingInTemplate item;
            if (m_TemplateList.Count > i)
            {
                item = m_TemplateList[i];
            }
            else
            {
                item = new Com_SingInTemplate();
                var templat = GameObject.Instantiate(this.m_Com_SingInTemplate.collector.gameObject, this.m_Tran_SingInRoot);
                item.InitGeneralObjects(templat);
                m_TemplateList.Add(item);
            }
            item.collector.gameObject.SetActive(true);
            // Month is read at the same index as WekItem, so it must have at least as many
            // entries.
            item.SetData(datas[i], m_info.Month[i], i, m_info.ActivityId, m_Uid, m_info.Status);
        }
    }
}
