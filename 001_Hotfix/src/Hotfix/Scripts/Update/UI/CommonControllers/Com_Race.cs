/*
 * Shows a race icon and name for a tribe id. On click it opens RacePanel and then calls an
 * optional callback. InitGeneralObjects binds the image and label and hooks the click listener,
 * and SetData fills both from PetManager. SetCallback can be called at any time after binding,
 * because the callback is read only when a click happens.
 */
using Hotfix.Core;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Com_Race : IUIGeneral
{
    CustomButton m_Button;
    int m_Tribe;
    System.Action m_Action;

    public const string RESPATH = "assets/res/prefabs/ui/common/com_race.prefab";

    public ReferenceCollector collector;
    public UnityEngine.UI.Image m_Img_Race;
    public TMPro.TextMeshProUGUI m_Txt_RaceName;

    void OnClickRace()
    {
        var panel = UIManager.GetUIPanel<RacePanel>();
        panel.Open();
        // The callback runs after the panel has opened, and a null callback is skipped.
        m_Action?.Invoke();
    }

    public void SetData(int tribe)
    {
        m_Tribe = tribe;
        m_Txt_RaceName.text = Manager<PetManager>.Instance.GetTribe(tribe);
        var url = Manager<PetManager>.Instance.GetTribeIconName(tribe);
        // The icon path is built from the name PetManager returns, so "x" loads race_x.png.
        // SetNativeSize is then applied to the image.
        m_Img_Race.LoadSpriteFromProject("assets/res/art/ui/atlastex/commoniconresource/race_" + url + ".png").SetNativeSize(true);
    }

    public void SetCallback(Action callback)
    {
        m_Action = callback;
    }

    #region 模板方法

    private void OnInit()
    {
        m_Button = collector.GetComponent<CustomButton>();
#region 事件绑定

// Each OnInit adds OnClickRace to the CustomButton on the collector.
m_Button.onClick.AddListener(OnClickRace);

#endregion

#region 其他代码



#endregion
    }

    private void OnClear()
    {
        m_Button = null;
        // Clearing the callback means a rebound instance has no callback until SetCallback is
        // called again.
        m_Action = null;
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
        m_Img_Race = referenceMap[0] as UnityEngine.UI.Image;
        m_Txt_RaceName = referenceMap[1] as TMPro.TextMeshProUGUI;

        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Img_Race = null;
        m_Txt_RaceName = null;
    }


#endregion

}
