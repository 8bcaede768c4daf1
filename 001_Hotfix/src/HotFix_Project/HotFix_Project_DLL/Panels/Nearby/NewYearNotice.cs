/*
 * Pops up a notice whose body is the WindowsTips text held by NotifyManager, read each time the
 * panel is shown, with a close button.
 */
using Hotfix.Core;
using UnityEngine;
using UnityEngine.UI;

public class NewYearNotice : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/newyearnotice.prefab";

    public ReferenceCollector collector;
    public Button m_Btn_BG;
    public CustomButton m_Btn_Close;
    public TMPro.TextMeshProUGUI m_Txt_Title;
    public TMPro.TextMeshProUGUI m_Txt_Content;

	public void InitGeneralObjects(GameObject collectorObj)
	{
		ReferenceCollector ui_collector = collectorObj.GetComponent<ReferenceCollector>();
		if (ui_collector != null)
		{
			InitGeneralObjects(ui_collector);
		}
	}

	/// <summary>
	/// Binds by position in ReferenceMap, so slots 0 to 3 must match the prefab's order.
	/// </summary>
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		var objs = collector.ReferenceMap;
		m_Btn_BG = objs[0] as Button;
		m_Btn_Close = objs[1] as CustomButton;
		m_Txt_Title = objs[2] as TMPro.TextMeshProUGUI;
		m_Txt_Content = objs[3] as TMPro.TextMeshProUGUI;
	}

	public void ClearGeneralObjects()
	{
		collector = null;
		m_Btn_BG = null;
		m_Btn_Close = null;
		m_Txt_Title = null;
		m_Txt_Content = null;
	}

    /// <summary>
    /// Besides the middle layer and the ALL repel group, the panel is placed in the OpeningPop
    /// queue group.
    /// </summary>
    public NewYearNotice() : base(EUILayer.Middle, EUIRepelType.None, EUIRepelType.None, 0)
    {
        customRepelGroupId = (int)EUIRepelGroup.ALL;
        eUIQueueGroup = EUIQueueGroup.OpeningPop;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    protected override void OnShow()
    {
        m_Btn_Close.onClick.AddListener(Close);
        // Only the content text is set; the title keeps whatever it already shows.
        this.m_Txt_Content.text = Manager<NotifyManager>.Instance.WindowsTips;
    }

    protected override void OnDestroy()
    {

    }
}
