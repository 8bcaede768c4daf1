/*
 * A selectable name button for a navigation list. InitGeneralObjects binds the highlight image and
 * two name labels from the ReferenceCollector's slots by position, then OnInit hooks the
 * CustomButton on the same object to a click handler. SetData stores a caller callback and this
 * button's index and writes the name into both labels. SetSelected shows either the highlight with
 * the selected label or the plain label alone. A click reports the stored index through the
 * callback, so nothing is reported until SetData has run.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_AutoBattleNavPageSecondBtn : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/taskpanel/com_autobattlenavpagesecondbtn.prefab";
    public ReferenceCollector collector;
    public Image m_Img_Highlight;
    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_UnName;

    private void OnInit()
    {
        m_Button = collector.GetComponent<CustomButton>();
        m_Button.onClick.AddListener(OnClickBtnCallback);
    }

    private void OnClear()
    {
        m_Action = null;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var refCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (refCollector != null)
        {
            InitGeneralObjects(refCollector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        var objs = collector.ReferenceMap;
        // Slots 0 to 2 must hold the highlight image, the selected label and the unselected label
        // in that order, because each is read by position and a slot of another type becomes null
        // through the as cast.
        m_Img_Highlight = objs[0] as Image;
        m_Txt_Name = objs[1] as TextMeshProUGUI;
        m_Txt_UnName = objs[2] as TextMeshProUGUI;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Img_Highlight = null;
        m_Txt_Name = null;
        m_Txt_UnName = null;
    }

    private System.Action<int> m_Action;
    private int m_Index;
    private CustomButton m_Button;

    public void SetData(string name, int index, System.Action<int> action)
    {
        m_Action = action;
        m_Index = index;

        m_Txt_Name.text = name;
        m_Txt_UnName.text = name;
    }

    public void SetSelected(bool selected)
    {
        m_Img_Highlight.gameObject.SetActive(selected);
        m_Txt_Name.gameObject.SetActive(selected);
        m_Txt_UnName.gameObject.SetActive(!selected);
    }

    private void OnClickBtnCallback()
    {
        m_Action?.Invoke(m_Index);
    }
}
