/*
 * Shows a skin shop entry with its name, a duration label and a character preview.
 * InitGeneralObjects binds three references and wraps Com_Character's displayer in a
 * UICharacterEntity, which ClearGeneralObjects destroys before releasing the component.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System;
using cfg;
using cfg.Skill;
using cfg.Pet;
using cfg.Item;

public class Com_SkinInfoInStore : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/stallpanel/com_skininfoinstore.prefab";
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_SkinName;
    public TextMeshProUGUI m_Txt_SkinTime;
    public Com_Character m_Com_Character;
    UICharacterEntity mCharacterEntity;
    /*Txt元素特殊处理*/

    /*TrySetAllElement*/
    void OnInit()
    {
        mCharacterEntity  = new UICharacterEntity(m_Com_Character.ToCharacterDisplyer());
    }

    void OnClear()
    {
        mCharacterEntity.Destroy();
        mCharacterEntity = null;
        /*TrySetAllElementNull*/

    }
/*自动生成*/
/*GenCode*/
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
        m_Txt_SkinName = objs[0] as TextMeshProUGUI;
        m_Txt_SkinTime = objs[1] as TextMeshProUGUI;
        m_Com_Character = new Com_Character();
        m_Com_Character.InitGeneralObjects(objs[2] as ExportUI);
        /*赋值*/
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Txt_SkinName = null;
        m_Txt_SkinTime = null;
        m_Com_Character.ClearGeneralObjects();
        m_Com_Character = null;

    }

    /// <summary>
    /// 1073905,1,60
    /// </summary>
    /// <param name="skinData"></param>
    public void SetData(Proto_ShopItemData skinData)
    {
        // A null entry leaves the previous skin displayed.
        if (skinData == null)
            return;
        // The name comes from the config item of the first entry, so Item must not be empty.
        m_Txt_SkinName.text = skinData.Item[0].Item.Name;
        // Args[2] is read as a duration in seconds, so Args needs at least three entries. Zero or
        // below gets the permanent label.
        if(skinData.Args[2] <= 0)
        {
            m_Txt_SkinTime.text = "永久";
        }
        else
        {
            TimeSpan ts = TimeSpan.FromSeconds(skinData.Args[2]);
            string tsStr = "";
            // Only the largest nonzero unit is shown: 90000 s is 1 day 1 hour and displays the day
            // count alone, and 3599 s shows 59 minutes. Anything under 60 s leaves the label
            // empty.
            if (ts.Days > 0)
            {
                tsStr += string.Format("{0}天", ts.Days);
            }
            else if (ts.Hours > 0)
            {
                tsStr += string.Format("{0}小时", ts.Hours);
            }
            else if(ts.Minutes > 0)
            {
                tsStr += string.Format("{0}分", ts.Minutes);
            }
            m_Txt_SkinTime.text = tsStr;
        }       
        // Args[1] is cast to uint and passed as the character to display.
        mCharacterEntity.UIDisplaySys.SetCharacter((uint)skinData.Args[1],0,0,"");
    }
}
