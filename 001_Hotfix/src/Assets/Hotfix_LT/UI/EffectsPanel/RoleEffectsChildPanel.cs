/*
 * Hosts the effects screen: a left-hand list of six categories and the child panels that show each
 * category. Clicking a category sends that category's request through SkinManager. The reply comes
 * back as a SKIN_TYPE_EVENT.FRAME event carrying a Proto_SC_Frame. Its Type string chooses one of
 * six child panels, which is opened on first use or refreshed afterwards. The other five panels
 * are then hidden. One frame after the list loads, the first category is clicked automatically, or
 * the barrage category when the screen was opened with isOpenFromBullet.
 */
using cfg.Item;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Proto;

public class RoleEffectsChildPanel : UIChild, IUIGeneral
{
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var tr = collectorObj.GetComponent<ReferenceCollector>();
        if (tr != null)
        {
            InitGeneralObjects(tr);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var uDic = collector.ReferenceMap;


        this.m_GRoll_LeftTypeScrollView = uDic[0] as LoopGridScroll;
        this.m_Com_LeftPageToggle = new Com_PageToggle();
        this.m_Com_LeftPageToggle.InitGeneralObjects(uDic[1] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_GRoll_LeftTypeScrollView = null;
        this.m_Com_LeftPageToggle.ClearGeneralObjects();
        this.m_Com_LeftPageToggle = null;
    }
    public ReferenceCollector collector;
    public const string RESPATH = "assets/res/prefabs/ui/panels/effectspanel/roleeffectschildpanel.prefab";
    public LoopGridScroll m_GRoll_LeftTypeScrollView;
    public Com_PageToggle m_Com_LeftPageToggle;


    private string m_Uid;
    /// <summary>
    /// When set, the automatic first-frame click picks the barrage row instead of row 0. OnDestroy
    /// clears it.
    /// </summary>
    public bool isOpenFromBullet;
    private List<string> m_LeftTypeNames;
    private Dictionary<int, Com_PageToggle> m_LeftPageToggles;

    /// <summary>
    /// Sets the uid and the flag before the base Open, because OnShow starts the automatic
    /// selection.
    /// </summary>
    public void Open(UIBase ui, Transform trans, string uid, bool isopenFromBullt)
    {
        m_Uid = uid;
        isOpenFromBullet = isopenFromBullt;
        this.Open(ui, trans);
    }

    protected override void OnShow()
    {
        // Subscribes OnEffectsEvent to SkinManager events and passes the handle to
        // TrustEventHandle.
        this.TrustEventHandle(Manager<SkinManager>.Instance.OnEvent.Add(OnEffectsEvent));
        // The position of each label is its row index. OnCellValidCallback treats row 4 as the
        // barrage row, so moving this entry means changing that check. The labels are also the
        // switch keys in OnClickLeftPageTogglesCallback.
        m_LeftTypeNames = new List<string>() 
        {
            "头像框","聊天框","头 饰","皮 肤","弹 幕",
            "光 环"
        };
        m_LeftPageToggles = new Dictionary<int, Com_PageToggle>();
        m_GRoll_LeftTypeScrollView.OnCellValid = OnCellValidCallback;
        OnShowLeftType();
    }

    protected override void OnDestroy()
    {
        // Guarded because OnDestroy can run for a panel whose OnShow never created the dictionary.
        if (m_LeftPageToggles != null)
        {
            foreach (var item in m_LeftPageToggles)
            {
                item.Value.ClearGeneralObjects();
            }
            m_LeftPageToggles.Clear();
            m_LeftPageToggles = null;
        }
        isOpenFromBullet = false;
    }



    public void OnShowLeftType()
    {
        // Rebuilds the category grid for the six labels. Cells report back through
        // OnCellValidCallback, which records the row 0 and row 4 instance ids.
        m_GRoll_LeftTypeScrollView.Load(m_LeftTypeNames.Count, 0);
        // Waits one frame so the cells are bound before the row is clicked.
        Timer.AddFrameInvoke(1, OnFrameCallback);
    }
    private int m_firstID = 0;
    private int m_barrageID = 0;
    /// <summary>
    /// Clicks the stored cell's button as if the user had done it, which sends that category's
    /// request. It relies on OnCellValidCallback having recorded the id.
    /// </summary>
    private void OnFrameCallback()
    {
        if (isOpenFromBullet)
        {
            m_LeftPageToggles[m_barrageID].button.onClick?.Invoke();
        }
        else
        {
            m_LeftPageToggles[m_firstID].button.onClick?.Invoke();
        }
    }
    private void OnCellValidCallback(int rIndex, GameObject rObj)
    {
        // Wrappers are keyed by cell GameObject instance id, so a reused cell keeps its wrapper
        // and gets its text, row and callback overwritten.
        var insId = rObj.GetInstanceID();
        if (!m_LeftPageToggles.ContainsKey(insId))
        {
            var com = new Com_PageToggle();
            com.InitGeneralObjects(rObj);
            m_LeftPageToggles.Add(insId, com);
        }
        var str = m_LeftTypeNames[rIndex];
        m_LeftPageToggles[insId].m_Txt_Name.text = str;
        m_LeftPageToggles[insId].m_Txt_UnName.text = str;
        // ItemIndex is the row the toggle now shows. Presumably it is the value handed back to
        // OnClickLeftPageTogglesCallback.
        m_LeftPageToggles[insId].ItemIndex = rIndex;
        m_LeftPageToggles[insId].SetClickCallBack(OnClickLeftPageTogglesCallback);
        if (rIndex == 0)
        {
            m_firstID = insId;
        }
        // Row 4 holds the barrage label.
        if (rIndex == 4)
        {
            m_barrageID = insId;
        }
    }

    /// <summary>
    /// Highlights the toggle whose position in the dictionary's enumeration equals index. Then it
    /// sends the request for the label at that row.
    /// </summary>
    private void OnClickLeftPageTogglesCallback(int index)
    {
        int i = 0;
        foreach (var item in m_LeftPageToggles.Values)
        {
            item.IsClick = i == index;
            i++;
        }
        string typeStr = m_LeftTypeNames[index];
        // The request names sent here differ from the reply Type strings handled in
        // OnEffectsEvent, except for the skin category, which uses the same string both ways. A
        // label not listed here sends nothing.
        switch (typeStr)
        {
            case "头像框":
                Manager<SkinManager>.Instance.SendFrame("获取头像框数据", m_Uid);
                break;
            case "聊天框":
                Manager<SkinManager>.Instance.SendFrame("获取聊天框数据", m_Uid);
                break;
            case "头 饰":
                Manager<SkinManager>.Instance.SendFrame("头饰列表", m_Uid);
                break;
            case "皮 肤":
                Manager<SkinManager>.Instance.SendFrame("获取皮肤数据", m_Uid);
                break;
            case "弹 幕":
                Manager<SkinManager>.Instance.SendFrame("获取观战弹幕框", m_Uid);
                break;
            case "光 环":
                Manager<SkinManager>.Instance.SendFrame("角色光环列表", m_Uid);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Only FRAME events are handled. Any other SKIN_TYPE_EVENT value is ignored.
    /// </summary>
    private void OnEffectsEvent(SKIN_TYPE_EVENT type, object _obj)
    {
        switch (type)
        {
            case SKIN_TYPE_EVENT.FRAME:
                {
                    var info = (Proto_SC_Frame)_obj;
                    // Takes the uid from the reply, so the later requests and child panels follow
                    // the player named in the frame.
                    m_Uid = info.KUid;
                    // Fetches all six child panels up front because every case shows one and hides
                    // the other five.
                    var headBoxPanel = UIManager.GetChildPanel<HeadBoxChildPanel>();
                    var chatBoxPanel = UIManager.GetChildPanel<ChatBoxChildPanel>();
                    var skinPanel = UIManager.GetChildPanel<SkinChildPanel>();
                    var headGearPanel = UIManager.GetChildPanel<HeadGearChildPanel>();
                    var barragePanel = UIManager.GetChildPanel<BarrageChildPanel>();
                    var holePanel = UIManager.GetChildPanel<HoleChildPanel>();
                    // Each case maps one reply type to one panel. An unknown type changes nothing,
                    // apart from the uid already updated above.
                    switch (info.Type)
                    {
                        case "发送头像框数据":
                            // A panel in the Destroy state is opened as a child under this
                            // transform. Otherwise RefreshUI swaps its data in place.
                            if (headBoxPanel.eUIState == EUIState.Destroy)
                                headBoxPanel.Open(this, this.transform, m_Uid, info);
                            else
                                headBoxPanel.RefreshUI(m_Uid, info);
                            // Exactly one child panel is left visible after each handled reply.
                            headBoxPanel.SetHide(false);
                            chatBoxPanel.SetHide(true);
                            skinPanel.SetHide(true);
                            headGearPanel.SetHide(true);
                            barragePanel.SetHide(true);
                            holePanel.SetHide(true);
                            break;
                        case "发送聊天框数据":
                            if (chatBoxPanel.eUIState == EUIState.Destroy)
                                chatBoxPanel.Open(this, this.transform, m_Uid, info);
                            else
                                chatBoxPanel.RefreshUI(m_Uid, info);
                            chatBoxPanel.SetHide(false);
                            headBoxPanel.SetHide(true);
                            skinPanel.SetHide(true);
                            headGearPanel.SetHide(true);
                            barragePanel.SetHide(true);
                            holePanel.SetHide(true);
                            break;
                        case "获取皮肤数据":
                            if (skinPanel.eUIState == EUIState.Destroy)
                                skinPanel.Open(this, this.transform, m_Uid, info);
                            else
                                skinPanel.RefreshUI(m_Uid, info);
                            skinPanel.SetHide(false);
                            headBoxPanel.SetHide(true);
                            chatBoxPanel.SetHide(true);
                            headGearPanel.SetHide(true);
                            barragePanel.SetHide(true);
                            holePanel.SetHide(true);
                            break;
                        case "发送头饰列表":
                            if (headGearPanel.eUIState == EUIState.Destroy)
                                headGearPanel.Open(this, this.transform, m_Uid, info);
                            else
                                headGearPanel.RefreshUI(m_Uid, info);
                            headGearPanel.SetHide(false);
                            headBoxPanel.SetHide(true);
                            chatBoxPanel.SetHide(true);
                            skinPanel.SetHide(true);
                            barragePanel.SetHide(true);
                            holePanel.SetHide(true);
                            break;
                        case "发送观战弹幕列表":
                            if (barragePanel.eUIState == EUIState.Destroy)
                                barragePanel.Open(this, this.transform, m_Uid, info);
                            else
                                barragePanel.RefreshUI(m_Uid, info);
                            barragePanel.SetHide(false);
                            headBoxPanel.SetHide(true);
                            chatBoxPanel.SetHide(true);
                            skinPanel.SetHide(true);
                            headGearPanel.SetHide(true);
                            holePanel.SetHide(true);
                            break;
                        case "发送角色光环列表":
                            if (holePanel.eUIState == EUIState.Destroy)
                                holePanel.Open(this, this.transform, m_Uid, info);
                            else
                                holePanel.RefreshUI(m_Uid, info);
                            holePanel.SetHide(false);
                            headBoxPanel.SetHide(true);
                            chatBoxPanel.SetHide(true);
                            skinPanel.SetHide(true);
                            headGearPanel.SetHide(true);
                            barragePanel.SetHide(true);
                            break;
                        default:
                            break;
                    }
                }
                break;
        }
    }
}
