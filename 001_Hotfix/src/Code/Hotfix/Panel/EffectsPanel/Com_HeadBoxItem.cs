/*
 * One selectable entry in a list of head-box frames. InitGeneralObjects binds the icon, name and
 * selection images, then OnInit takes the CustomButton from the collector's own object. SetData
 * fills the entry from a Proto_FrameData and stores its list index and callback. A click reports
 * Index through that callback, and the owner shows the highlight with SetSelect.
 */
using System;
using cfg;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_HeadBoxItem : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/effectspanel/com_headboxitem.prefab";

    public ReferenceCollector collector;
    public Image m_Img_Icon;
    public TextMeshProUGUI m_Txt_Name;
    public Image m_Img_Select;
    public int Index;
    private Action<int> m_action;

    private string m_Uid;
    public CustomButton m_Button;

    private void OnInit()
    {
        // The button is on the collector's GameObject itself rather than in ReferenceMap.
        m_Button = collector.GetComponent<CustomButton>();
        m_Button.onClick.AddListener(OnClickBtnCallback);
    }

    private void OnClear()
    {
        m_action = null;
    }

    public string GetResPath() => RESPATH;

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null) InitGeneralObjects(collector);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        var objs = collector.ReferenceMap;
        m_Img_Icon = objs[0] as Image;
        m_Txt_Name = objs[1] as TextMeshProUGUI;
        m_Img_Select = objs[2] as Image;

        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Img_Icon = null;
        m_Txt_Name = null;
        m_Img_Select = null;
    }

    public void SetData(Proto_FrameData data, int index, string uid, Action<int> action)
    {
        m_action = action;
        Index = index;

        m_Uid = uid;

        // The sprite path is built from data.Image; for example, an Image of 3 loads
        // ".../headbox_3.png".
        m_Img_Icon.LoadSpriteFromProject("assets/res/art/ui/atlastex/CommonIconResource/headbox_" + data.Image + ".png");
        m_Txt_Name.text = data.Name;
    }

    public void SetSelect(bool select)
    {
        m_Img_Select.gameObject.SetActive(select);
    }

    private void OnClickBtnCallback()
    {
        // The null check makes clicks before SetData, or after OnClear has dropped the action, do
        // nothing.
        m_action?.Invoke(Index);
    }
}
