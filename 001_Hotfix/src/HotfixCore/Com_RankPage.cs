/*
 * A leaderboard tab label that swaps between a highlighted look and a plain one. Text writes the
 * same string into both labels, so selecting a tab only changes which label is visible, along with
 * the highlight image. Both property setters call Refresh, which needs the bound widgets, so they
 * work only after InitGeneralObjects.
 */
using System;
using UnityEngine;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using cfg.Pet;


public class Com_RankPage : IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/leaderboardpanel/com_rankpage.prefab";
	public ReferenceCollector collector = null;
	public Image m_Img_highlight = null;
	public TextMeshProUGUI m_Txt_Name = null;
	public TextMeshProUGUI m_Txt_UnName = null;

    public CustomButton Button = null;

	private bool m_selected = false;
	private string m_Name = "";
	
	private void OnInit()
	{
		// Refresh here starts the tab unselected, because m_selected stays false until Selected is
		// set.
		Button = collector.gameObject.GetComponent<CustomButton>();
		Refresh();
	}
	
	private void OnClear()
	{
		m_selected = false;
		m_Name = "";
		m_selected = false;
	}
	#region 模板代码
	public string GetResPath()
	{
		return RESPATH;
	}

	public void InitGeneralObjects(GameObject collectorObj)
	{
        ReferenceCollector rc = collectorObj.GetComponent<ReferenceCollector>();
        if (rc != null)
        {
            InitGeneralObjects(rc);
        }
    }
	public void InitGeneralObjects(ReferenceCollector collector)
	{
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
		m_Img_highlight = objs[0] as Image;
		m_Txt_Name = objs[1] as TextMeshProUGUI;
		m_Txt_UnName = objs[2] as TextMeshProUGUI;
        OnInit();
	}

	public void ClearGeneralObjects()
	{
		OnClear();
		collector = null;
		m_Img_highlight = null;
		m_Txt_Name = null;
		m_Txt_UnName = null;
	}
    #endregion
    public string Text
    {
        get { return m_Name; }
        set { m_Name = value;
            m_Txt_Name.text = m_Name;
            m_Txt_UnName.text = m_Name;
            Refresh(); }
    }

    public bool Selected
    {
        get { return m_selected; }
        set { m_selected = value;Refresh(); }
    }

    /// <summary>
    /// Exactly one of the two labels is active at a time, and the highlight follows the selected
    /// label.
    /// </summary>
    private void Refresh()
    {
        m_Img_highlight.gameObject.SetActive(m_selected);
        m_Txt_Name.gameObject.SetActive(m_selected);
        m_Txt_UnName.gameObject.SetActive(!m_selected);
    }
}
