/*
 * Drives a player portrait widget made of a background, an avatar icon, a frame box, a level
 * label, a name label and a VIP marker. InitGeneralObjects binds those parts from a
 * ReferenceCollector by slot index. It must run before any setter, because each setter
 * dereferences the bound fields. Each SetData overload maps a different data source onto SetHead
 * for the icon and onto SetBox for the frame and level. ClearGeneralObjects drops every reference
 * so the instance can be bound again later.
 */
using Hotfix.Core;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_PlayerHead : IUIGeneral
{
    public CustomButton button;
    /// <summary>
    /// Holds the id exactly as it was passed to SetHead(int), before the 5000 shift applied there,
    /// so callers read back the unshifted value.
    /// </summary>
    public int HeadId;

    public const string RESPATH = "assets/res/prefabs/ui/common/old/com_playerhead.prefab";

    public ReferenceCollector collector;
    public UnityEngine.UI.Image m_Img_bg;
    public UnityEngine.UI.Image m_Img_Icon;
    public UnityEngine.UI.Image m_Img_Box;
    public GameObject m_Obj_Select;
    public GameObject m_Obj_Level;
    public TMPro.TextMeshProUGUI m_Txt_Level;
    public TMPro.TextMeshProUGUI m_Txt_Name;
    public GameObject m_Obj_Vip;

    public void SetVisible(bool flg)
    {
        collector.gameObject.SetActive(flg);
    }

    public void SetData(PlayerData info)
    {
        // The avatar id is lowered by 2 before lookup. An avatarID of 2 or less gives 0 or below,
        // and SetHead turns that into a hidden icon.
        SetHead(info.avatarID - 2);
        SetBox(info.headID, info.level);
    }

    public void SetData(Proto_PlayerInfo info)
    {
        SetHead(info.Head - 2);
        // The level cached in PlayerDataHolder is used when it is positive. A cached level of 0 or
        // below falls back to the level carried in the proto.
        var playerdata_from_holder = PlayerDataHolder.GetPlayerFromUid(info.Uid);
        if(playerdata_from_holder.level > 0)
            SetBox(info.HeadFrame, playerdata_from_holder.level);
        else
            SetBox(info.HeadFrame, info.Level);
    }

    public void ShowVip(bool show)
    {
        m_Obj_Vip.SetActive(show);
    }

    public void SetData(CharacterData info)
    {
        SetHead((int)info.headId - 2);
        SetBox(info.headFrame, info.level);
        m_Txt_Name.text = info.name;
    }

    public void SetData(MyEntity info)
    {
        // Characters shift the avatar id by 2 like the other overloads, and buses use it
        // unshifted. Vendors get a stall sprite chosen by level, where 1 picks the first and any
        // other level the second. Any other entity type blanks the widget.
        if (info.entityType == EntityType.Character)
        {
            SetHead((int)info.avatarID - 2);
            SetBox(info.headFrame, info.level);
        }
        else if (info.entityType == EntityType.Bus)
        {
            SetHead((int)info.avatarID);
            // Frame 0 with level 0 clears the level text and picks the zero-prefixed box file.
            SetBox(0, 0);
        }
        else if (info.entityType == EntityType.Vender)
        {
            //摊位
            var name = info.level == 1 ? "btn_stall_1" : "btn_stall_2";
            var url = $"assets/res/art/ui/atlastex/elravex_main/{name}.png";
            SetHead(url);
            SetBox(0, 0);
        }
        else
        {
            SetEmpty();
        }
    }

    public void SetHead(int icon)
    {
        HeadId = icon;
        // Ids from 104998 to 105421 inclusive are moved down by 5000 before loading. For example,
        // 105000 loads icon 100000, while 105422 is left as is.
        if (icon >= 104998 && icon <= 105421)
        {
            icon -= 5000;
        }
        
        // Zero or negative ids hide the icon and leave its previous sprite in place.
        if (icon <= 0)
        {
            m_Img_Icon.enabled = false;
        }
        else
        {
            // Clears whatever SpriteLoader holds on the icon object before the new head icon is
            // requested by numeric id.
            SpriteLoader.Get(m_Img_Icon.gameObject).SetToNull();
            Manager<ResourceManagerHotfix>.Instance.SetPlayerHeadIcon(m_Img_Icon, (uint)icon);
            m_Img_Icon.enabled = true;
        }
    }

    public void SetBox(int icon, int level)
    {
        // The background sprite is reloaded from the frame id on every call, whatever the level.
        m_Img_bg.LoadSpriteFromProject($"assets/res/art/ui/atlastex/CommonIconResource/headbg_{icon}.png");
        // Level 0 blanks the number and uses the box file with a 0 before the id, so frame 3 loads
        // headbox_03.png. Level 5 with frame 3 shows "5" and loads headbox_3.png.
        if (level == 0)
        {
            m_Txt_Level.text = "";
            m_Img_Box.LoadSpriteFromProject(string.Format("assets/res/art/ui/atlastex/CommonIconResource/headbox_0{0}.png", icon));
        }
        else
        {
            m_Txt_Level.text = level.ToString();
            m_Img_Box.LoadSpriteFromProject(string.Format("assets/res/art/ui/atlastex/CommonIconResource/headbox_{0}.png", icon));
        }
        // Background and box are shown or hidden together, based only on whether the box image
        // holds a sprite after the load. The background's own sprite is not checked.
        if (m_Img_Box.sprite != null)
        {
            m_Img_Box.enabled = true;
            m_Img_bg.enabled = true;
        }
        else
        {
            m_Img_Box.enabled = false;
            m_Img_bg.enabled = false;
        }
        // On every call the box is forced to 88 by 88 and its object is activated, whatever its
        // size or state before.
        m_Img_Box.rectTransform.sizeDelta = new Vector2(88f, 88f);
        m_Img_Box.gameObject.SetActive(true);
    }

    /// <summary>
    /// Unlike SetBox(int, int), this overload leaves the background sprite, level text, size and
    /// active state unchanged, and only loads the box from the given path.
    /// </summary>
    public void SetBox(string url)
    {
        m_Img_Box.enabled = true;
        m_Img_Box.LoadSpriteFromProject(url);
        if (m_Img_Box.sprite != null)
        {
            m_Img_Box.enabled = true;
            m_Img_bg.enabled = true;
        }
        else
        {
            m_Img_Box.enabled = false;
            m_Img_bg.enabled = false;
        }
    }

    /// <summary>
    /// The icon's visibility follows whether the image holds a sprite after loading from the path.
    /// HeadId is not updated here.
    /// </summary>
    public void SetHead(string url)
    {
        m_Img_Icon.LoadSpriteFromProject(url);
        if (m_Img_Icon.sprite == null)
        {
            m_Img_Icon.enabled = false;
        }
        else
        {
            m_Img_Icon.enabled = true;
        }
    }

    /// <summary>
    /// Only the three images are disabled. The name, level, select and VIP objects keep their
    /// state.
    /// </summary>
    public void SetEmpty()
    {
        m_Img_bg.enabled = false;
        m_Img_Icon.enabled = false;
        m_Img_Box.enabled = false;
    }

    #region 模板方法

    private void OnInit()
    {
        // The click button is the CustomButton on the collector's own root object.
        button = collector.gameObject.GetComponent<CustomButton>();
#region 事件绑定


#endregion

#region 其他代码



#endregion
    }

    private void OnClear()
    {
        button = null;
#region 事件清理


#endregion
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        // When the object has no ReferenceCollector, nothing happens and every field keeps its old
        // value.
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
        // Slots 0 to 7 must match the order of the prefab's ReferenceCollector entries. A slot
        // holding another type yields null through the as cast.
        m_Img_bg = referenceMap[0] as UnityEngine.UI.Image;
        m_Img_Icon = referenceMap[1] as UnityEngine.UI.Image;
        m_Img_Box = referenceMap[2] as UnityEngine.UI.Image;
        m_Obj_Select = referenceMap[3] as GameObject;
        m_Obj_Level = referenceMap[4] as GameObject;
        m_Txt_Level = referenceMap[5] as TMPro.TextMeshProUGUI;
        m_Txt_Name = referenceMap[6] as TMPro.TextMeshProUGUI;
        m_Obj_Vip = referenceMap[7] as GameObject;

        // OnInit runs last because it reads collector, which is assigned above.
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        // OnClear runs while collector is still set, before every reference is nulled.
        OnClear();
        collector = null;


        m_Img_bg = null;
        m_Img_Icon = null;
        m_Img_Box = null;
        m_Obj_Select = null;
        m_Obj_Level = null;
        m_Txt_Level = null;
        m_Txt_Name = null;
        m_Obj_Vip = null;
    }


#endregion

}
