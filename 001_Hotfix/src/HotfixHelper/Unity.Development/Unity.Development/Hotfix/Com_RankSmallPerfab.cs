/*
 * Represents one row of the small rank list: rank number, name and score, with alternating
 * backgrounds. InitGeneralObjects binds ReferenceCollector slots 0–4 in order. SetData has one
 * overload for family entries and one for team entries, and ShowInit fills placeholder values for
 * the player's own row when no rank data exists.
 */
using cfg;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Proto;

public class Com_RankSmallPerfab : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/missionsidebarpanel/com_ranksmallperfab.prefab";


    public ReferenceCollector collector;

    public Image m_Img_Bgsingle;

    public Image m_Img_Double;

    public TextMeshProUGUI m_Txt_Rank;

    public TextMeshProUGUI m_Txt_Name;

    public TextMeshProUGUI m_Txt_Score;
    #region Internal
    void OnInit()
    {
    }

    void OnClear()
    {
    }

    public string GetResPath()
    {
        return RESPATH;
    }
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
            InitGeneralObjects(collector);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;

        m_Img_Bgsingle = objs[0] as Image;
        m_Img_Double = objs[1] as Image;
        m_Txt_Rank = objs[2] as TextMeshProUGUI;
        m_Txt_Name = objs[3] as TextMeshProUGUI;
        m_Txt_Score = objs[4] as TextMeshProUGUI;


        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();

        collector = null;
        m_Img_Bgsingle = null;
        m_Img_Double = null;
        m_Txt_Rank = null;
        m_Txt_Name = null;
        m_Txt_Score = null;
    }

    #endregion

    public void SetData(ProtoRankFamilyInfo info, bool self = false)
    {
        m_Txt_Rank.text = info.RankIndex.ToString();
        m_Txt_Name.text = info.FamilyName;
        m_Txt_Score.text = info.RankSocre.ToString();

        // The self row skips the background toggle and keeps whichever background it already
        // shows.
        if (!self)
        {
            // Odd ranks show the single background and even ranks the double one. For example,
            // rank 3 % 2 = 1 picks single, and rank 4 % 2 = 0 picks double.
            var temp = info.RankIndex % 2;
            m_Img_Bgsingle.gameObject.SetActive(temp == 1);
            m_Img_Double.gameObject.SetActive(temp == 0);
        }
    }

    public void SetData(ProtoRankTeamInfo info, bool self = false)
    {
        m_Txt_Rank.text = info.RankIndex.ToString();
        // Team rows show the leader's name instead of a family name.
        m_Txt_Name.text = info.LeaderName;
        m_Txt_Score.text = info.RankSocre.ToString();

        if (!self)
        {
            var temp = info.RankIndex % 2;
            m_Img_Bgsingle.gameObject.SetActive(temp == 1);
            m_Img_Double.gameObject.SetActive(temp == 0);
        }
    }

    public void ShowInit()
    {
        // Rank "100", score "0" and the player's family name. Com_RankSmall calls this in both
        // family and team modes.
        m_Txt_Rank.text = "100";
        m_Txt_Name.text = PlayerDataHolder.playerData.familyName;
        m_Txt_Score.text = "0";
    }
}
