/*
 * A role slot for the server list that wraps a Com_PlayerLoginHead. It shows the role's avatar,
 * name, level and status, or the add button, and reports clicks by slot index rather than by
 * instance. Its own root button's click is wired in OnInit. The inner head's delegates are never
 * set here, so the inner head's own click and long-press handling invoke nothing. Each SetData
 * call replaces both delegates and hides the status before deciding what to show.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Com_PlayerSeverHead : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/routeselectpanel/com_playerseverhead.prefab";
    #region Field

    public ReferenceCollector collector;
    public Com_PlayerLoginHead m_Com_PlayerLoginHead; //com_playerloginhead

    CustomButton m_button;
    /// <summary>
    /// Both callbacks receive the slot index, set through SetData.
    /// </summary>
    System.Action<int> m_clickAction;
    System.Action<int> m_addAction;

    /// <summary>
    /// Slot index passed to the callbacks. Both branches of SetData set it.
    /// </summary>
    private int m_Index;
        
    #endregion

    private void OnInit()
    {
        m_button = collector.GetComponent<CustomButton>();
        m_button.onClick.AddListener(OnClickHeadCallback);
    }

    private void OnClear()
    {
        m_button = null;
        m_clickAction = null;
        m_addAction = null;
    }
    #region UIDesigner Generated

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

        m_Com_PlayerLoginHead = new Com_PlayerLoginHead();
        m_Com_PlayerLoginHead.InitGeneralObjects(collector.ReferenceMap[0] as ExportUI);
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        
        collector = null;

        m_Com_PlayerLoginHead.ClearGeneralObjects();
        m_Com_PlayerLoginHead = null;
    }

    #endregion

    public void SetData(SignInRole data, System.Action<int> clickAction, int index, System.Action<int> addAction)
    {
        m_addAction = addAction;
        m_clickAction = clickAction;
        // The status is reset first, so it shows only if one of the checks below turns it on.
        m_Com_PlayerLoginHead.m_Img_Status.gameObject.SetActive(false);
        if (data != null)
        {
            m_Index = index;
            // Same icon-id mapping as Com_PlayerLoginHead. The value is head_id minus 2, and ids
            // from 104998 to 105421 are shifted down by 5000.
            int id = data.head_id - 2;
            if (data.face != 0)
            {
                m_Com_PlayerLoginHead.m_Com_PlayerHead.collector.gameObject.SetActive(true);
                m_Com_PlayerLoginHead.m_Btn_Add.gameObject.SetActive(false);
                if (id >= 104998 && id <= 105421)
                {
                    id = id - 5000;
                }

                if (id <= 0)
                {
                    m_Com_PlayerLoginHead.m_Com_PlayerHead.m_Img_Icon.enabled = false;
                }
                else
                {
                    SpriteLoader.Get(m_Com_PlayerLoginHead.m_Com_PlayerHead.m_Img_Icon.gameObject).SetToNull();
                    Manager<ResourceManagerHotfix>.Instance.SetPlayerHeadIcon(m_Com_PlayerLoginHead.m_Com_PlayerHead.m_Img_Icon, (uint) id);
                    m_Com_PlayerLoginHead.m_Com_PlayerHead.m_Img_Icon.enabled = true;
                }

                m_Com_PlayerLoginHead.m_Com_PlayerHead.m_Txt_Name.text = data.name;
                m_Com_PlayerLoginHead.m_Com_PlayerHead.m_Txt_Level.text = data.lv.ToString();


                // Only an online value of exactly 1 shows the online icon. The deleted check runs
                // after it and loads its icon over it, so deleted wins.
                if (data.online == 1)
                {
                    m_Com_PlayerLoginHead.m_Img_Status.gameObject.SetActive(true);
                    m_Com_PlayerLoginHead.m_Img_Status.LoadSpriteFromProject("assets/res/art/ui/atlastex/login/online.png");
                }

                if (data.deleteTime > 0)
                {
                    m_Com_PlayerLoginHead.m_Img_Status.gameObject.SetActive(true);
                    m_Com_PlayerLoginHead.m_Img_Status.LoadSpriteFromProject("assets/res/art/ui/atlastex/login/del.png");
                }
            }
            else
            {
                // A face of 0 shows the add button in place of the head.
                m_Com_PlayerLoginHead.m_Com_PlayerHead.collector.gameObject.SetActive(false);
                m_Com_PlayerLoginHead.m_Btn_Add.gameObject.SetActive(true);
            }
        }
        else
        {
            m_Com_PlayerLoginHead.m_Com_PlayerHead.collector.gameObject.SetActive(false);
            m_Com_PlayerLoginHead.m_Btn_Add.gameObject.SetActive(true);
            m_Index = index;
        }
    }
    /// <summary>
    /// Only changes what is shown. The delegates and m_Index are kept.
    /// </summary>
    public void SetEmpty()
    {
        m_Com_PlayerLoginHead.m_Com_PlayerHead.collector.gameObject.SetActive(false);
        m_Com_PlayerLoginHead.m_Btn_Add.gameObject.SetActive(true);
        m_Com_PlayerLoginHead.m_Img_Status.gameObject.SetActive(false);
    }
    void OnClickHeadCallback()
    {
        // The add button's visibility decides which delegate gets the slot index.
        if (m_Com_PlayerLoginHead.m_Btn_Add.gameObject.activeSelf)
        {
            m_addAction?.Invoke(m_Index);
        }
        else
        {
            m_clickAction?.Invoke(m_Index);
        }
    }
}
