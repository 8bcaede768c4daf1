/*
 * Wraps one award-page prefab. InitGeneralObjects binds six slot wrappers from the first six
 * reference-collector entries. OnInit then wraps every child of the collector's transform into
 * m_ItemList, and callers fill slots through that list by position. ClearGeneralObjects must only
 * follow a successful InitGeneralObjects, since it walks m_ItemList and the six fields without
 * null checks.
 */
using System.Collections.Generic;
using UnityEngine;

public class Com_AwardList : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/towerectypepanel/com_awardlist.prefab";
    #region public
    public Com_PetAndItem m_Com_PetAndItem0 = null;
    public Com_PetAndItem m_Com_PetAndItem1 = null;
    public Com_PetAndItem m_Com_PetAndItem2 = null;
    public Com_PetAndItem m_Com_PetAndItem3 = null;
    public Com_PetAndItem m_Com_PetAndItem4 = null;
    public Com_PetAndItem m_Com_PetAndItem5 = null;

    #endregion
    /// <summary>
    /// Builds one Com_PetAndItem per direct child, in hierarchy order, so the list length is the
    /// child count rather than the six fixed fields.
    /// </summary>
    private void OnInit()
    {
        m_ItemList = new List<Com_PetAndItem>();
        int cnt = collector.transform.childCount;
        for (int i = 0; i < cnt; i++)
        {
            var trans = collector.transform.GetChild(i);
            Com_PetAndItem item = new Com_PetAndItem();
            item.InitGeneralObjects(trans.gameObject);
            m_ItemList.Add(item);
        }
    }

    /// <summary>
    /// Needs OnInit to have run, since m_ItemList is otherwise null; it is nulled here, so a second
    /// clear throws as well.
    /// </summary>
    private void OnClear()
    {
        for (int i = 0; i < m_ItemList.Count; i++)
        {
            m_ItemList[i].ClearGeneralObjects();
        }
        m_ItemList.Clear();
        m_ItemList = null;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        // When the object has no ReferenceCollector nothing is bound, and a later
        // ClearGeneralObjects would throw on the null list.
        var aReferenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (null != aReferenceCollector)
        {
            this.InitGeneralObjects(aReferenceCollector);
        }
    }


    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;

        m_Com_PetAndItem0 = new Com_PetAndItem();
        m_Com_PetAndItem0.InitGeneralObjects(objs[0] as ExportUI);

        m_Com_PetAndItem1 = new Com_PetAndItem();
        m_Com_PetAndItem1.InitGeneralObjects(objs[1] as ExportUI);

        m_Com_PetAndItem2 = new Com_PetAndItem();
        m_Com_PetAndItem2.InitGeneralObjects(objs[2] as ExportUI);

        m_Com_PetAndItem3 = new Com_PetAndItem();
        m_Com_PetAndItem3.InitGeneralObjects(objs[3] as ExportUI);

        m_Com_PetAndItem4 = new Com_PetAndItem();
        m_Com_PetAndItem4.InitGeneralObjects(objs[4] as ExportUI);

        m_Com_PetAndItem5 = new Com_PetAndItem();
        m_Com_PetAndItem5.InitGeneralObjects(objs[5] as ExportUI);

        // Runs after collector is assigned because OnInit reads its transform children.
        this.OnInit();
    }

    public void ClearGeneralObjects()
    {
        this.OnClear();

        collector = null;
        m_Com_PetAndItem0.ClearGeneralObjects(); m_Com_PetAndItem0 = null;
        m_Com_PetAndItem1.ClearGeneralObjects(); m_Com_PetAndItem1 = null;
        m_Com_PetAndItem2.ClearGeneralObjects(); m_Com_PetAndItem2 = null;
        m_Com_PetAndItem3.ClearGeneralObjects(); m_Com_PetAndItem3 = null;
        m_Com_PetAndItem4.ClearGeneralObjects(); m_Com_PetAndItem4 = null;
        m_Com_PetAndItem5.ClearGeneralObjects(); m_Com_PetAndItem5 = null;
    }

    public ReferenceCollector collector;
    public List<Com_PetAndItem> m_ItemList;
}
