/*
 * Displays one clickable item-source entry. InitGeneralObjects binds the title text and wires a
 * click listener to a Button on the collector. Show looks up the source config by id and, only
 * when it exists, activates the entry and sets its title. A click passes the stored source and
 * item ids to ItemManager, then dispatches EXIT_ITEMINFO.
 */
using System;
using cfg.Item;
using UnityEngine;
using UnityEngine.UI;

public class Com_ItemSource : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/iteminfopanel/com_itemsource.prefab";
    public ReferenceCollector collector;
    public TMPro.TextMeshProUGUI m_Txt_Title;


    /// <summary>
    /// -1 marks "no source"; OnClick ignores clicks in that state, and OnClear restores it.
    /// </summary>
    private int m_SourceId = -1;
    private int m_ItemId = -1;
    private Button m_Button;

    private void OnInit()
    {
        // If the collector object has no Button, no listener is attached and the entry never
        // reacts to clicks.
        m_Button = collector.GetComponent<Button>();
        if (m_Button != null )
        {
            m_Button.onClick.AddListener(OnClick);
        }
       
    }

    private void OnClear()
    {
        m_Button = null;
        m_SourceId = -1;
    }

    public string GetResPath() { return RESPATH; }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector component = collectorObj.GetComponent<ReferenceCollector>();
        if (component != null)
        { 
            InitGeneralObjects(component);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        UnityEngine.Object[] objects = collector.ReferenceMap;
        // The title is expected at index 0 of ReferenceMap; the `as` cast yields null if that slot
        // holds another type.
        m_Txt_Title = objects[0] as TMPro.TextMeshProUGUI;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();

        collector = null;
        m_Txt_Title = null;
    }

    public void Show(int sourceId,int itemId)
    {
        m_ItemId = itemId;
        m_SourceId = sourceId;
        // The ids are stored before the lookup, so a missing config leaves the entry's visibility
        // and title unchanged while a later click uses the new ids.
        ItemResourceConfig itemconfig = Manager<cfg.ConfigManager>.Instance.GetTbItemResourceConfig().GetOrDefault(sourceId);
        if ( itemconfig != null)
        {
            collector.gameObject.SetActive(true);
            m_Txt_Title.text = itemconfig.ShowName;
        }
    }

    public void Hide()
    {
        collector.gameObject.SetActive(false);
    }


    private void OnClick()
    {
        if (m_SourceId == -1)
        {
            return;
        }

        Manager<ItemManager>.Instance.GoToSource(m_SourceId, m_ItemId);
        // EXIT_ITEMINFO is sent after navigating; EquipComparePanel closes itself when it receives
        // this event.
        Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.EXIT_ITEMINFO, null);
    }
}
