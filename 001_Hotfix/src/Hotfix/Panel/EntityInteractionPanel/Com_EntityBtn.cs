/*
 * Builds one row of the entity list. InitGeneralObjects reads the icon image and the name text
 * from the ReferenceCollector by slot position, then OnInit hooks the row's button. SetData stores
 * an entity and a callback, picks an icon sprite by entity type and writes the name. A click
 * passes the stored entity back through that callback. ClearGeneralObjects unhooks the listener
 * and drops the references, so it pairs with an earlier init.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Com_EntityBtn : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/entityinteractionpanel/com_entitybtn.prefab";

    #region UIGeneralClass
    public ReferenceCollector collector;
    public Image m_Img_Icon;
    public TMPro.TextMeshProUGUI m_Txt_Name;
    #endregion

    CustomButton button;

    MyEntity m_Info;

    Action<MyEntity> m_Callback;

    void OnInit()
    {
        // The CustomButton is looked up on the collector's own GameObject, so the row prefab root
        // must carry one; OnInit runs only after the collector field is set.
        button = collector.gameObject.GetComponent<CustomButton>();
        button.onClick.AddListener(OnClickBtn);
    }
    void OnClear()
    {
        button.onClick.RemoveListener(OnClickBtn);
        button = null;
        m_Callback = null;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        // If the object has no ReferenceCollector, nothing is bound and every field stays null.
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var offset = 0;
        // Slots are read by position: slot 0 must be the icon Image and slot 1 the name text; a
        // slot of another type leaves the field null because of the as cast.
        m_Img_Icon = collector.ReferenceMap[0 + offset] as Image;
        m_Txt_Name = collector.ReferenceMap[1 + offset] as TMPro.TextMeshProUGUI;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Img_Icon = null;
        m_Txt_Name = null;
    }

    #region BtnEvent
    void OnClickBtn()
    {
        // Does nothing if SetData has not supplied a callback yet, or after OnClear has set it to
        // null.
        m_Callback?.Invoke(m_Info);
    }
    #endregion


    public void SetData(MyEntity info, Action<MyEntity> _callback)
    {
        m_Callback = _callback;
        m_Info = info;

        switch (info.entityType)
        {
            case EntityType.Character:
                m_Img_Icon.LoadSpriteFromProject("assets/res/art/ui/atlastex/main/player_icon.png", null, true, true);
                m_Img_Icon.enabled = true;
                break;
            case EntityType.Vender:
                m_Img_Icon.LoadSpriteFromProject("assets/res/art/ui/atlastex/main/tw_icon.png", null, true, true);
                m_Img_Icon.enabled = true;
                break;
            case EntityType.Item:
                // Only items pass false as the third argument and call SetNativeSize on the
                // result; every other type keeps the same call shape with true.
                m_Img_Icon.LoadSpriteFromProject("assets/res/art/ui/atlastex/main/dj_icon.png", null, false, true).SetNativeSize(true);
                m_Img_Icon.enabled = true;
                break;
            case EntityType.Pet:
                m_Img_Icon.LoadSpriteFromProject("assets/res/art/ui/atlastex/main/cw_icon.png", null, true, true);
                m_Img_Icon.enabled = true;
                break;
            case EntityType.Bus:
                // Bus entities reuse the character icon.
                m_Img_Icon.LoadSpriteFromProject("assets/res/art/ui/atlastex/main/player_icon.png", null, true, true);
                m_Img_Icon.enabled = true;
                break;
            default:
                // Unknown types hide the icon, but the name below is still written.
                m_Img_Icon.enabled = false;
                break;
        }
        m_Txt_Name.text = info.name;

    }
}
