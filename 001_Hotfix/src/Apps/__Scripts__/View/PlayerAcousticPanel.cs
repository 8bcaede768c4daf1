/*
 * Shows the chat manager's queued player broadcast messages one at a time, as a banner whose
 * background sprite and display time come from the config entry matching each message's propId. A
 * reusable Timer drives the rotation: when its loop count reaches zero, the head of the queue is
 * dequeued and RefreshMsg shows the next one. The panel closes once the queue is empty or a
 * message has no config. Chat open/close events and mini-map expand events move the banner, each
 * time switching anchors through SetPivotAndAnchors before setting anchoredPosition. The mini-map
 * manager gets ACOUSTIC_SHOW true when the banner takes the default non-battle spot, and false on
 * destroy.
 */
using System.Collections.Generic;
using cfg.Other;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 大广播信息显示
/// </summary>
public class PlayerAcousticPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/chatpanel/playeracousticpanel.prefab";

    #region 界面组件

    public ReferenceCollector collector;

    /// <summary>
    /// 广播信息
    /// </summary>
    public RectTransform m_Tran_AcousticMsg;
    /// <summary>
    /// 背景图
    /// </summary>
    public Image m_Img_Acoustic;
    /// <summary>
    /// 广播信息内容
    /// </summary>
    public TMPro.TextMeshProUGUI m_Txt_Acoustic;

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
        // Components are read from ReferenceMap by position, so this order must match the order of
        // the prefab's collector entries.
        var index = 0;
        var objects = collector.ReferenceMap;
        m_Tran_AcousticMsg  = objects[index++] as RectTransform;
        m_Img_Acoustic      = objects[index++] as Image;
        m_Txt_Acoustic      = objects[index++] as TMPro.TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {

        collector           = null;
        m_Tran_AcousticMsg  = null;
        m_Img_Acoustic      = null;
        m_Txt_Acoustic      = null;
    }
    #endregion

    public PlayerAcousticPanel() : base(EUILayer.Top, EUIRepelType.None, EUIRepelType.None)
    {

    }

    /// <summary>
    /// 大广播配置数据
    /// </summary>
    private Dictionary<int, AcousticConfig> m_configDic;
    /// <summary>
    /// 时间控制
    /// </summary>
    private Timer m_Time;
    /// <summary>
    /// 坐标锚点控制
    /// </summary>
    private RectTransform m_Rect;

    override protected void OnShow()
    {
        // m_Rect must be set before any SetPivotAndAnchors call below, because that method writes
        // through m_Rect.
        m_Rect = m_Tran_AcousticMsg.rectTransform();
        m_configDic = Manager<cfg.ConfigManager>.Instance.GetTbAcousticConfig().DataMap;
        TrustEventHandle(Manager<ChatManager>.Instance.OnEvent.Add(OnEvent));
        TrustEventHandle(Manager<MiniMapManager>.Instance.OnEvent.Add(OnMiniMapEvent));
        //判断右侧是否对话框显示  true 显示 false 隐藏
        if (Manager<ChatManager>.Instance.isShowChatMain)
        {
            // There are three placements: chat open puts it left-anchored at (671,-346), battle
            // puts it centre-anchored at (10,-346), and otherwise it goes left-anchored at
            // (0,-104) and notifies the mini-map.
            SetPivotAndAnchors(true);
            m_Tran_AcousticMsg.anchoredPosition = new Vector3(671, -346, 0);
        }
        else
        {
            //判断是否推图相关界面 是否隐藏左侧联盟。true 相关界面 false 未处于相关界面
            if (BattleDataHolder.IsInBattle)
            {
                SetPivotAndAnchors(false);
                m_Tran_AcousticMsg.anchoredPosition = new Vector3(10, -346, 0);
            }
            else
            {
                SetPivotAndAnchors(true);              
                m_Tran_AcousticMsg.anchoredPosition = new Vector3(0, -104, 0);
                Manager<MiniMapManager>.Instance.OnEvent.Dispatch(MINI_MAP_TYPE_EVENT.ACOUSTIC_SHOW,true);
            }         
        }
        RefreshMsg();
    }

    protected override void OnDestroy()
    {
        Manager<MiniMapManager>.Instance.OnEvent.Dispatch(MINI_MAP_TYPE_EVENT.ACOUSTIC_SHOW, false);
        m_Time?.Destroy();
        m_Time = null;
    }

    /// <summary>
    /// 刷新广播信息
    /// </summary>
    private void RefreshMsg()
    {
        var propQueue = Manager<ChatManager>.Instance.PlayerAcousticMsgs;
        if (propQueue.Count > 0)
        {
            //获取数据
            var data = propQueue.Peek();
            if (m_configDic.TryGetValue(data.propId, out var config))
            {
                m_Img_Acoustic.LoadSpriteFromProject("assets/res/art/ui/SpriteBG/UIBigImage/" + config.BgName + ".png");
                m_Txt_Acoustic.text = "      " + data.Name +": "+ data.Msg;
                //倒计时
                if (m_Time == null)
                {
                    // One timer serves all messages: the first message creates it, later ones
                    // reset its loop count to the new config's LongTime, and ReStart begins the
                    // countdown again.
                    m_Time = Timer.Create(OnTimeCall, 1, config.LongTime);
                }
                else
                {
                    m_Time.SetLoop(config.LongTime);
                }
                m_Time.ReStart();
            }
            else
            {
                // With no config for this propId the panel closes and the message is left in the
                // queue.
                Close();
            }

        }
        else
        {
            Close();
        }
    }
    /// <summary>
    /// 时间结束
    /// </summary>
    private void OnTimeCall()
    {
        // Earlier ticks do nothing; only when CurLoopTimes is 0 does the queue advance.
        if (m_Time.CurLoopTimes == 0)
        {
            Manager<ChatManager>.Instance.PlayerAcousticMsgs.Dequeue();
            // This either restarts the same timer for the next message or closes the panel if the
            // queue is now empty.
            RefreshMsg();
        }
    }

    /// <summary>
    /// 管理器事件派发
    /// </summary>
    /// <param name="type">事件类型</param>
    /// <param name="obj">参数</param>
    private void OnEvent(CHAT_TYPE_EVENT type, object obj)
    {
        //对话框打开
        if (type == CHAT_TYPE_EVENT.OPEN_MESSAGE)
        {
            // Uses the same placements as OnShow, so opening or closing the chat mid-display moves
            // the banner exactly as a fresh show would.
            SetPivotAndAnchors(true);
            m_Tran_AcousticMsg.anchoredPosition = new Vector3(671, -346, 0);
        }
        //对话框关闭
        else if (type == CHAT_TYPE_EVENT.CLOSE_MESSAGE)
        {
            //是否推图界面
            if (BattleDataHolder.IsInBattle)
            {
                SetPivotAndAnchors(false);
                m_Tran_AcousticMsg.anchoredPosition = new Vector3(10, -346, 0);
            }
            else
            {
                SetPivotAndAnchors(true);             
                m_Tran_AcousticMsg.anchoredPosition = new Vector3(0, -104, 0);
                Manager<MiniMapManager>.Instance.OnEvent.Dispatch(MINI_MAP_TYPE_EVENT.ACOUSTIC_SHOW, true);
            }       
        }
    }
    /// <summary>
    /// Expanding the mini-chat lifts the banner to y=5, and collapsing it returns it to the default
    /// y=-104, both with left anchoring.
    /// </summary>
    private void OnMiniMapEvent(MINI_MAP_TYPE_EVENT type, object _obj)
    {
        if (type == MINI_MAP_TYPE_EVENT.MIMICHAT_EXPAND)
        {
            if ((bool)_obj)
            {
                SetPivotAndAnchors(true);
                m_Tran_AcousticMsg.anchoredPosition = new Vector3(0, 5, 0);
            }
            else
            {
                SetPivotAndAnchors(true);
                m_Tran_AcousticMsg.anchoredPosition = new Vector3(0, -104f, 0);
            }
        }
    }
    /// <summary>
    /// 设置锚点值
    /// </summary>
    /// <param name="left">true 设置set  false 设置推图</param>
    private void SetPivotAndAnchors(bool left)
    {
        // With true, the pivot is bottom-left and anchored at the parent's left middle, so x
        // counts from the left edge; with false, the pivot is bottom-centre and anchored at the
        // centre, so x counts from the middle.
        if (left)
        {
            m_Rect.pivot = new Vector2(0,0);
            m_Rect.anchorMin = new Vector2(0, 0.5f);
            m_Rect.anchorMax = new Vector2(0, 0.5f);
        }
        else
        {
            m_Rect.pivot = new Vector2(0.5f, 0);
            m_Rect.anchorMin = new Vector2(0.5f, 0.5f);
            m_Rect.anchorMax = new Vector2(0.5f, 0.5f);
        }
    }
}
