/*
 * Represents one title tab in a notice list: it binds a highlight, a name label and two type icons
 * from the prefab, shows one NoticeInfomation entry and reports clicks by index. The click
 * listener is hooked during InitGeneralObjects to a CustomButton on the collector's own
 * GameObject. A click does something only after SetData has supplied the callback and the index.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;

public class Com_TitleToggle
    : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/loginpanel/com_titletoggle.prefab";

    public ReferenceCollector collector;
    public Image m_Img_highlight;
    public TextMeshProUGUI m_Txt_Name;
    public Image m_Img_Acitvity;
    public Image m_Img_Notice;

    private NoticeInfomation m_Info;
    private System.Action<int> m_Action;
    private CustomButton m_Button;
    public int m_Index;
    private void OnInit()
    {
        // The button is taken from the same GameObject as the collector, not from ReferenceMap.
        this.m_Button = collector.GetComponent<CustomButton>();
        this.m_Button.onClick.AddListener(OnClickBtnCallback);
    }

    private void OnClear()
    {
        m_Info = null;
        m_Action = null;
        m_Button = null;
    }
    #region IUIGeneral

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var col = collectorObj.GetComponent<ReferenceCollector>();
        if (col != null)
        {
            this.InitGeneralObjects(col);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
        this.m_Img_highlight = objs[0] as Image;
        this.m_Txt_Name = objs[1] as TextMeshProUGUI;
        this.m_Img_Acitvity = objs[2] as Image;
        this.m_Img_Notice = objs[3] as Image;

        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();

        this.collector = null;
        this.m_Img_highlight = null;
        this.m_Txt_Name = null;
        this.m_Img_Acitvity = null;
        this.m_Img_Notice = null;
    }

    #endregion
    public void SetData(NoticeInfomation info, System.Action<int> action, int index)
    {
        this.m_Info = info;
        this.m_Action = action;
        this.m_Index = index;

        this.m_Txt_Name.text = info.title;
        // Type 0 shows the notice icon and type 1 the activity icon; any other type shows neither.
        this.m_Img_Notice.gameObject.SetActive(info.type == 0);
        this.m_Img_Acitvity.gameObject.SetActive(info.type == 1);
    }

    public void SetSelect(bool select)
    {
        // A selected tab gets a light label and the highlight image; an unselected one gets a
        // brown label with the highlight hidden.
        m_Txt_Name.color = select ? new Color32(251, 244, 225, 255) : new Color32(167, 115, 62, 255);
        m_Img_highlight.gameObject.SetActive(select);
    }

    private void OnClickBtnCallback()
    {
        // A click only reports m_Index through the callback and does nothing if no callback was
        // set; the highlight changes only when SetSelect is called.
        this.m_Action?.Invoke(this.m_Index);
    }
}
