/*
 * Binds the offline-trade record cell to its prefab. InitGeneralObjects reads the
 * ReferenceCollector's ReferenceMap by fixed position and casts each entry into a typed field.
 * Slot 0 is wrapped in a new nested Com_PetAndItem. It then calls OnInit from the other half of
 * the class. ClearGeneralObjects runs OnClear first, then clears the nested component and nulls
 * every reference.
 */
using UnityEngine;

public partial class Com_OfflineTradeRecord: IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/offlinetradepanel/com_offlinetraderecord.prefab";
    public ReferenceCollector collector;
    public Com_PetAndItem m_Com_PetAndItem;
    public LoopGridScroll m_GRoll_ScrollView;
    public TMPro.TextMeshProUGUI m_Txt_Code;
    public TMPro.TextMeshProUGUI m_Txt_TradeTime;
    public GameObject m_Obj_Lock;
    public GameObject m_Obj_UnLock;
    public TMPro.TextMeshProUGUI m_Txt_State;
    public CustomButton m_Btn_ViewOrder;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        // A GameObject without a ReferenceCollector is silently skipped, so every field stays null
        // and OnInit never runs.
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if(collector != null)
            InitGeneralObjects(collector);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // Indices must match the prefab's export order. With `as`, an entry of the wrong type
        // becomes null instead of throwing.
        var objs = collector.ReferenceMap;
        m_Com_PetAndItem = new Com_PetAndItem();
        m_Com_PetAndItem.InitGeneralObjects((objs[0] as ExportUI));
        m_GRoll_ScrollView = (objs[1] as LoopGridScroll) ;
        m_Txt_Code = (objs[2] as TMPro.TextMeshProUGUI) ;
        m_Txt_TradeTime = (objs[3] as TMPro.TextMeshProUGUI) ;
        m_Obj_Lock = (objs[4] as GameObject) ;
        m_Obj_UnLock = (objs[5] as GameObject) ;
        m_Txt_State = (objs[6] as TMPro.TextMeshProUGUI) ;
        m_Btn_ViewOrder = (objs[7] as CustomButton) ;
        // Runs last because OnInit reads m_Txt_State, m_GRoll_ScrollView and m_Btn_ViewOrder,
        // which must already be assigned.
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Com_PetAndItem.ClearGeneralObjects();
        m_Com_PetAndItem = null;
        m_GRoll_ScrollView = null;
        m_Txt_Code = null;
        m_Txt_TradeTime = null;
        m_Obj_Lock = null;
        m_Obj_UnLock = null;
        m_Txt_State = null;
        m_Btn_ViewOrder = null;
    }
}
