/*
 * Shows the buff list for the selected player inside the scroll view. OnShow subscribes to
 * screen-effect and role events, creates the row pool and a repeating timer, and hands OnChangeUid
 * to the battle component. Choosing a player (OnChangeUid) or receiving a PLAYER_BUFF event
 * (RefreshBuff) loads the player's switch flags and buff message, then RefreshBuffListTemplate
 * fills pooled rows through SetData. When opened with Open(int), the first list build also scrolls
 * to that buff id one frame later.
 */
using System.Collections.Generic;
using Proto;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Buff
/// </summary>
public partial class PlayerBuffPanel
{
    /// <summary>
    /// Row pool grown on demand and kept while the panel lives; index n is reused for the n-th buff
    /// entry.
    /// </summary>
    private List<Com_BuffListTemplate> m_buffListTemp;
    private Proto_SC_PlayerBuff m_Info;//玩家buff信息
    /// <summary>
    /// 卡
    /// </summary>
    private bool m_CardFlag;
    /// <summary>
    /// 拾取开关
    /// </summary>
    private bool m_StoneSwitch;
    /// <summary>
    /// 速度开关
    /// </summary>
    private bool m_BattleSpeedFlg;
    /// <summary>
    /// 定时器
    /// </summary>
    private Timer m_Time;
    
    /// <summary>
    /// Tick counter used by OnTimeCall while the card flag is set; RefreshBuff resets it to 0.
    /// </summary>
    private int m_TimeCount = 0;

    private string m_Uid;

    /// <summary>
    /// Buff id to scroll to; it is used only while m_IsOpen is set.
    /// </summary>
    private int m_ScrollViewBuffId;

    private bool m_IsOpen;

    /// <summary>
    /// Stores the target buff id and marks the next list build for a scroll before opening the
    /// panel normally.
    /// </summary>
    public void Open(int index)
    {
        m_ScrollViewBuffId = index;
        m_IsOpen = true;
        Open();
    }

    //收窗口显示
    protected override void OnShow()
    {
        // Battle enter or exit and map transitions close the panel through OnScreenEffectEvent.
        TrustEventHandle(EventCenter.Instance.ScreenEffect.Add(OnScreenEffectEvent));
        m_Btn_BuffWin.onClick.AddListener(Close);
        TrustEventHandle(Manager<RoleManager>.Instance.OnEvent.Add(OnEvent));
        m_buffListTemp = new List<Com_BuffListTemplate>();
        m_Time = Timer.Create(OnTimeCall, 1, -1, true);
        // The list is built from this callback, so rows appear only once the battle component
        // reports a player uid.
        m_Com_BattleMulit.SetBuffCallBack(OnChangeUid);
        
        if (AppManager.NeedsMainUIScale())
        {
            // On devices that need main-UI scaling, the container is scaled and moved to a fixed
            // anchored position.
            m_Obj_Main.transform.localScale = AppManager.ScaleUI;
            m_Obj_Main.transform.rectTransform().anchoredPosition = new Vector2(-363f, -112f);
        }
    }
    
    protected override void OnDestroy()
    {
        m_CardFlag = false;
        m_StoneSwitch = false;
        m_BattleSpeedFlg = false;
        m_TimeCount = 0;
        // Each row's ClearGeneralObjects runs OnClear, which destroys that row's countdown timers
        // before the pool is dropped.
        if (m_buffListTemp != null)
        {
            foreach (var temp in m_buffListTemp)
            {
                temp.ClearGeneralObjects();
            }
            m_buffListTemp.Clear();
            m_buffListTemp = null;
        }
        m_Time?.Destroy();
        m_Time = null;
        m_Info = null;
    }
    /// <summary>
    /// 切换宠物信息
    /// </summary>
    private void OnChangeUid(string uid)
    {
        m_Uid = uid;
        //设置id (打卡 经验)
        PlayerDataHolder.SelectPlayerUid = uid;

        m_CardFlag = PlayerDataHolder.GetPlayerFromUid(uid).cardStatus == 1;
        m_StoneSwitch = PlayerDataHolder.GetPlayerFromUid(uid).dropMagicStoneSwitch == 0;
        m_BattleSpeedFlg = PlayerDataHolder.GetPlayerFromUid(uid).SpeedUp;
        // When the role manager has no entry for the uid, m_Info keeps its previous value.
        // RefreshBuffListTemplate needs a non-null m_Info.
        if (Manager<RoleManager>.Instance.m_buffInfo.TryGetValue(m_Uid,out var tempInfo))
        {
            m_Info = tempInfo;
        }
        RefreshBuffListTemplate();
    }
    /// <summary>
    /// 关闭窗口
    /// </summary>
    /// <param name="type"></param>
    private void OnScreenEffectEvent(SCREEN_EFFECT_TYPE type)
    {
        switch (type)
        {
            case SCREEN_EFFECT_TYPE.BATTLE_ENTER_FRONT:
            case SCREEN_EFFECT_TYPE.BATTLE_OUT_FRONT:
            case SCREEN_EFFECT_TYPE.MAP_FRONT:
                Close();
                break;
        }
    }

    private void OnEvent(ROLE_TYPE_EVENT type, object _obj)
    {
        switch (type)
        {
            case ROLE_TYPE_EVENT.PLAYER_BUFF:
                RefreshBuff();
                break;
        }
    }
    /// <summary>
    /// 定时器
    /// </summary>
    private void OnTimeCall()
    {
        //开关
        if (m_CardFlag)
        {
            m_TimeCount--;
            // Clears the card flag once playerData.cardTime minus the counter reaches zero or
            // below; rows show the change only on the next list build.
            if (PlayerDataHolder.playerData.cardTime - m_TimeCount <= 0)
            {
                m_CardFlag = false;
            }
        }
    }
    /// <summary>
    /// 刷新
    /// </summary>
    private void RefreshBuff()
    {
        // Only messages whose Type equals the player-buff string are used. The lookup uses the
        // global selected uid, while the flags are read for m_Uid.
        if (Manager<RoleManager>.Instance.m_buffInfo.TryGetValue(PlayerDataHolder.SelectPlayerUid,out var tempInfo) && tempInfo.Type == "玩家BUFF数据")
        {
            m_Info = tempInfo;
            m_CardFlag = PlayerDataHolder.GetPlayerFromUid(m_Uid).cardStatus == 1;
            m_StoneSwitch = PlayerDataHolder.GetPlayerFromUid(m_Uid).dropMagicStoneSwitch == 0;
            m_BattleSpeedFlg = PlayerDataHolder.GetPlayerFromUid(m_Uid).SpeedUp;
            m_TimeCount = 0;
            //刷新玩家Buff列表
            RefreshBuffListTemplate();
        }
    }
    /// <summary>
    /// 刷新Buff列表
    /// </summary>
    private void RefreshBuffListTemplate()
    {
        // All pooled rows are hidden first, so rows past the new entry count stay hidden rather
        // than being destroyed.
        foreach (var temp in m_buffListTemp)
        {
            temp.collector.gameObject.SetActive(false);
        }

        for (var index = 0; index < m_Info.Info.Count; index++)
        {
            var i = index;
            Com_BuffListTemplate com_BuffListTemp;
            if (m_buffListTemp.Count > index)
            {
                com_BuffListTemp = m_buffListTemp[index];
            }
            else
            {
                com_BuffListTemp = new Com_BuffListTemplate();
                // A new row is cloned from the template row's collector under the scroll content
                // and bound to that clone.
                var t = Object.Instantiate(m_Com_BuffListTemplate.collector, m_URollv_BuffListScrollView.content);
                com_BuffListTemp.InitGeneralObjects(t);
                m_buffListTemp.Add(com_BuffListTemp);
            }
            com_BuffListTemp.collector.gameObject.SetActive(true);
            com_BuffListTemp.SetData(m_Info, i, m_Uid, m_CardFlag, m_StoneSwitch, m_BattleSpeedFlg);
        }
        if (m_IsOpen)
        {
            // The scroll waits one frame so the newly shown rows have their layout sizes. Clearing
            // m_IsOpen limits this to the first build after Open(int).
            CommonUtils.DelayFrameDoAction(1, () =>
            {
                ScrollToPosition();
            });
            m_IsOpen = false;
        }
    }
    
    private void ScrollToPosition()
    {
        float scrollToY = 0;
        float scrollViewHeight = m_URollv_BuffListScrollView.content.rect.height;
       
        // Adds up the heights of the pooled rows before the first one whose buff id matches. If no
        // row matches, every row is counted.
        foreach (var temp in m_buffListTemp)
        {
            if (temp.m_buffInfo.Id == m_ScrollViewBuffId)
            {
                break;
            }
            scrollToY += temp.collector.rectTransform().rect.height;
        }
        // A y of 1 is the top of the scroll view. Rows 100 high, a match at index 3 and content
        // 1000 high give 1 - 0.3 - 0.17 = 0.53, clamped to the range 0 to 1.
        float normalizedPosition = Mathf.Clamp01(1 - scrollToY / scrollViewHeight - 0.17f);
        m_URollv_BuffListScrollView.normalizedPosition = new Vector2(m_URollv_BuffListScrollView.normalizedPosition.x, normalizedPosition);
    }
}
