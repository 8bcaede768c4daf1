/*
 * Popup pet panel with two tabs: a pet book view and a bond view. InitGeneralObjects takes widgets
 * from the ReferenceCollector's ReferenceMap by fixed index and wraps three sub-components, which
 * ClearGeneralObjects clears again. OnShow wires the close button, hands OnChangeUid to Com_Mulit
 * and attaches the tab handlers, then turns tab 1 on. The selected uid is kept in m_Uid and read
 * by both tab handlers. The optional pet from Open is passed to Com_PetBook the first time tab 1
 * shows, then dropped.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PetBookPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/petbookpanel.prefab";

    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;
    public TextMeshProUGUI m_Txt_Title;
    public GameObject m_Obj_TabList;
    public CustomToggle m_Tog_Tab_1;
    public CustomToggle m_Tog_Tab_2;
    public CustomToggle m_Tog_Tab_3;
    public CustomToggle m_Tog_Tab_4;
    public CustomToggle m_Tog_Tab_5;
    public Com_Mulit m_Com_Mulit;
    public GameObject m_Obj_Default;
    public Com_PetBook m_Com_PetBook;
    public Com_Currency m_Currency;

    #region IUIGeneral Interface

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            this.InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // Each index must match the slot order of the prefab's ReferenceMap; an `as` cast on a
        // mismatched slot leaves the field null.
        Object[] objArr = collector.ReferenceMap;

        this.m_Btn_Close = objArr[0] as CustomButton;
        this.m_Txt_Title = objArr[1] as TextMeshProUGUI;
        this.m_Obj_TabList = objArr[2] as GameObject;
        this.m_Tog_Tab_1 = objArr[3] as CustomToggle;
        this.m_Tog_Tab_2 = objArr[4] as CustomToggle;
        this.m_Tog_Tab_3 = objArr[5] as CustomToggle;
        this.m_Tog_Tab_4 = objArr[6] as CustomToggle;
        this.m_Tog_Tab_5 = objArr[7] as CustomToggle;
        this.m_Com_Mulit = new Com_Mulit();
        this.m_Com_Mulit.InitGeneralObjects(objArr[8]  as ExportUI);
        this.m_Obj_Default = objArr[9] as GameObject;
        this.m_Com_PetBook = new Com_PetBook();
        this.m_Com_PetBook.InitGeneralObjects(objArr[10]  as ExportUI);
        this.m_Currency = new Com_Currency();
        this.m_Currency.InitGeneralObjects(objArr[11]  as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Btn_Close = null;
        this.m_Txt_Title = null;
        this.m_Obj_TabList = null;
        this.m_Tog_Tab_1 = null;
        this.m_Tog_Tab_2 = null;
        this.m_Tog_Tab_3 = null;
        this.m_Tog_Tab_4 = null;
        this.m_Tog_Tab_5 = null;
        this.m_Com_Mulit.ClearGeneralObjects();
        this.m_Com_Mulit = null;
        this.m_Obj_Default = null;
        this.m_Com_PetBook.ClearGeneralObjects();
        this.m_Com_PetBook = null;
        this.m_Currency.ClearGeneralObjects();
        this.m_Currency = null;

    }

    #endregion


    /// <summary>
    /// The constructor sets the popup layer and repel types, and puts the panel in the ALL repel
    /// group.
    /// </summary>
    public PetBookPanel() : base(EUILayer.PopUp, EUIRepelType.RepetOpenClose, EUIRepelType.None)
    {
        this.customRepelGroupId = (int)EUIRepelGroup.ALL;
    }

    /// <summary>
    /// 打开面板
    /// </summary>
    /// <param name="findPet"></param>
    public void Open(int findPet = -1)
    {
        // A value of -1 means there is no pet to locate; any other value is kept until tab 1 next
        // becomes active.
        this.m_FindPet = findPet;
        base.Open();
    }

    #region IPanelBase Interface
	protected override void OnShow()
    {
        // OnShow attaches these listeners every time the panel is shown, and nothing here removes
        // them.
        this.m_Btn_Close.onClick.AddListener(() => this.Close());

        this.m_Com_Mulit.Init(this.OnChangeUid, "", true);

        this.m_Tog_Tab_1.onValueChanged.AddListener((bool ison) =>
        {
            if (ison)
            {
                this.m_Txt_Title.text = "图 鉴";

                // Bond content is shown through PetAllBondChildPanel, so the book component is
                // switched back on here before it gets the current uid.
                this.m_Com_PetBook.collector.gameObject.SetActive(true);
                this.m_Com_PetBook.OnChangeUid(this.m_Uid, this.m_FindPet);
                // The requested pet is used once; later tab 1 switches open the book with -1.
                this.m_FindPet = -1;

                var panel = UIManager.GetChildPanel<PetAllBondChildPanel>();
                if (panel.eUIState == EUIState.Show)
                    panel.Close();
            }
        });
        this.m_Tog_Tab_2.onValueChanged.AddListener((bool ison) =>
        {
            if (ison)
            {
                this.m_Txt_Title.text = "羁 绊";
                this.m_Com_PetBook.collector.gameObject.SetActive(false);

                var panel = UIManager.GetChildPanel<PetAllBondChildPanel>();
                // The check stops the child panel from being reopened when it is already showing;
                // it opens under m_Obj_Default for the current uid.
                if (panel.eUIState != EUIState.Show)
                    panel.Open(this, this.m_Obj_Default.transform, this.m_Uid);
            }
        });

        // Setting tab 1 selects the book view when the panel first shows.
        this.m_Tog_Tab_1.IsOn = true;

    }

    protected override void OnDestroy()
    {
        this.m_FindPet = -1;
    }
    #endregion

    /// <summary>
    /// Com_Mulit calls this when the uid changes; the uid is stored before tab 1 is forced on, so
    /// the book handler reads the new uid.
    /// </summary>
    void OnChangeUid(string uid)
    {
        this.m_Uid = uid;
        this.m_Currency.SetUid(uid);
        m_Tog_Tab_1.IsOn = true;
    }

    private string m_Uid;
    private int m_FindPet;
}
