/*
 * Wraps one pooled level-group header row. It binds the row's highlight and two name texts and
 * hooks the row's CustomButton once, at init. On click it passes the index from the last SetData
 * to the callback given with it, so the panel can rebind recycled rows without hooking the button
 * again.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_AutoBattleNavPageBtn : IUIGeneral
{
    #region Template Method

    private void OnInit()
    {
        m_Button = collector.GetComponent<CustomButton>();
        m_Button.onClick.AddListener(OnClickBtnCallback);
    }

    private void OnClear()
    {
        m_Action = null;
        m_Button = null;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null)
        {
            InitGeneralObjects(referenceCollector);
        }
    }

    /// <summary>
    /// Slots 0 to 2 must match the prefab collector's order; OnInit runs last because it needs
    /// collector to be set.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var uiElementsMap = collector.ReferenceMap;
        this.m_Img_Highlight = uiElementsMap[0] as Image;
        this.m_Txt_Name = uiElementsMap[1] as TextMeshProUGUI;
        this.m_Txt_UnName = uiElementsMap[2] as TextMeshProUGUI;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;

        this.m_Img_Highlight = null;
        this.m_Txt_Name = null;
        this.m_Txt_UnName = null;
    }
    #endregion
	public const string RESPATH = "assets/res/prefabs/ui/panels/taskpanel/com_autobattlenavpagebtn.prefab";
	public ReferenceCollector collector;
	public Image m_Img_Highlight;
	public TextMeshProUGUI m_Txt_Name;
	public TextMeshProUGUI m_Txt_UnName;
	public void SetData(string name, int index, Action<int> action)
	{
		m_TreeIndex = index;
		m_Action = action;
		m_Txt_Name.text = name;
		m_Txt_UnName.text = name;
	}
	/// <summary>
	/// Selected shows the highlight and m_Txt_Name, while unselected shows only m_Txt_UnName;
	/// SetData writes the name to both texts, so either one can be the visible one.
	/// </summary>
	public void SetSelected(bool isSelect)
	{
		this.m_Img_Highlight.gameObject.SetActive(isSelect);
		this.m_Txt_Name.gameObject.SetActive(isSelect);
		this.m_Txt_UnName.gameObject.SetActive(!isSelect);
	}

	Action<int> m_Action;
	CustomButton m_Button;
	public int m_TreeIndex;
	/// <summary>
	/// Does nothing until SetData has supplied a callback, and nothing after OnClear drops it.
	/// </summary>
	private void OnClickBtnCallback()
	{
		m_Action?.Invoke(m_TreeIndex);
	}
}
