/*
 * Shows a Com_PlayerHead together with a badge whose sprite depends on TeamManager and on whether
 * the uid equals PlayerDataHolder.MainPlayerUid. Both SetData overloads classify the uid into
 * PlayerType and pick or hide the badge from it. They then forward the data to the nested head and
 * show the root. A null argument only hides the root. The two overloads differ only in the folder
 * and file names of the badge sprites. The click button is borrowed from the nested head during
 * initialization.
 */
using Hotfix.Core;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Com_PlayerMulit : IUIGeneral
{
    /// <summary>
    /// PlayerType is 0 when TeamManager.IsMulti is false for the uid. It is 1 when IsMulti is true
    /// and the uid is the main player's, and 2 when IsMulti is true for any other uid.
    /// </summary>
    public int PlayerType;
    public CustomButton Button;

    public const string RESPATH = "assets/res/prefabs/ui/common/old/com_playermulit.prefab";

    public ReferenceCollector collector;
    public Com_PlayerHead m_Com_PlayerHead;
    public UnityEngine.UI.Image m_Img_Secondary;
    public void SetData(PlayerData info)
    {
        if (info != null)
        {
            if (Manager<TeamManager>.Instance.IsMulti(info.Uid))
            {
                if (info.Uid == PlayerDataHolder.MainPlayerUid)
                {
                    PlayerType = 1;
                }
                else
                {
                    PlayerType = 2;
                }
            }
            else
            {
                PlayerType = 0;
            }
            // The badge is shown only for types 1 and 2. Its sprite name comes from comparing the
            // uid with the main player's uid again.
            if (PlayerType > 0)
            {
                m_Img_Secondary.LoadSpriteFromProject("assets/res/art/ui/atlastex/petresource/" + (info.Uid == PlayerDataHolder.MainPlayerUid ? "play_zhu" : "play_fu") + ".png");
                m_Img_Secondary.gameObject.SetActive(true);
            }
            else
            {
                m_Img_Secondary.gameObject.SetActive(false);
            }
            // The data is forwarded to Com_PlayerHead.SetData(PlayerData), which sets the icon,
            // frame and level.
            m_Com_PlayerHead.SetData(info);
            SetVisible(true);
        }
        else
        {
            // Null data hides the root and leaves PlayerType, the badge and the head unchanged.
            SetVisible(false);
        }
    }

    public void SetData(Proto_PlayerInfo info)
    {
        if (info != null)
        {
            if (Manager<TeamManager>.Instance.IsMulti(info.Uid))
            {
                if (info.Uid == PlayerDataHolder.MainPlayerUid)
                {
                    PlayerType = 1;
                }
                else
                {
                    PlayerType = 2;
                }
            }
            else
            {
                PlayerType = 0;
            }
            if (PlayerType > 0)
            {
                // This uses the same classification as the PlayerData overload, but takes the
                // badge sprites from a different atlas folder.
                m_Img_Secondary.LoadSpriteFromProject("assets/res/art/ui/atlastex/common_elravex/" + (info.Uid == PlayerDataHolder.MainPlayerUid ? "icon_zhu" : "icon_fu") + ".png");
                m_Img_Secondary.gameObject.SetActive(true);
            }
            else
            {
                m_Img_Secondary.gameObject.SetActive(false);
            }
            m_Com_PlayerHead.SetData(info);
            SetVisible(true);
        }
        else
        {
            SetVisible(false);
        }
    }

    public void SetVisible(bool flg)
    {
        collector.gameObject.SetActive(flg);
    }

    #region 模板方法

    private void OnInit()
    {
        // Button copies the nested head's button, which Com_PlayerHead.OnInit assigned. That is
        // why the head has to be bound before this runs, as InitGeneralObjects does.
        this.Button = this.m_Com_PlayerHead.button;
#region 事件绑定


#endregion

#region 其他代码



#endregion
    }

    private void OnClear()
    {
        Button = null;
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
        m_Com_PlayerHead = new Com_PlayerHead();
        m_Com_PlayerHead.InitGeneralObjects(referenceMap[0] as ExportUI);
        m_Img_Secondary = referenceMap[1] as UnityEngine.UI.Image;

        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;


        // The nested head releases its references before this reference to it is dropped.
        m_Com_PlayerHead.ClearGeneralObjects(); m_Com_PlayerHead = null;
        m_Img_Secondary = null;
    }


#endregion

}
