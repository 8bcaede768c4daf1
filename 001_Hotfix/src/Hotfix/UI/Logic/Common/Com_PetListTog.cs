/*
 * A pet list entry toggle that can show either a PetData or a Proto_PetInfo. It keeps the shown
 * object in Info and passes that same object to its select and double-click callbacks.
 * InitGeneralObjects builds the nested head, attribute status and the two bar widgets from
 * ReferenceMap. OnInit then finds the CustomToggle and subscribes to its value change and double
 * click. Each SetData call replaces both callbacks and fills in the name, health icon, base-value
 * gap with rarity, and the Hp/Mp bars. ClearGeneralObjects switches the toggle off and
 * unsubscribes before it drops its references.
 */
using System;

public class Com_PetListTog : IUIGeneral
{
    private Action<object> m_Callback;
    private Action<object> m_OnDoubleClick;
    #region address:已经是引用了，不能再增加引用,defaultValue:
    public CustomToggle Toggle;
    /// <summary>
    /// Holds whichever object the last SetData overload received. PetInfo and BankPet cast it
    /// directly, so each throws if Info holds a type not assignable to it.
    /// </summary>
    public object Info;
    public PetData PetInfo => (PetData)Info;
    public Proto_Bank_UpdatePet BankPet => (Proto_Bank_UpdatePet)Info;

    public const string RESPATH = @"assets/res/prefabs/ui/common/old/com_petlisttog.prefab";
    public ReferenceCollector collector;
    public UnityEngine.UI.Image m_Img_HighLight;
    public Com_PetHead m_Com_PetHead;
    public TMPro.TextMeshProUGUI m_Txt_Name;
    public UnityEngine.UI.Image m_Img_healthyflag;
    public Com_PetAttrStatus m_Com_PetAttrStatus;
    public Com_RedBat m_Com_RedBat;
    public Com_BlueBat m_Com_BlueBat;
    #endregion

    /// <summary>
    /// Forwards only when the event reports true, passing the current Info.
    /// </summary>
    private void OnDoubleClick(bool ison)
    {
        if (ison)
        {
            m_OnDoubleClick?.Invoke(Info);
        }
    }
    /// <summary>
    /// Fires only on turning on, so the callback sees selections but never deselections.
    /// </summary>
    private void OnChangeTog(bool ison)
    {
        if (ison)
        {
            m_Callback?.Invoke(Info);
        }    
    }

    /// <summary>
    /// Removes only the select callback; the double-click callback stays until SetData or OnClear
    /// replaces it.
    /// </summary>
    public void ClearCallback()
    {
        m_Callback = null;
    }
    /// <summary>
    /// Info and both callbacks are replaced before the check, so a null or useFlag 0 entry hides
    /// the row yet still becomes the object reported by callbacks.
    /// </summary>
    public void SetData(PetData info, Action<object> _callback, Action<object> _doublecallback = null)
    {
        Info = info;
        m_Callback = _callback;
        m_OnDoubleClick = _doublecallback;
        if (info == null || info.useFlag == 0)
        {
            this.collector.gameObject.SetActive(false);
            return;
        }

        this.collector.gameObject.SetActive(true);
        this.m_Com_PetHead.SetData(info.data, true);

        if (string.IsNullOrEmpty(info.data.FreeName))
        {
            m_Txt_Name.text = info.data.Name;
        }
        else
        {
            m_Txt_Name.text = info.data.FreeName;
        }

        m_Img_healthyflag.LoadSpriteFromProject(Manager<PetManager>.Instance.GetHealthyStatus(info.data.Injury));

        int cur = Manager<PetManager>.Instance.GetPetNowBaseValue(info.data);
        int old = Manager<PetManager>.Instance.GetPetTotalBaseValue(info.data);
        // The gap is passed with Rare to Com_PetAttrStatus, e.g. cur 30 and old 33 give -3.
        int value = cur - old;
        m_Com_PetAttrStatus.SetData(value, info.data.Rare);


        // Each bar gets its current and maximum value.
        m_Com_RedBat.SetData(info.data.Hp, info.data.MaxHp);
        m_Com_BlueBat.SetData(info.data.Mp, info.data.MaxMp);
    }
    /// <summary>
    /// Same flow for a Proto_PetInfo, but only null hides the row because this type has no useFlag
    /// check.
    /// </summary>
    public void SetData(Proto_PetInfo info, Action<object> _callback, Action<object> _doublecallback = null)
    {
        Info = info;
        m_Callback = _callback;
        m_OnDoubleClick = _doublecallback;
        if (info == null)
        {
            this.collector.gameObject.SetActive(false);
            return;
        }

        this.collector.gameObject.SetActive(true);
        this.m_Com_PetHead.SetData(info, true);

        if (string.IsNullOrEmpty(info.FreeName))
        {
            m_Txt_Name.text = info.Name;
        }
        else
        {
            m_Txt_Name.text = info.FreeName;
        }

        m_Img_healthyflag.LoadSpriteFromProject(Manager<PetManager>.Instance.GetHealthyStatus(info.Injury));

        int cur = Manager<PetManager>.Instance.GetPetNowBaseValue(info);
        int old = Manager<PetManager>.Instance.GetPetTotalBaseValue(info);
        int value = cur - old;
        m_Com_PetAttrStatus.SetData(value, info.Rare);


        m_Com_RedBat.SetData(info.Hp, info.MaxHp);
        m_Com_BlueBat.SetData(info.Mp, info.MaxMp);
    }

    /// <summary>
    /// Reads and writes the nested head's shut image. activeSelf reflects only that object's own
    /// flag, not its parents.
    /// </summary>
    public bool isShut
    {
        get
        {
            return m_Com_PetHead.m_Img_shut.gameObject.activeSelf;
        }
        set
        {
            m_Com_PetHead.m_Img_shut.gameObject.SetActive(value);
        }
    }
    #region 框架自动生成

    #region ExportFields
    #endregion ExportFields

    #region ExportMethod
    #endregion ExportMethod

    #region 常规代码
    private void OnInit()
    {
        // The null check keeps listeners from being added twice. OnClear nulls Toggle, so the next
        // init subscribes again; without a CustomToggle no callback ever fires.
        if (Toggle == null)
        {
            Toggle = collector.GetComponent<CustomToggle>();
            if (Toggle != null)
            {
                Toggle.onValueChanged.AddListener(OnChangeTog);
                Toggle.OnDoubleClick += OnDoubleClick;
            }
              
        }
    }

    private void OnClear()
    {
        // IsOn is cleared while the listener is still attached, but OnChangeTog ignores false, so
        // the select callback is not invoked.
        Toggle.IsOn= false;
        Toggle.onValueChanged.RemoveListener(OnChangeTog);
        Toggle.OnDoubleClick -= OnDoubleClick;
        m_Callback = null;
        Info = null;
        Toggle = null;
        m_OnDoubleClick = null;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null)
        {
            InitGeneralObjects(referenceCollector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objArray = collector.ReferenceMap;
        // ReferenceMap order: 0 highlight, 1 head, 2 name, 3 health flag, 4 attribute status, 5
        // red bar, 6 blue bar.
        this.m_Img_HighLight = objArray[0] as UnityEngine.UI.Image;
        this.m_Com_PetHead = new Com_PetHead();
        this.m_Com_PetHead.InitGeneralObjects(objArray[1] as ExportUI);
        this.m_Txt_Name = objArray[2] as TMPro.TextMeshProUGUI;
        this.m_Img_healthyflag = objArray[3] as UnityEngine.UI.Image;
        this.m_Com_PetAttrStatus = new Com_PetAttrStatus();
        this.m_Com_PetAttrStatus.InitGeneralObjects(objArray[4] as ExportUI);
        this.m_Com_RedBat = new Com_RedBat();
        this.m_Com_RedBat.InitGeneralObjects(objArray[5] as ExportUI);
        this.m_Com_BlueBat = new Com_BlueBat();
        this.m_Com_BlueBat.InitGeneralObjects(objArray[6] as ExportUI);
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        // OnClear must run while Toggle and the nested widgets are still assigned.
        OnClear();
        this.collector = null;
        this.m_Img_HighLight = null;
        this.m_Com_PetHead.ClearGeneralObjects();
        this.m_Com_PetHead = null;
        this.m_Txt_Name = null;
        this.m_Img_healthyflag = null;
        this.m_Com_PetAttrStatus.ClearGeneralObjects();
        this.m_Com_PetAttrStatus = null;
        this.m_Com_RedBat.ClearGeneralObjects();
        this.m_Com_RedBat = null;
        this.m_Com_BlueBat.ClearGeneralObjects();
        this.m_Com_BlueBat = null;
    }
    #endregion 常规代码
    #endregion
}
