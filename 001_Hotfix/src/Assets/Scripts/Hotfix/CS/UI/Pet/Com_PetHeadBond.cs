/*
 * A bond-list entry that shows a pet's name, a nested Com_PetHead and up to four heart images for
 * the bond level. SetSelect switches the entry's framing between selected and unselected. The
 * owner creates the entry, binds it with InitGeneralObjects, then calls SetData with the bond
 * data, the entry's index and a callback. A click on the collector's button passes that index back
 * through the callback. ClearGeneralObjects drops the callback and data, and also clears the
 * nested head component.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using System;
using Proto;

public class Com_PetHeadBond : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_petheadbond.prefab";
    public ReferenceCollector collector;
	public Image m_Img_Select;
	public TextMeshProUGUI m_Txt_Name;
	public Com_PetHead m_Com_PetHead;
	public Image m_Img_Box;
	public Image m_Img_UnBox;
	public Image m_Img_HardRed1;
	public Image m_Img_HardRed2;
	public Image m_Img_HardRed3;
	public Image m_Img_HardRed4;

    /// <summary>
    /// The list position reported to the owner's callback on click; it is set by SetData.
    /// </summary>
    public int m_Index;
    Action<int> m_Action;
    public CustomButton m_Button;
    public PetBondData m_PetData;
    
    private void OnInit()
    {
        m_Button = collector.GetComponent<CustomButton>();
        m_Button.onClick.AddListener(OnClickBtnCallback);
    }

    private void OnClear()
    {
        // Dropping the callback means a cleared entry can no longer report clicks.
        m_Action = null;
        m_PetData = null;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null) { InitGeneralObjects(referenceCollector); }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] mObjs = collector.ReferenceMap;
        m_Img_Select = mObjs[0] as Image;
        m_Txt_Name = mObjs[1] as TextMeshProUGUI;
        // The nested head is built from the ExportUI in slot 2, and it is cleared together with
        // this entry.
        m_Com_PetHead = new Com_PetHead();
        m_Com_PetHead.InitGeneralObjects(mObjs[2] as ExportUI);
        m_Img_Box = mObjs[3] as Image;
        m_Img_UnBox = mObjs[4] as Image;
        m_Img_HardRed1 = mObjs[5] as Image;
        m_Img_HardRed2 = mObjs[6] as Image;
        m_Img_HardRed3 = mObjs[7] as Image;
        m_Img_HardRed4 = mObjs[8] as Image;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Img_Select = null;
        m_Txt_Name = null;        
        // This dereferences the nested head, so clearing twice or before InitGeneralObjects
        // throws.
        m_Com_PetHead.ClearGeneralObjects();
        m_Com_PetHead = null;
        m_Img_Box = null;
        m_Img_UnBox = null;
        m_Img_HardRed1 = null;
        m_Img_HardRed2 = null;
        m_Img_HardRed3 = null;
        m_Img_HardRed4 = null;
    }

    public void SetData(PetBondData data, int index, Action<int> action)
    {
        m_Index = index;
        m_Action = action;
        m_PetData = data;
        var petData = data.PetData.data;
        m_Txt_Name.text = petData.Name;
        m_Com_PetHead.SetData(petData, false, null);
        // The bond level of the pet inside the bond data sets the heart count.
        SetHardIcon(petData.BondInfo.Level);
    }

    /// <summary>
    /// Levels 2 to 5 show level minus one hearts, filled from HardRed1 upward; level 4 shows
    /// HardRed1 to HardRed3. Any other level, including 0, 1, negatives and anything above 5, hides
    /// all four.
    /// </summary>
    void SetHardIcon(int count)
    {
        switch (count)
        {
            case 2:
                m_Img_HardRed1.gameObject.SetActive(true);
                m_Img_HardRed2.gameObject.SetActive(false);
                m_Img_HardRed3.gameObject.SetActive(false);
                m_Img_HardRed4.gameObject.SetActive(false);
                break;
            case 3:
                m_Img_HardRed1.gameObject.SetActive(true);
                m_Img_HardRed2.gameObject.SetActive(true);
                m_Img_HardRed3.gameObject.SetActive(false);
                m_Img_HardRed4.gameObject.SetActive(false);
                break;
            case 4:
                m_Img_HardRed1.gameObject.SetActive(true);
                m_Img_HardRed2.gameObject.SetActive(true);
                m_Img_HardRed3.gameObject.SetActive(true);
                m_Img_HardRed4.gameObject.SetActive(false);
                break;
            case 5:
                m_Img_HardRed1.gameObject.SetActive(true);
                m_Img_HardRed2.gameObject.SetActive(true);
                m_Img_HardRed3.gameObject.SetActive(true);
                m_Img_HardRed4.gameObject.SetActive(true);
                break;
            default:
                m_Img_HardRed1.gameObject.SetActive(false);
                m_Img_HardRed2.gameObject.SetActive(false);
                m_Img_HardRed3.gameObject.SetActive(false);
                m_Img_HardRed4.gameObject.SetActive(false);
                break;
        }
    }
    /// <summary>
    /// Box and Select show only when selected, UnBox only when not, so exactly one of Box and UnBox
    /// is visible.
    /// </summary>
    public void SetSelect(bool isSelect)
    {
        m_Img_Box.gameObject.SetActive(isSelect);
        m_Img_UnBox.gameObject.SetActive(!isSelect);
        m_Img_Select.gameObject.SetActive(isSelect);
    }

    private void OnClickBtnCallback()
    {
        // The null check makes a click before SetData or after OnClear do nothing.
        m_Action?.Invoke(m_Index);
    }
}
