/*
 * Drives one skill-slot prefab. InitGeneralObjects binds child widgets from a ReferenceCollector
 * by index, then OnInit wires the button click and the optional drag and hover listener. The
 * SetData overloads fill the slot from pet tech data, character magic data or mercenary skill
 * info. Each stores the data in m_Info plus a click callback, and may swap that callback for a
 * warning tip when the skill cannot be used. OnEnter records the hovered slot on PetManager or
 * RoleManager. OnEndDrag then asks that manager to exchange the dragged slot with the hovered one.
 * ClearGeneralObjects resets everything before the slot is reused.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using cfg;

/// <summary>
/// 技能
/// </summary>
public class Com_Skill : IUIGeneral
{
    /// <summary>
    /// Looked up on the collector's GameObject in OnInit when not already assigned; OnClear sets it
    /// back to null.
    /// </summary>
    public CustomButton Button;
    private PointerClickListener pointerClick;
    public const string RESPATH = "assets/res/prefabs/ui/common/old/com_skill.prefab";
    public ReferenceCollector collector;
	public UnityEngine.UI.Image m_Img_Icon;
	public TMPro.TextMeshProUGUI m_Txt_Name;
	public UnityEngine.UI.Image m_Img_Disable;
	public TMPro.TextMeshProUGUI m_Txt_Level;
	public UnityEngine.UI.Image m_Img_Add;
	public UnityEngine.GameObject m_Obj_Select;

    /// <summary>
    /// Holds a Proto_TechData, MagicData, Proto_MercenarySkillInfo or null, depending on which
    /// SetData or Add ran last; GetMagic and GetTechData cast it back.
    /// </summary>
    private object m_Info;
    private Action<object> m_Callback;
    private Image m_DragImage;
    private bool m_IsDrag;
    /// <summary>
    /// True after the Proto_TechData SetData and false after the MagicData one; this selects
    /// PetManager or RoleManager in OnEnter and OnEndDrag.
    /// </summary>
    private bool m_isPetSkillPoint  = false;
    private int m_haveIndex;
    /// <summary>
    /// Set only by the MagicData SetData during battle; OnClickSkill then shows m_limitstr instead
    /// of running the callback.
    /// </summary>
    private bool m_isLimitUse;
    private string m_limitstr = "";

    /// <summary>
    /// Returns m_Info as MagicData when it holds one. Any other type makes the cast throw
    /// InvalidCastException, which is caught and turned into null.
    /// </summary>
    public MagicData GetMagic()
    {
        MagicData info = null;
        if (m_Info != null)
        {
            try
            {
                info = (MagicData)m_Info;
            }
            catch (Exception e)
            {
                info = null;
            }
        }
        else
        {
            return null;
        }
        return info;
    }
    public Proto_TechData GetTechData()
    {
        Proto_TechData info = null;
        if (m_Info != null)
        {
            try
            {
                info = (Proto_TechData)m_Info;
            }
            catch (Exception e)
            {
                info = null;
            }
        }
        else
        {
            return null;
        }
        return info;

    }
    #region 外部接口
    /// <summary>
    /// 模拟一次按键
    /// </summary>
    public void Call()
    {
        Button.onClick.Invoke();
    }
    /// <summary>
    /// 点击技能
    /// </summary>
    public void OnClickSkill()
    {
        // The restriction permanently replaces the stored callback. Later clicks keep showing the
        // tip until SetData or Add assigns a new callback.
        if (m_isLimitUse)
        {
            m_Callback = (a) =>
            {
                Manager<NotifyManager>.Instance.Tip(m_limitstr);
            };
        }
        // The callback always receives the current m_Info, which may be null after Add.
        m_Callback?.Invoke(m_Info);
    }
    /// <summary>
    /// 设置技能图标
    /// </summary>
    /// <param name="icon"></param>
    public void SetSkillIcon(int icon)
    {
        m_Img_Icon.gameObject.SetActive(true);
        // The icon number is used directly as the file name in the playerskill folder, e.g. icon
        // 1203 loads .../playerskill/1203.png.
        m_Img_Icon.LoadSpriteFromProject($"assets/res/art/ui/atlastex/playerskill/{icon}.png");
    }
    /// <summary>
    /// 设置等级
    /// </summary>
    /// <param name="value"></param>
    public void SetLevel(int value)
    {
        //等级大于零才显示
        m_Txt_Level.gameObject.SetActive(value > 0);
        // The text is written even when hidden, so it is already correct if the level later
        // becomes positive.
        m_Txt_Level.text = $"{value}";
    }
    /// <summary>
    /// 设置名字
    /// </summary>
    /// <param name="name"></param>
    public void SetName(string name)
    {
        m_Txt_Name.gameObject.SetActive(true);
        m_Txt_Name.text = name;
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
    /// 设置数据
    /// </summary>
    /// <param name="info"></param>
    public void SetBattleSkillData(Proto_TechData info, Action<object> _callback, bool checkSkill = false)
    {
        // Battle slots never drag and have no owner index; checkSkill enables the forgotten and
        // cooldown checks.
        SetData(info, _callback, -1, null, false, checkSkill);
    }
    public void SetBattlePetSkillData(Proto_TechData info, Action<object> _callback, bool mpEnough = true)
    {
        // checkSkill is false here, so only mpEnough can disable a pet skill in battle.
        SetData(info, _callback, -1, null, false, false, mpEnough);
    }
    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="info"></param>
    public void SetData(Proto_TechData info, Action<object> _callback, int haveIndex = -1, Image dragimg = null, bool isdrag = false, bool checkSkill = false, bool mpEnough = true)
    {
        m_Info = info;
        m_Callback = _callback;
        m_isPetSkillPoint = true;
        m_isLimitUse = false;
        m_IsDrag = isdrag;
        m_DragImage = dragimg;
        m_haveIndex = haveIndex;
        if (pointerClick != null)
        {
            // The closure passes the info argument, not m_Info. It reads m_Callback at click time,
            // so it picks up the tip callbacks assigned below.
            pointerClick.onClick = (go) =>
            {
                m_Callback?.Invoke(info);
            };
        }
        m_Img_Add.gameObject.SetActive( false);

        collector.gameObject.SetActive(info != null && info.Use);
        if (info != null && info.Use)
        {
            collector.gameObject.SetActive( true);
            SetSkillIcon(info.SkillId);
            SetLevel(info.Level);
            SetName(info.Name);
            //战斗中 + 修行页面
            if (checkSkill && info.Bflg)
            {
                m_Img_Disable.gameObject.SetActive(true);
                m_Callback = (a) =>
                {
                    Manager<NotifyManager>.Instance.Tip("你好像忘了这个技能！");
                };
            }
            else if (checkSkill && info.Cflg)
            {
                m_Img_Disable.gameObject.SetActive(true);
                m_Callback = (a) =>
                {
                    Manager<NotifyManager>.Instance.Tip("技能CD中！");
                };
            }
            else if (!mpEnough)
            {
                m_Img_Disable.gameObject.SetActive(true);
                m_Callback = null;
            }
            else
            {
                m_Img_Disable.gameObject.SetActive(false);
            }
            // limitedUse is copied only when m_Info is a MagicData; otherwise GetMagic yields null
            // and nothing changes.
            var d = GetMagic();
            if (d != null)
            {
                d.limitedUse = m_Img_Disable.gameObject.activeSelf;
                m_Info = d;
            }
        }
        else
        {
            collector.gameObject.SetActive( false);
        }
    }
    public void SetData(MagicData info, Image dragimg, Action<object> _callback, bool isdrag = false, string uid = null)
    {
        m_IsDrag = isdrag;
        m_isPetSkillPoint = false;
        m_isLimitUse = false;
        m_Info = info;
        m_DragImage = dragimg;
        m_Callback = _callback;
        // Only entries with useFlag 1 are shown; any other value hides the slot and returns before
        // the battle checks, leaving limitedUse untouched.
        collector.gameObject.SetActive( info != null && info.useFlag == 1);
        //show
        if (info != null && info.useFlag == 1)
        {
            SetSkillIcon(info.Icon.ToInt());
            SetLevel(info.level);
            SetName(info.name);
            m_Img_Add.gameObject.SetActive( false);
        }
        else
        {
            return;
        }
        //战斗中技能检测
        if (BattleDataHolder.IsInBattle)
        {
            var skillconfig = Manager<ConfigManager>.Instance.GetTbCommSkillConfig().GetOrDefault(info.skillId);
            bool limitUse = false;
            if (info.forgetInBatlle)
            {
                m_limitstr = "你好像忘记了这个技能！";
                limitUse = true;
            }
            else if (info.isCD)
            {
                m_limitstr = "技能CD中！";
                limitUse = true;
            }
            else if (skillconfig == null || (skillconfig.SKILLWHICHASSORT != 1 && skillconfig.SKILLWHICHASSORT != 3 && skillconfig.SKILLWHICHASSORT != 4))
            {
                m_limitstr = "该技能不能在战斗中使用！";
                limitUse = true;
            }
            else if (!string.IsNullOrEmpty(uid))
            {
                // Slots 2 and 3 of the returned list are read, so it must hold at least four
                // entries; each counts only when used and flagged as equipment.
                List<ItemData> equips = PlayerDataHolder.GetItemDatasFromUid(uid);

                int type1 = -1;
                int type2 = -1;
                if (equips[2].useFlag == 1&&equips[2].data.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_IS_EQUIP))
                {
                    type1 = equips[2].data.Type;
                }
                if (equips[3].useFlag == 1 && equips[3].data.Flg.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_IS_EQUIP))
                {
                    type2 = equips[3].data.Type;
                }

                // Types of 7 or more are treated the same as an empty slot.
                if (type1>= 7)
                {
                    type1 = -1;
                }
                if (type2 >= 7)
                {
                    type2 = -1;
                }
                // Slot 2's type is preferred; slot 3's type is used only when slot 2 gives none.
                // When both are empty, type 7 stands for no weapon.
                if ((type1 != -1) || (type2 != -1))
                {
                    if (type1 == -1)
                    {
                        type1 = type2;
                    }

                }
                if (type1 == -1)
                {
                    type1 = 7;
                }
                // SKILLNEEDEQUIP is a bitmask of allowed types. With type 2 the bit is 4: a mask
                // of 5 keeps the skill usable, while a mask of 3 gives 3 & 4 = 0 and restricts it.
                // With no weapon, bit 128 must be set.
                if ((skillconfig.SKILLNEEDEQUIP & (1 << type1)) != (1 << type1))
                {
                    limitUse = true;
                    m_limitstr = "您不能使用该技能哟！";
                }

            }
            // Outside battle, m_isLimitUse stays false and this method leaves the disable image as
            // it was.
            m_isLimitUse = limitUse;
            if (limitUse)
            {
                m_Img_Disable.gameObject.SetActive(true);
            }
            else
            {
                m_Img_Disable.gameObject.SetActive(false);
            }
        }
        var attackData = GetMagic();
        if (attackData != null)
        {
            // limitedUse mirrors whatever the disable image shows, including a state left by an
            // earlier call when not in battle.
            attackData.limitedUse = m_Img_Disable.gameObject.activeSelf;
            m_Info = attackData;
        }
    }
    /// <summary>
    /// info must be non-null. This overload leaves the drag, pet and limit flags as the previous
    /// SetData left them.
    /// </summary>
    public void SetData(Proto_MercenarySkillInfo info, Action<object> _callback)
    {
        m_Info = info;
        m_Callback = _callback;
        collector.gameObject.SetActive( true);
        SetSkillIcon(info.GraNo);
        SetLevel(info.Level);
        SetName(info.Name);
    }
    #endregion
    #region 拖拽事件
    public void OnBeginDrag(GameObject thisObj, UnityEngine.EventSystems.PointerEventData eventData)
    {
        // m_DragImage must be set whenever dragging is enabled, since its sprite is replaced by
        // the icon here.
        if ((m_Info == null || !m_IsDrag) || m_Img_Icon.sprite == null)
        {
            return;
        }
        m_DragImage.sprite = m_Img_Icon.sprite;
        m_DragImage.gameObject.SetActive(true);
    }
    public void OnDrag(GameObject thisObj, UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (m_Info == null || !m_IsDrag)
        {
            return;
        }
        Vector2 pos;
        // The mouse point is converted into the local space of the collector's grandparent and
        // written as the drag image's localPosition.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(this.collector.transform.parent.parent.rectTransform(), Input.mousePosition, UIManager.UICamera, out pos);
        this.m_DragImage.transform.localPosition = pos;
    }
    public void OnEndDrag(GameObject thisObj, UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (m_DragImage == null || !m_IsDrag)
        {
            return;
        }
        // The drag image is hidden before the checks. A drop on no raycast target, or any drop
        // during battle, sends no exchange.
        m_DragImage.gameObject.SetActive(false);
        if (eventData.pointerCurrentRaycast.gameObject == null || BattleDataHolder.IsInBattle)
        {
            return;
        }
        // The drop target is the slot last recorded by OnEnter. Dropping on a slot with the same
        // index sends nothing.
        if (m_isPetSkillPoint)
        {
            var other = Manager<PetManager>.Instance.PointerSkillPetData;
            var own = GetTechData();
            if (other != null && own != null&& own.Index != other.Index)
            {
                // m_haveIndex, set by SetData, is sent along with both pet skill indices and the
                // selected player's uid.
                Manager<PetManager>.Instance.SendPetHeadExchange("宠物技能换位", own.Index, other.Index, PlayerDataHolder.SelectPlayerUid, m_haveIndex);
            }
        }
        else {
            var other = Manager<RoleManager>.Instance.PointerMagicData;
            var own = GetMagic();
            if (other != null && own != null && own.index != other.index)
            {
                Manager<RoleManager>.Instance.SendSkillExchange(own.index, other.index, PlayerDataHolder.SelectPlayerUid);
            }
        }
    }
    /// <summary>
    /// Records this slot as the hovered one on the matching manager; OnEndDrag of the dragged slot
    /// reads that value.
    /// </summary>
    public void OnEnter(GameObject thisObj, UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (m_isPetSkillPoint)
        {
            if (GetTechData() != null)
            {
                Manager<PetManager>.Instance.PointerSkillPetData = GetTechData();
            }
        }
        else {
            if (GetMagic() != null)
            {
                Manager<RoleManager>.Instance.PointerMagicData = GetMagic();
            }
        }
    }
    #endregion

    #region UI事件
    /// <summary>
    /// 设置是否可操作
    /// </summary>
    /// <param name="enable"></param>
    public void SetEnable(bool enable)
    {
        // Disabling both blocks the button and shows the grey overlay.
        Button.interactable = enable;
        m_Img_Disable.gameObject.SetActive(!enable);
    }
    /// <summary>
    /// Turns the slot into an empty "add" entry. With m_Info null, drag and hover do nothing, while
    /// clicks still run the callback with null.
    /// </summary>
    public void Add(Action<object> _callback)
    {
        m_Obj_Select.SetActive(false);
        m_Callback = _callback;
        m_Txt_Name.gameObject.SetActive(false);
        m_Txt_Level.gameObject.SetActive(false);
        m_Img_Icon.gameObject.SetActive(false);
        m_Img_Disable.gameObject.SetActive(false);
        m_Img_Add.gameObject.SetActive(true);
        m_Info = null;
        m_IsDrag = false;
    }
    #endregion

    #region 中间层
    /// <summary>
    /// 组件初始化(生成后只调用一次)
    /// </summary>
    private void OnInit()
    {

        // The button is fetched and its click listener added only while Button is unset.
        if (Button == null)
        {
            Button = collector.gameObject.GetComponent<CustomButton>();
            Button.onClick.AddListener(OnClickSkill);
        }

        // This listener is optional; without it the slot has no drag, hover or pointer-click
        // handling.
        pointerClick = collector.gameObject.GetComponent<PointerClickListener>();
        if (pointerClick != null)
        {
            pointerClick.onBeginDrag = OnBeginDrag;
            pointerClick.onEndDrag = OnEndDrag;
            pointerClick.onDrag = OnDrag;
            pointerClick.onEnter = OnEnter;
        }
    }
    /// <summary>
    /// 数据清理(下一次使用前调用)
    /// </summary>
    private void OnClear()
    {
        Button = null;
        m_Callback = null;
        m_Info = null;
        m_DragImage = null;
        m_IsDrag = false;
    }
    #endregion
    #region 生成代码
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector tempcollector = collectorObj.GetComponent<ReferenceCollector>();
        if (tempcollector != null)
        {
            this.InitGeneralObjects(tempcollector);
        }
    }

    /// <summary>
    /// ReferenceMap order must match: 0 icon, 1 name, 2 disable, 3 level, 4 add, 5 select. A type
    /// mismatch leaves that field null through the as cast.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var data = collector.ReferenceMap;
		 this.m_Img_Icon = data[0] as UnityEngine.UI.Image; 
		 this.m_Txt_Name = data[1] as TMPro.TextMeshProUGUI; 
		 this.m_Img_Disable = data[2] as UnityEngine.UI.Image; 
		 this.m_Txt_Level = data[3] as TMPro.TextMeshProUGUI; 
		 this.m_Img_Add = data[4] as UnityEngine.UI.Image; 
		 this.m_Obj_Select = data[5] as UnityEngine.GameObject; 
        this.OnInit();
    }

    /// <summary>
    /// Clears the data first, then drops every widget reference; InitGeneralObjects must run again
    /// before the slot is used.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.OnClear();
        this.collector = null;
        this.m_Img_Icon = null;
        this.m_Txt_Name = null;
        this.m_Img_Disable = null;
        this.m_Txt_Level = null;
        this.m_Img_Add = null;
        this.m_Obj_Select = null;
    }
    #endregion

}
