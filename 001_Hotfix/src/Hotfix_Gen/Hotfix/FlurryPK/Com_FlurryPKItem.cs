/*
 * Fills one ranking row from three text labels (rank, leader name, score) that are taken by
 * position from a ReferenceCollector. InitGeneralObjects must run before any setter, and
 * ClearGeneralObjects drops the references again. SetData, SetSelfEmpty and SetNull each overwrite
 * all three labels.
 */
using UnityEngine;

public class Com_FlurryPKItem : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/flurrypkpanel/com_flurrypkitem.prefab";

    #region 控件变量

    // 自动绑定0
		public ReferenceCollector collector;
    // 自动绑定1
		public TMPro.TextMeshProUGUI m_Txt_Rank;
    // 自动绑定2
		public TMPro.TextMeshProUGUI m_Txt_Name;
    // 自动绑定3
		public TMPro.TextMeshProUGUI m_Txt_Score;

    #endregion

    #region 构造释构

    void OnInit()
    {      
    }

    void OnClear()
    {
    }

    #endregion


    public string GetResPath()
    {
	    return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var go = collectorObj.GetComponent<ReferenceCollector>();
        if (go != null)
        {
            InitGeneralObjects(go);
        }
    }

    /// <summary>
    /// ReferenceMap indices 0 to 2 must follow the prefab's binding order. A reference of the wrong
    /// type leaves a null label, because 'as' does not throw.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        	m_Txt_Rank = objs[0] as TMPro.TextMeshProUGUI;
        	m_Txt_Name = objs[1] as TMPro.TextMeshProUGUI;
        	m_Txt_Score = objs[2] as TMPro.TextMeshProUGUI;
        	OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        	m_Txt_Rank = null;
        	m_Txt_Name = null;
        	m_Txt_Score = null;
    }


    public void SetData(ProtoFlurryPkRankTeamInfo data)
    {
        m_Txt_Rank.text = data.RankIndex.ToString();
        m_Txt_Name.text = data.LeaderName;
        m_Txt_Score.text = data.RankSocre.ToString();
    }

    /// <summary>
    /// Placeholder row with fixed rank text and a zero score; only the name comes from the caller.
    /// </summary>
    public void SetSelfEmpty(string leaderName)
    {
        m_Txt_Rank.text = "999";
        m_Txt_Name.text = leaderName;
        m_Txt_Score.text = "0";
    }

    /// <summary>
    /// Blanks every label, for when there is no row to show.
    /// </summary>
    public void SetNull()
    {
        m_Txt_Rank.text = "";
        m_Txt_Name.text ="";
        m_Txt_Score.text= "";
    }
}
