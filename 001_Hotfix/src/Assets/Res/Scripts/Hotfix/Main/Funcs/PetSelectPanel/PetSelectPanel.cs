/*
 * A pet picker panel that shows up to five pet slots and reports the chosen pet's index through a
 * callback. The widgets are bound by fixed positions from the reference collector, and Open stores
 * the mode and its options before opening the panel. OnShow gathers the five slot components into
 * an array, wires the close and submit buttons, and fills the slots. Clicking a pet records its
 * index, and submit passes that index to the callback and closes the panel. If no pet has been
 * picked, submit shows a tip and leaves the panel open.
 */
using System.Collections.Generic;
using cfg;
using DG.Tweening;

public class PetSelectPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petselectpanel.prefab";
    public ReferenceCollector collector;
    
    public CustomButton m_Btn_Close;
    public UnityEngine.GameObject m_Obj_Title;
    public TMPro.TextMeshProUGUI m_Txt_Need;
    public UnityEngine.GameObject m_Obj_Pets;
    public UnityEngine.UI.ScrollRect m_URollv_Pet;
    public Com_PetListTog m_Com_PetListTog1;
    public Com_PetListTog m_Com_PetListTog2;
    public Com_PetListTog m_Com_PetListTog3;
    public Com_PetListTog m_Com_PetListTog4;
    public Com_PetListTog m_Com_PetListTog5;
    public Com_Empty m_Com_Empyt;
    public CustomButton m_Btn_Submit;
    
    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Does nothing when the object has no ReferenceCollector, so the fields keep their previous
    /// values.
    /// </summary>
    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }
    
    /// <summary>
    /// Positions 0 to 11 of ReferenceMap must follow the export order, because each entry is cast
    /// by its index and a wrong slot type casts to null. Slots 5 to 10 are wrapped in their own
    /// component objects, which bind their own sub-references.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        
        m_Btn_Close = objs[0] as CustomButton;
        m_Obj_Title = objs[1] as UnityEngine.GameObject;
        m_Txt_Need = objs[2] as TMPro.TextMeshProUGUI;
        m_Obj_Pets = objs[3] as UnityEngine.GameObject;
        m_URollv_Pet = objs[4] as UnityEngine.UI.ScrollRect;
        m_Com_PetListTog1 = new Com_PetListTog();
        m_Com_PetListTog1.InitGeneralObjects(objs[5] as ExportUI);
        m_Com_PetListTog2 = new Com_PetListTog();
        m_Com_PetListTog2.InitGeneralObjects(objs[6] as ExportUI);
        m_Com_PetListTog3 = new Com_PetListTog();
        m_Com_PetListTog3.InitGeneralObjects(objs[7] as ExportUI);
        m_Com_PetListTog4 = new Com_PetListTog();
        m_Com_PetListTog4.InitGeneralObjects(objs[8] as ExportUI);
        m_Com_PetListTog5 = new Com_PetListTog();
        m_Com_PetListTog5.InitGeneralObjects(objs[9] as ExportUI);
        m_Com_Empyt = new Com_Empty();
        m_Com_Empyt.InitGeneralObjects(objs[10] as ExportUI);
        m_Btn_Submit = objs[11] as CustomButton;
    }
    
    /// <summary>
    /// Each child component clears its own references before the field that holds it is dropped.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
        
        m_Btn_Close = null;
        m_Obj_Title = null;
        m_Txt_Need = null;
        m_Obj_Pets = null;
        m_URollv_Pet = null;
        m_Com_PetListTog1.ClearGeneralObjects();
        m_Com_PetListTog1 = null;
        m_Com_PetListTog2.ClearGeneralObjects();
        m_Com_PetListTog2 = null;
        m_Com_PetListTog3.ClearGeneralObjects();
        m_Com_PetListTog3 = null;
        m_Com_PetListTog4.ClearGeneralObjects();
        m_Com_PetListTog4 = null;
        m_Com_PetListTog5.ClearGeneralObjects();
        m_Com_PetListTog5 = null;
        m_Com_Empyt.ClearGeneralObjects();
        m_Com_Empyt = null;
        m_Btn_Submit = null;
    }

    public PetSelectPanel() : base(EUILayer.Top, EUIRepelType.None, EUIRepelType.None, 0)
    {
    }

    /// <summary>
    /// Built in OnShow so that slot positions 0 to 4 can be reached by index.
    /// </summary>
    private Com_PetListTog[] m_Com_PetTogs;
    private System.Action<int> m_Callback;
    private string m_Uid;
    /// <summary>
    /// Holds the selected pet's index, or -1 for none; submit refuses while it is -1.
    /// </summary>
    private int m_Index;
    private PetData m_currPetData;
    private List<SelectPetData> m_showPetTogs;
    private EPetSelectType m_Type;
    private int m_NeedPetId;
    private string m_NeedStr;

    /// <summary>
    /// Every option is overwritten, and the selection is reset to -1, so nothing carries over from
    /// an earlier opening. showPetTogs is read only in INDEX mode, and there it must not be null.
    /// </summary>
    public void Open(string uid, System.Action<int> _callback, EPetSelectType type = EPetSelectType.NORMAL,
        List<SelectPetData> showPetTogs = null, int needpetid = -1, string needStr = "")
    {
        m_Uid = uid;
        m_Callback = _callback;
        m_Index = -1;
        m_showPetTogs = showPetTogs;
        m_Type = type;
        m_NeedPetId = needpetid;
        m_NeedStr = needStr;
        Open();
    }

    protected override void OnShow()
    {
        // The array is rebuilt on each show from the bound fields, so it always matches the
        // current bindings.
        m_Com_PetTogs = new Com_PetListTog[5];
        m_Com_PetTogs[0] = m_Com_PetListTog1;
        m_Com_PetTogs[1] = m_Com_PetListTog2;
        m_Com_PetTogs[2] = m_Com_PetListTog3;
        m_Com_PetTogs[3] = m_Com_PetListTog4;
        m_Com_PetTogs[4] = m_Com_PetListTog5;

        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Submit.onClick.AddListener(OnClickSubmit);
        RefreshUi();
    }

    protected override void OnDestroy()
    {
        m_Callback = null;
        m_showPetTogs = null;
        m_Index = -1;
    }

    /// <summary>
    /// In NORMAL mode, slot i shows pet i only when that pet exists and its useFlag is 1. In INDEX
    /// mode, slots follow the order of the supplied list. count is the number of visible slots, and
    /// it picks between the list and the empty view.
    /// </summary>
    void RefreshUi()
    {
        var petDatas = PlayerDataHolder.GetPetDatasFromUid(m_Uid);
        int currtog = -1;
        int count = 0;

        m_Obj_Title.SetActive(false);
        switch (m_Type)
        {
            case EPetSelectType.NORMAL:
                // Slot 0 is the default toggle. The check at the end still requires a non-null
                // list, so this only takes effect if a list was also passed to Open.
                currtog = 0;
                for (int i = 0; i < 5; i++)
                {
                    var petData = petDatas[i];
                    if (petData != null && petData.useFlag == 1)
                    {
                        m_Com_PetTogs[i].SetData(petData, OnClickPet);
                        m_Com_PetTogs[i].collector.gameObject.SetActive(true);
                        count++;
                    }
                    else
                    {
                        m_Com_PetTogs[i].collector.gameObject.SetActive(false);
                    }
                }
                break;
            case EPetSelectType.INDEX:
                for (int i = 0; i < 5; i++)
                {
                    m_Com_PetTogs[i].collector.gameObject.SetActive(false);
                }
                // Sorts by IsSelected, highest first, so selected entries come first. For example,
                // [false, true, false] becomes [true, false, false]. List.Sort is not stable, so
                // the order among equal entries may change.
                m_showPetTogs.Sort((x, y) => y.IsSelected.CompareTo(x.IsSelected));
                for (int i = 0; i < m_showPetTogs.Count; i++)
                {
                    // Slot i takes list entry i, while the pet data is looked up by that entry's
                    // Index. An entry whose pet is missing or unused leaves slot i hidden instead
                    // of moving later entries up.
                    var petData = petDatas[m_showPetTogs[i].Index];
                    if (petData != null && petData.useFlag == 1)
                    {
                        m_Com_PetTogs[i].SetData(petData, OnClickPet);
                        m_Com_PetTogs[i].collector.gameObject.SetActive(true);
                        // Entries that are not selected are shown with a grey head, and currtog
                        // ends up on the first selected entry that is visible.
                        m_Com_PetTogs[i].m_Com_PetHead.SetHeadGrey(!m_showPetTogs[i].IsSelected);
                        if (currtog == -1 && m_showPetTogs[i].IsSelected)
                        {
                            currtog = i;
                        }
                        count++;
                    }  
                }

                if(m_NeedPetId > -1)
                {
                    m_Obj_Title.SetActive(true);
                    cfg.Pet.EnemyCommBaseConfig petconfig = Manager<cfg.ConfigManager>.Instance.GetTbCommEnemyBaseConfig().GetOrDefault(m_NeedPetId);
                    // The requirement counts as met once at least one pet is shown, so 0/1 is
                    // drawn in the red colour and any count above zero in the light one.
                    if(count > 0)
                    {
                        m_Txt_Need.text = $"需要{petconfig.ETNAME} <color=#FBF4E1>{count}/1</color>";
                    }
                    else
                    {
                        m_Txt_Need.text = $"需要{petconfig.ETNAME} <color=#F1291B>{count}/1</color>";
                    }
                }

                // Runs after the required-pet text, so a non-empty custom string replaces it.
                if(m_NeedStr != "")
                {
                    m_Obj_Title.SetActive(true);
                    m_Txt_Need.text = m_NeedStr;
                }
                break;
        }
        
        m_URollv_Pet.gameObject.SetActive(count > 0);
        m_Com_Empyt.collector.gameObject.SetActive(count == 0);

        // The bounds check keeps currtog inside the list. Setting IsOn presumably makes the toggle
        // report its pet, which pre-fills m_Index.
        if (count > 0 && currtog > -1 && m_showPetTogs != null && currtog < m_showPetTogs.Count)
        {
            m_Com_PetTogs[currtog].Toggle.IsOn = true;
        }
    }

    /// <summary>
    /// The index comes from the pet's own data, not from the slot position, so it stays correct
    /// when INDEX mode reorders the slots.
    /// </summary>
    private void OnClickPet(object _obj)
    {
        m_currPetData = (PetData)_obj;
        m_Index = m_currPetData.data.Index;
    }

    /// <summary>
    /// Both modes act alike: with a selection, the callback gets the index and the panel closes;
    /// without one, a "no pet selected" tip appears and the panel stays open. Any other mode value
    /// does nothing.
    /// </summary>
    private void OnClickSubmit()
    {
        switch (m_Type)
        {
            case EPetSelectType.NORMAL:
                if (m_Index > -1)
                {
                    m_Callback?.Invoke(m_Index);
                    Close();
                }
                else
                {
                    Manager<NotifyManager>.Instance.Tip("您尚未选中宠物", false);
                }
                break;
            case EPetSelectType.INDEX:
                if (m_Index == -1)
                {
                    Manager<NotifyManager>.Instance.Tip("您尚未选中宠物", false);
                    return;
                }
                m_Callback?.Invoke(m_Index);
                Close();
                break;
        }
    }
}
