/*
 * Shows a tips popup with a title and a message. InitGeneralObjects maps the four widgets by fixed
 * index and wires the background button to hide the popup. SetData fills the text, and SetPosition
 * moves the main panel.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_MakePanelTips : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/makepanel/com_makepaneltips.prefab";

    public ReferenceCollector collector;
    public Button m_Btn_Background;
    public RectTransform m_Tran_Main;
    public TextMeshProUGUI m_Txt_Title;
    public TextMeshProUGUI m_Txt_Message;
    /// <summary>
    /// This runs after the fields are assigned, so the background button exists when the listener
    /// is added. A click on the background closes the popup.
    /// </summary>
    void OnInit()
    {
        this.m_Btn_Background.onClick.AddListener(ThisClose);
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
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        this.m_Btn_Background = objs[0] as Button;
        this.m_Tran_Main = objs[1] as RectTransform;
        this.m_Txt_Title = objs[2] as TextMeshProUGUI;
        this.m_Txt_Message = objs[3] as TextMeshProUGUI;


        OnInit();
    }

    public void ClearGeneralObjects()
    {
        this.OnClear();

        this.collector = null;
        this.m_Btn_Background = null;
        this.m_Tran_Main = null;
        this.m_Txt_Title = null;
        this.m_Txt_Message = null;
    }
    public void SetData(string Title, string Message)
    {
        m_Txt_Title.text = Title;
        m_Txt_Message.text = Message;
    }

    public void SetPosition(Vector2 pos)
    {
        // The position is relative to the panel's anchors, not to screen pixels.
        m_Tran_Main.anchoredPosition = pos;
    }

    void ThisClose()
    {
        // This hides the collector's GameObject rather than destroying it, so the same instance
        // can be shown again and refilled with SetData.
        this.collector.gameObject.SetActive(false);
    }

}
