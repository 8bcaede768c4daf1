/*
 * Fills one row of a ranking list: a rank shown either as an image or as a number, plus three text
 * columns set through write-only properties. InitGeneralObjects binds the image, labels and detail
 * button by slot, and takes the row's own button from the collector. ClearGeneralObjects drops all
 * of them.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Com_RankListPrefab : IUIGeneral
{
    public CustomButton Button;

    public const string RESPATH = "assets/res/prefabs/ui/panels/leaderboardpanel/com_ranklistprefab.prefab";

    public ReferenceCollector collector;
    public UnityEngine.UI.Image m_Img_RankingImage;
    public TMPro.TextMeshProUGUI m_Txt_OneText;
    public TMPro.TextMeshProUGUI m_Txt_TwoText;
    public TMPro.TextMeshProUGUI m_Txt_ThreeText;
    public TMPro.TextMeshProUGUI m_Txt_FourText;
    public CustomButton m_Btn_Detial;

    /// <summary>
    /// Name writes the second text, and CustonText1 and CustonText2 write the third and fourth. The
    /// first text is kept for the rank number.
    /// </summary>
    public string Name
    {
        set
        {
            this.m_Txt_TwoText.text = value;
        }
    }

    public void SetEffectByRanking(int index)
    {
        // Ranks of 3 or below show the image and hide the number, and higher ranks do the reverse.
        // Index 2 loads rank_2.png, while index 7 shows "7". Index 0 or below also takes the image
        // branch.
        m_Img_RankingImage.gameObject.SetActive(index <= 3);
        m_Txt_OneText.gameObject.SetActive(index > 3);
        if (index <= 3)
        {
            this.m_Img_RankingImage.LoadSpriteFromProject(string.Format("assets/res/art/ui/atlastex/CommonIconResource/rank_{0}.png", index)).SetNativeSize(true);
        }
        else
        {
            this.m_Txt_OneText.text = index.ToString();
        }
    }

    public string CustonText1
    {
        set
        {
            this.m_Txt_ThreeText.text = value;
        }
    }

    public string CustonText2
    {
        set
        {
            this.m_Txt_FourText.text = value;
        }
    }

    #region 模板方法

    private void OnInit()
    {
        // The row's button is the one on the collector root, separate from m_Btn_Detial in slot 5.
        Button = collector.GetComponent<CustomButton>();
#region 事件绑定


#endregion

#region 其他代码



#endregion
    }

    private void OnClear()
    {
        Button = null;
#region 事件清理


#endregion
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var referenceMap = collector.ReferenceMap;
        // Slots 0 to 5 must follow the prefab collector's order. A wrong type yields null through
        // the as cast.
        m_Img_RankingImage = referenceMap[0] as UnityEngine.UI.Image;
        m_Txt_OneText = referenceMap[1] as TMPro.TextMeshProUGUI;
        m_Txt_TwoText = referenceMap[2] as TMPro.TextMeshProUGUI;
        m_Txt_ThreeText = referenceMap[3] as TMPro.TextMeshProUGUI;
        m_Txt_FourText = referenceMap[4] as TMPro.TextMeshProUGUI;
        m_Btn_Detial = referenceMap[5] as CustomButton;

        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;


        m_Img_RankingImage = null;
        m_Txt_OneText = null;
        m_Txt_TwoText = null;
        m_Txt_ThreeText = null;
        m_Txt_FourText = null;
        m_Btn_Detial = null;
    }


#endregion

}
