/*
 * A popup that lists the pets offered by a server choose-pet message and reports the player's
 * pick. Open(info) stores the message so the show step can build the list from it. For each pet,
 * the prefab's template card is cloned into the scroll view content, and clones from earlier shows
 * are reused. Choosing a card sends the pet id through TaskManager and closes the panel. OnDestroy
 * clears the bindings of every clone it created.
 */
using System.Collections.Generic;
using cfg;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TaskSelectPetPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/taskpanel/taskselectpetpanel.prefab";
    public ReferenceCollector collector;
    //ScrollRect
    public ScrollRect m_Rollv_TaskSelectScrollView;
    //Com_TaskSelectTeamplate
    public Com_TaskSelectTeamplate m_Com_TaskSelectTeamplate;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var refCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (refCollector != null)
        {
            InitGeneralObjects(refCollector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        var objs = collector.ReferenceMap;
        m_Rollv_TaskSelectScrollView = objs[0] as ScrollRect;
        m_Com_TaskSelectTeamplate = new Com_TaskSelectTeamplate();
        m_Com_TaskSelectTeamplate.InitGeneralObjects(objs[1] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        collector = null;

        m_Rollv_TaskSelectScrollView = null;
        m_Com_TaskSelectTeamplate.ClearGeneralObjects();
        m_Com_TaskSelectTeamplate = null;
    }

    private Proto_SC_Choose_Pet m_Info;
    public TaskSelectPetPanel() : base(EUILayer.Normal, EUIRepelType.None, EUIRepelType.None)
    {
        customRepelGroupId = (int)EUIRepelGroup.ALL;
    }

    public void Open(Proto_SC_Choose_Pet info)
    {
        // The message is stored before Open is called because RefreshUI reads m_Info.PetList when
        // the panel shows.
        m_Info = info;
        Open();
    }

    private List<Com_TaskSelectTeamplate> m_ItemList;
    protected override void OnShow()
    {
        m_ItemList = new List<Com_TaskSelectTeamplate>();
        RefreshUI();
    }

    protected override void OnDestroy()
    {
        m_Info = null;
        foreach (var item in m_ItemList)
        {
            item.ClearGeneralObjects();
        }
        m_ItemList.Clear();
        m_ItemList = null;
    }

    private void RefreshUI()
    {
        // Every existing clone is hidden first, and only as many as there are pets are shown
        // again. For example, with 5 clones and 3 pets, clones 0 to 2 are reactivated and filled,
        // while clones 3 and 4 stay inactive.
        foreach (var item in m_ItemList)
        {
            item.collector.gameObject.SetActive(false);
        }
        for (int i = 0; i < m_Info.PetList.Count; i++)
        {
            Com_TaskSelectTeamplate itemGo;
            if (m_ItemList.Count > i)
            {
                itemGo = m_ItemList[i];
            }
            else
            {
                itemGo = new Com_TaskSelectTeamplate();
                // Clones the template card's GameObject under the scroll content and binds a fresh
                // component to the copy. The template itself is never filled with data.
                var newItem = GameObject.Instantiate(m_Com_TaskSelectTeamplate.collector.gameObject, m_Rollv_TaskSelectScrollView.content);
                itemGo.InitGeneralObjects(newItem);
                m_ItemList.Add(itemGo);
            }
            itemGo.collector.gameObject.SetActive(true);
            itemGo.SetData(m_Info.PetList[i], OnItemCallback);
        }
    }

    /// <summary>
    /// The pet id comes from the card's SetData. It is sent to TaskManager first, and then the
    /// popup closes.
    /// </summary>
    private void OnItemCallback(int petId)
    {
        Manager<TaskManager>.Instance.SendChoosePetCallback(petId);
        Close();
    }
}
