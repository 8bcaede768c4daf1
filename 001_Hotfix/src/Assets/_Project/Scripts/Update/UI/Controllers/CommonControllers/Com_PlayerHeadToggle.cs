/*
 * Drives a selectable player entry that pairs a nested Com_PlayerHead with plain and selected name
 * labels, a level label, a status image, a highlight image and a red dot. InitGeneralObjects binds
 * its own slots and builds the nested head from slot 1. ClearGeneralObjects clears the nested head
 * before dropping it. The setters write straight into the bound labels and into the head's icon
 * and box, so all of them need InitGeneralObjects to have run first.
 */
using Hotfix.Core;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Com_PlayerHeadToggle : IUIGeneral
{
    public CustomToggle Toggle;
    public string m_PublicString;

    public const string RESPATH = "assets/res/prefabs/ui/common/old/com_playerheadtoggle.prefab";

    public ReferenceCollector collector;
    public UnityEngine.UI.Image m_Img_HighLightImg;
    public Com_PlayerHead m_Com_PlayerHead;
    public TMPro.TextMeshProUGUI m_Txt_PlayerName;
    public TMPro.TextMeshProUGUI m_Txt_PlayerNameSelect;
    public TMPro.TextMeshProUGUI m_Txt_level;
    public UnityEngine.UI.Image m_Img_Status;
    public UnityEngine.UI.Image m_Img_RedDot;
    public void SetData(Proto_MercenaryHeadInfo info)
    {
        // The entry's level label gets the 级 suffix, so level 12 shows "12级". The nested head's
        // own level label gets only the bare number.
        m_Txt_level.text = info.Level.ToString() + "级";
        m_Txt_PlayerName.text = info.Name;
        m_Txt_PlayerNameSelect.text = info.Name;
        // The status image shows only when Status equals exactly 1.
        m_Img_Status.gameObject.SetActive(info.Status == 1);
        m_Com_PlayerHead.m_Txt_Level.text = info.Level.ToString();
        // The icon id is lowered by 2 here, as in Com_PlayerHead.SetData, before the head applies
        // its own range shift.
        m_Com_PlayerHead.SetHead(info.Icon - 2);
    }
    public int Level
    {
        set
        {
            m_Txt_level.text = value.ToString() + "级";
        }
    }
    public string Frame
    {
        set
        {
            // An empty string hides the head's frame box. Any other value loads the sprite named
            // by it from the headbox atlas folder and shows the box.
            if (!(value != ""))
            {
                m_Com_PlayerHead.m_Img_Box.enabled = false;
            }
            else
            {
                m_Com_PlayerHead.m_Img_Box.LoadSpriteFromProject("assets/res/art/ui/atlastex/elravex_headbox/" + value + ".png");
                m_Com_PlayerHead.m_Img_Box.enabled = true;
            }
        }
    }

    private PlayerData m_info;
    public PlayerData Info {
        get { return m_info; }
        set
        {
            m_info = value;
            // This sets the head icon through the resource manager directly, with the id lowered
            // by 2. It does not go through Com_PlayerHead.SetHead, so HeadId, the range shift and
            // the icon's enabled state are left as they were.
            Manager<ResourceManagerHotfix>.Instance.SetPlayerHeadIcon(m_Com_PlayerHead.m_Img_Icon, (uint)(value.avatarID - 2));
            // Here the level is written as a bare number, unlike SetData and Level, which add the
            // suffix.
            m_Txt_level.text = value.level.ToString();
        }
    }
    public string PlayerName
    {
        set
        {
            m_Txt_PlayerName.text = value;
            m_Txt_PlayerNameSelect.text = value;
        }
    }

    public bool HighLightImg { set { m_Img_HighLightImg.gameObject.SetActive(value); } }

    public bool Status { set { m_Img_Status.gameObject.SetActive(value); } }

    /// <summary>
    /// Exactly one of the two name labels is active: the selected label when ison is true, the
    /// plain one otherwise.
    /// </summary>
    public void SetOnClickToggle(bool ison)
    {
        m_Txt_PlayerName.gameObject.SetActive(!ison);
        m_Txt_PlayerNameSelect.gameObject.SetActive(ison);
    }

    #region 模板方法

    private void OnInit()
    {
        // Toggle is the CustomToggle on the collector's root object.
        Toggle = collector.gameObject.GetComponent<CustomToggle>();
#region 事件绑定


#endregion

#region 其他代码



#endregion
    }

    private void OnClear()
    {
        Toggle = null;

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
        m_Img_HighLightImg = referenceMap[0] as UnityEngine.UI.Image;
        m_Com_PlayerHead = new Com_PlayerHead();
        // Slot 1 holds the nested head's own collector, and the new Com_PlayerHead binds its eight
        // slots from it.
        m_Com_PlayerHead.InitGeneralObjects(referenceMap[1] as ExportUI);
        m_Txt_PlayerName = referenceMap[2] as TMPro.TextMeshProUGUI;
        m_Txt_PlayerNameSelect = referenceMap[3] as TMPro.TextMeshProUGUI;
        m_Txt_level = referenceMap[4] as TMPro.TextMeshProUGUI;
        m_Img_Status = referenceMap[5] as UnityEngine.UI.Image;
        m_Img_RedDot = referenceMap[6] as UnityEngine.UI.Image;

        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;


        m_Img_HighLightImg = null;
        // The nested head releases its references before this reference to it is dropped.
        m_Com_PlayerHead.ClearGeneralObjects(); m_Com_PlayerHead = null;
        m_Txt_PlayerName = null;
        m_Txt_PlayerNameSelect = null;
        m_Txt_level = null;
        m_Img_Status = null;
        m_Img_RedDot = null;
    }


#endregion

}
