/*
 * Wraps one barrage list cell. It binds the icon, name, inactive overlay and selection image by
 * collector index, then takes the CustomButton on the collector's object. SetData stores the row
 * and the callback and picks the sprite and name colour from the barrage assets at Id - 1. A click
 * reports the stored row Index to the callback.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_BarrageItem : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/effectspanel/com_barrageitem.prefab";

    public ReferenceCollector collector;
    public Image m_Img_Icon;
    public TextMeshProUGUI m_Txt_Name;

    public Image m_Img_UnActivated;
    public Image m_Img_Select;
    /// <summary>
    /// Row from the last SetData; sent on click and compared by the panel to set the highlight.
    /// </summary>
    public int Index;
    private Action<int> m_action;

    private string m_Uid;
    public CustomButton m_Button;

    /// <summary>
    /// Adds the click listener each time InitGeneralObjects runs; the barrage panel creates one
    /// wrapper per cell object.
    /// </summary>
    private void OnInit()
    {
        m_Button = collector.GetComponent<CustomButton>();
        m_Button.onClick.AddListener(OnClickBtnCallback);
    }

    private void OnClear()
    {
        // Only the callback is cleared, so a later click invokes nothing.
        m_action = null;
    }

    public string GetResPath() => RESPATH;

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null) InitGeneralObjects(collector);
    }

    /// <summary>
    /// ReferenceMap entries 0 to 3 must be in the same order as the prefab's collector.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        var objs = collector.ReferenceMap;
        m_Img_Icon = objs[0] as Image;
        m_Txt_Name = objs[1] as TextMeshProUGUI;
        m_Img_UnActivated = objs[2] as Image;
        m_Img_Select = objs[3] as Image; ;
        
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Img_Icon = null;
        m_Txt_Name = null;
        m_Img_UnActivated = null;
        m_Img_Select = null;
    }

    public void SetData(Proto_BattleChatBoxFrame data, int index, string uid, Action<int> action)
    {
        m_action = action;
        Index = index;

        m_Uid = uid;
        
        // Id is 1-based: Id 1 uses bgSprites[0] and contentColors[0].
        m_Img_Icon.sprite = Manager<SkinManager>.Instance.BarrageConfig.barrageAssets.bgSprites[data.Id - 1];
        m_Txt_Name.text = data.Name;
        m_Txt_Name.color = Manager<SkinManager>.Instance.BarrageConfig.barrageAssets.contentColors[data.Id - 1];
        // The overlay shows when Status is non-zero.
        m_Img_UnActivated.gameObject.SetActive(data.Status != 0);
    }

    public void SetSelect(bool select)
    {
        m_Img_Select.gameObject.SetActive(select);
    }

    private void OnClickBtnCallback()
    {
        m_action?.Invoke(Index);
    }
}
