/*
 * A personality entry that shows a config's Name. On a click it hands the config's Desc and its
 * own selection image object to the owner's callback. Showing the description and switching
 * selection are left to that callback.
 */
using cfg.Pet;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

//属性之性格模板
public class Com_PetPresonalityTemp : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_petpresonalitytemp.prefab";
    public ReferenceCollector collector;
	public Image m_Img_Bg;
	public TextMeshProUGUI m_Txt_Name;
	public Button m_Btn_Click;
	public Image m_Img_Select;

    PetAdvAttrAListConfig m_info;
    /// <summary>
    /// Receives the description text and the selection object to toggle.
    /// </summary>
    Action<string, GameObject> m_action;
    private void OnInit()
    {
        // The listener goes on the bound m_Btn_Click, not on the collector object.
        m_Btn_Click.onClick.AddListener(OnClickItemCallback);
    }

    private void OnClear()
    {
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
        m_Img_Bg = mObjs[0] as Image;
        m_Txt_Name = mObjs[1] as TextMeshProUGUI;
        m_Btn_Click = mObjs[2] as Button;
        m_Img_Select = mObjs[3] as Image;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Img_Bg = null;
        m_Txt_Name = null;
        m_Btn_Click = null;
        m_Img_Select = null;
    }

    public void SetData(PetAdvAttrAListConfig rInfo, Action<string, GameObject> rAction)
    {
        m_info = rInfo;
        m_action = rAction;
        m_Txt_Name.text = m_info.Name;
    }

    private void OnClickItemCallback()
    {
        // With no callback set, the null-conditional call skips its arguments too, so an early
        // click does not touch a null m_info.
        m_action?.Invoke(m_info.Desc, m_Img_Select.gameObject);
    }
}
