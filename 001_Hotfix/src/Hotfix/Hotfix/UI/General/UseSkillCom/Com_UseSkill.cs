/*
 * Shows either a battle skill or an inventory item under one shared name label, and hands the
 * shown entry back to the caller's callback when the return button is clicked. InitGeneralObjects
 * binds the widgets from the ReferenceCollector and wires listeners through OnInit, so it must run
 * before either SetData overload. Each SetData overload stores its entry, the callback and
 * m_SourceType, shows only the matching child widget and makes the panel visible. OnClickReturn
 * uses m_SourceType to choose which stored entry to send, dispatches exit events to both the item
 * and skill managers, then hides the panel.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_UseSkill : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/battlepanel/com_useskill.prefab";
    public ReferenceCollector collector;

    public CustomButton m_Btn_SkillReturn;
    public GameObject m_Obj_Hint;
    public Com_Skill m_Com_Skill;
    public Com_Item m_Com_Item;
    public TextMeshProUGUI m_Txt_SkillName;

    /// <summary>
    /// Set by the latest SetData call; OnClickReturn invokes it with m_Info or m_Item, depending on
    /// m_SourceType.
    /// </summary>
    System.Action<object> m_Callback;
    Proto_TechData m_Info;
    ItemData m_Item;
    /// <summary>
    /// 本界面信息类型
    /// 1-技能界面
    /// 2-物品界面
    /// </summary>
    int m_SourceType;
    /// <summary>
    /// Called only at the end of InitGeneralObjects, so the listeners are added once per binding.
    /// </summary>
    void OnInit()
    {
        m_Btn_SkillReturn.onClick.AddListener(OnClickReturn);
        // Clicking the item widget's own button opens the item detail view for m_Item.
        m_Com_Item.collector.gameObject.GetComponent<CustomButton>().SetClickListener(OnChangeToggle);
    }

    void OnClear()
    {
        m_Callback = null;
        m_Info = null;
        m_Item = null;
    }
    #region IUIGeneral
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            this.InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var UIObjs = collector.ReferenceMap;
        // These indices must follow the order stored in the prefab's ReferenceCollector; with the
        // wrong type, the `as` cast yields null instead of throwing.
        m_Btn_SkillReturn = UIObjs[0] as CustomButton;
        m_Obj_Hint = UIObjs[1] as GameObject;
        m_Com_Skill = new Com_Skill();
        m_Com_Skill.InitGeneralObjects(UIObjs[2] as ExportUI);
        m_Com_Item = new Com_Item();
        m_Com_Item.InitGeneralObjects(UIObjs[3] as ExportUI);
        m_Txt_SkillName = UIObjs[4] as TMPro.TextMeshProUGUI;
        this.OnInit();
    }

    public void ClearGeneralObjects()
    {
        this.OnClear();
        this.collector = null;
        m_Btn_SkillReturn = null;
        m_Obj_Hint = null;
        // The child widgets clear their own references before this class drops them.
        m_Com_Skill.ClearGeneralObjects();
        m_Com_Skill = null;
        m_Com_Item.ClearGeneralObjects();
        m_Com_Item = null;
        m_Txt_SkillName = null;
    }
    void OnChangeToggle(CustomButton btn)
    {
        // m_Item is set only by the item overload of SetData, so this handler depends on that
        // overload having run.
        Manager<ItemManager>.Instance.ShowItem(m_Item.data, new Vector2(-558.03f, -1f), new Vector2(1f, 0f), new Vector2(1f, 0f), new Vector2(0.5f, 0f));
    }
    void OnClickSkill(object _obj)
    {
        // Passed to Com_Skill as its click handler in the skill overload; it shows the details of
        // m_Info at a fixed screen position.
        Manager<SkillManager>.Instance.ShowSkill(m_Info, new Vector2(-636.3f, 10.9f), new Vector2(1f, 0f), new Vector2(1f, 0f), new Vector2(.5f, 0f));
    }
    /// <summary>
    /// 设置是否显示
    /// </summary>
    /// <param name="flg"></param>
    public void SetVisible(bool flg)
    {
        collector.gameObject.SetActive(flg);
    }

    /// <summary>
    /// 设置选择技能按钮界面数据
    /// </summary>
    /// <param name="_callback"></param>
    /// <param name="info"></param>
    public void SetData(System.Action<object> _callback, Proto_TechData info)
    {
        m_Info = info;
        m_Callback = _callback;
        SetVisible(true);

        m_Com_Skill.SetVisible(true);
        m_Com_Item.SetVisible(false);

        m_Com_Skill.SetBattleSkillData(info, OnClickSkill, true);
        // Com_Skill's own name label is hidden because the name appears in m_Txt_SkillName.
        m_Com_Skill.m_Txt_Name.gameObject.SetActive(false);

        m_Txt_SkillName.text = info.Name;
        m_SourceType = 1;
    }

    /// <summary>
    /// 设置选择物品按钮
    /// </summary>
    /// <param name="_callback"></param>
    /// <param name="info"></param>
    public void SetData(System.Action<object> _callback, ItemData info)
    {
        // m_Info is not cleared here, so a previous skill stays stored; only m_SourceType decides
        // what OnClickReturn sends.
        m_SourceType = 2;
        m_Callback = _callback;
        m_Item = info;
        m_Com_Skill.SetVisible(false);
        m_Com_Item.SetVisible(true);
        //显示品质以及数量
        m_Com_Item.SetData(info.data, true, false, true);
        SetVisible(true);
        m_Txt_SkillName.text = info.data.Name;
    }


    void OnClickReturn()
    {
        // Any value other than 1 sends m_Item, including the initial 0 before any SetData call.
        if (m_SourceType == 1)
        {
            m_Callback?.Invoke(m_Info);
        }
        else
        {
            m_Callback?.Invoke(m_Item);
        }
        // Both exit events are sent whatever the source type, so whichever detail view is open
        // receives its exit event.
        Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.EXIT_ITEMINFO);
        Manager<SkillManager>.Instance.OnEvent.Dispatch(SKILL_EVENT_TYPE.EXIT_SKILLINFO);
        SetVisible(false);
    }
    #endregion
}
