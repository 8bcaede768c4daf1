/*
 * Drives a team player-switch panel with up to five player slots. Init or InitByPlayerTrade fills
 * m_Players from TeamManager's team info and binds each entry to the slot of the same index. It
 * then selects one entry by invoking that slot's button, whose listener runs OnClickMulit, reports
 * the uid to the caller's callback and broadcasts CHANGE_PLAYER on RoleManager's event. Other
 * instances receive that broadcast in OnEvent and mirror the selection stored in
 * PlayerDataHolder.SelectPlayerUid without broadcasting again. The switch button plays three
 * paused tweens forward or backward to collapse or expand the list, and InitGeneralObjects must
 * run first because it wires the slots and subscriptions that OnClear later removes.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Hotfix.Core;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
///     团队切换界面
/// </summary>
public class Com_Mulit : IUIGeneral
{
    //----------------define--------------------
    public const string RESPATH = "assets/res/prefabs/ui/common/com_mulit.prefab";
    /// <summary>
    /// Five slot views in the fixed order m_Com_PlayerMulit1..5. Slot i shows m_Players[i], so
    /// m_Players must hold at most five entries.
    /// </summary>
    private Com_PlayerMulit[] m_Coms;
    /// <summary>
    /// Players currently shown, in slot order. It is cleared and refilled by each Init or
    /// InitByPlayerTrade call.
    /// </summary>
    private List<Proto_PlayerInfo> m_Players;
    /// <summary>
    /// True only while Init clicks the default slot, so that OnClickMulit keeps the stored
    /// SelectPlayerUid instead of overwriting it.
    /// </summary>
    private bool m_Flag;
    /// <summary>
    /// Selection marker of the slot selected last. OnClickMulit hides it before it shows the marker
    /// of the new slot.
    /// </summary>
    private GameObject m_Select;
    private Action<string> m_Callback;
    /// <summary>
    /// These three paused, non-auto-killed tweens share one direction. Forward collapses the list
    /// (the icon rotates to -540, the list fades to 0 and its height goes to 0), and backward
    /// restores it. They are rebuilt together and toggled together.
    /// </summary>
    private Tweener m_TweenAdd;
    private Tweener m_TweenPlayerAlpha;
    private Tweener m_TweenPlayerSize;
    /// <summary>
    /// Previous and current selected slot indices, shifted by each OnClickMulit call.
    /// ReturnLastSelect reselects the previous one.
    /// </summary>
    private int m_LastSelectIndex = 0, m_NowSelectIndex = 0;
    /// <summary>
    /// Handle returned by RoleManager's event Add, kept so that OnClear can remove the
    /// subscription.
    /// </summary>
    private MEventHandle m_Handle;
    public ReferenceCollector collector;
    public CustomButton m_Btn_Switch;
    public Image m_Img_Add;
    public RectTransform m_Tran_MulitPlayers;
    public Com_PlayerMulit m_Com_PlayerMulit1;
    public Com_PlayerMulit m_Com_PlayerMulit2;
    public Com_PlayerMulit m_Com_PlayerMulit3;
    public Com_PlayerMulit m_Com_PlayerMulit4;
    public Com_PlayerMulit m_Com_PlayerMulit5;

    /// <summary>
    /// Set while OnEvent replays a selection made in another panel. The slot listener then skips
    /// re-dispatching CHANGE_PLAYER, so two panels do not bounce the event back and forth.
    /// </summary>
    private bool m_IsDipatch;

    private void OnEvent(ROLE_TYPE_EVENT type, object _obj)
    {
        // Reacts only to CHANGE_PLAYER sent by a different panel (compared by the sender
        // GameObject's hash), and only while this panel's root is active. It clicks the slot whose
        // uid equals the shared SelectPlayerUid. If that uid is not listed, nothing changes.
        if (type == ROLE_TYPE_EVENT.CHANGE_PLAYER && (_obj as GameObject).GetHashCode() != collector.gameObject.GetHashCode()
                                                  && collector.gameObject.activeSelf)
        {
            for (int i = 0; i < m_Players.Count; i++)
            {
                if (m_Players[i].Uid == PlayerDataHolder.SelectPlayerUid)
                {
                    m_IsDipatch = true;
                    m_Coms[i].Button.onClick.Invoke();
                    m_IsDipatch = false;
                    break;
                }
            }
        }
    }

    private void OnPlayerDataChanged(string uid)
    {
        // Refreshes only the slot of the changed player. The refresh is skipped when one or no
        // player is listed, which is the case where Init hides the panel.
        if (m_Players.Count > 1)
        {
            for (int i = 0; i < m_Players.Count; i++)
            {
                if (m_Players[i].Uid == uid)
                    m_Coms[i].SetData(m_Players[i]);
            }
        }
    }

    private void OnClickSwitch()
    {
        // After the initial PlayBackwards the tweens report isBackwards, so the first click plays
        // forward and collapses the list, and the next click reverses it. Checking only m_TweenAdd
        // is enough because all three tweens are switched together.
        if (m_TweenAdd.isBackwards)
        {
            m_TweenAdd.PlayForward();
            m_TweenPlayerAlpha.PlayForward();
            m_TweenPlayerSize.PlayForward();
        }
        else
        {
            m_TweenAdd.PlayBackwards();
            m_TweenPlayerAlpha.PlayBackwards();
            m_TweenPlayerSize.PlayBackwards();
        }
    }

    //----------------function-----------------

    public void Init(Action<string> _callback, string uid = "", bool isNeedSetPos = true)
    {
        // 默认正选中自己	
        if (!string.IsNullOrEmpty(uid))
        {
            // A non-empty uid becomes the shared selection from which the default slot is chosen
            // below. An empty uid keeps whatever is already stored.
            PlayerDataHolder.SelectPlayerUid = uid;
        }

        // With isNeedSetPos false, the height and any existing tweens are kept (tweens are only
        // built if none exist yet), so re-calling Init refreshes the list without resetting a
        // collapsed panel. With true, the old tweens are killed so they stop driving the same
        // transforms before new ones replace them.
        if (isNeedSetPos && m_TweenAdd != null)
        {
            m_TweenAdd.Kill();
        }

        if (isNeedSetPos && m_TweenPlayerAlpha != null)
        {
            m_TweenPlayerAlpha.Kill();
        }

        if (isNeedSetPos && m_TweenPlayerSize != null)
        {
            m_TweenPlayerSize.Kill();
        }

        if (isNeedSetPos)
        {
            var pos = m_Tran_MulitPlayers.sizeDelta;
            // Expanded list height for this layout. It is set before the size tween is rebuilt.
            pos.y = 520;
            m_Tran_MulitPlayers.sizeDelta = pos;
        }

        if (isNeedSetPos || m_TweenAdd == null)
        {
            m_TweenAdd = m_Img_Add.GetComponent<RectTransform>()
                                  .DORotate(new Vector3(0, 0, -540), 0.292f)
                                  .SetEase(Ease.Linear)
                                  .SetAutoKill(false)
                                  .Pause();
            m_TweenPlayerAlpha = m_Tran_MulitPlayers.GetComponent<CanvasGroup>()
                                                    .DOFade(0, 0.292f)
                                                    .SetEase(Ease.OutQuad)
                                                    .SetAutoKill(false)
                                                    .Pause();
            m_TweenPlayerSize = m_Tran_MulitPlayers.DOSizeDelta(new Vector2(m_Tran_MulitPlayers.sizeDelta.x,
                                                                            0),
                                                                0.333f).SetEase(Ease.OutQuad).SetAutoKill(false).Pause();
            // The tweens are created paused. PlayBackwards at position 0 leaves the panel expanded
            // but marks the tweens as running backward, which is the state OnClickSwitch reads.
            m_TweenAdd.PlayBackwards();
            m_TweenPlayerAlpha.PlayBackwards();
            m_TweenPlayerSize.PlayBackwards();
        }

        m_Callback = _callback;
        // Cleared before refilling so that entries from an earlier call do not remain.
        m_Players.Clear();
        // 首先检查选中的玩家是不是在线状态，如果不在线就直接把ui关了
        var canUsePlayers = new List<Proto_PlayerInfo>();
        if (Manager<TeamManager>.Instance.MultiInfo != null)
        {
            for (int i = 0; i < Manager<TeamManager>.Instance.MultiInfo.Players.Count; i++)
            {
                Proto_PlayerInfo info = Manager<TeamManager>.Instance.MultiInfo.Players[i];
                // Only entries that have a uid and Online ≥ 1 are eligible.
                if (!string.IsNullOrEmpty(info.Uid) && info.Online >= 1)
                {
                    canUsePlayers.Add(info);
                }
            }
        }

        // With fewer than two eligible players the panel is hidden and the callback receives the
        // stored SelectPlayerUid unchanged, so the caller gets a result either way.
        if (canUsePlayers.Count > 1)
        {
            // Players with Online > 0 and Offline == 0 sort first, and ties are ordered by
            // ascending CreateTime. Because every eligible entry already has Online ≥ 1, the split
            // rests on Offline. For example, A(Offline 0, CreateTime 9) comes before B(Offline 2,
            // CreateTime 1).
            canUsePlayers.Sort((x, y) =>
            {
                // 先排序在线
                if (x.Online > 0 && x.Offline == 0)
                {
                    if (y.Online <= 0 || y.Offline != 0)
                        return -1;
                }

                if (x.Online <= 0 || x.Offline != 0)
                {
                    if (y.Online > 0 && y.Offline == 0)
                        return 1;
                }

                return x.CreateTime.CompareTo(y.CreateTime);
            });
            for (int j = 0; j < canUsePlayers.Count; j++)
            {
                m_Players.Add(canUsePlayers[j]);
            }

            // Stays at slot 0 when SelectPlayerUid is not among the listed players.
            int defaultIndex = 0;
            collector.gameObject.SetActive(true);
            //隐藏所有框
            for (int i = 0; i < m_Coms.Length; i++)
            {
                // All five slots are hidden before the first m_Players.Count slots are filled, so
                // slots left over from a longer earlier list do not stay shown.
                m_Coms[i].SetVisible(false);
            }

            for (int i = 0; i < m_Players.Count; i++)
            {
                m_Coms[i].SetData(m_Players[i]);
                if (m_Players[i].Uid == PlayerDataHolder.SelectPlayerUid
                )
                {
                    defaultIndex = i;
                }
            }

            // m_Flag stops OnClickMulit from rewriting SelectPlayerUid. For example, if the stored
            // uid is absent from the list, slot 0 is highlighted and reported while the stored uid
            // stays as it was. The click still broadcasts CHANGE_PLAYER, because m_IsDipatch is
            // false here.
            m_Flag = true;
            m_Coms[defaultIndex].Button.onClick.Invoke();
            m_Flag = false;
        }
        else
        {
            collector.gameObject.SetActive(false);
            m_Callback?.Invoke(PlayerDataHolder.SelectPlayerUid);
        }
    }

    private void OnClickMulit(int index)
    {
        // Common path for user and programmatic clicks. It stores the uid unless Init suppresses
        // that, moves the marker from the old slot to this one, shifts the index history and
        // reports the uid. Broadcasting happens in the listener set up in OnInit, not here.
        if (!m_Flag)
        {
            PlayerDataHolder.SelectPlayerUid = m_Players[index].Uid;
        }

        if (m_Select != null)
        {
            m_Select.SetActive(false);
        }

        // For example, selecting slot 0 and then slot 2 leaves last = 0 and now = 2.
        m_LastSelectIndex = m_NowSelectIndex;
        m_NowSelectIndex = index;
        m_Select = m_Coms[index].m_Com_PlayerHead.m_Obj_Select;
        m_Select.SetActive(true);
        m_Callback?.Invoke(m_Players[index].Uid);
    }

    public void ReturnLastSelect()
    {
        // Calls OnClickMulit directly, so it updates SelectPlayerUid and the callback but sends no
        // CHANGE_PLAYER. Called twice in a row, it toggles between the last two slots.
        OnClickMulit(m_LastSelectIndex);
    }

    /// <summary>
    /// 和某玩家交易时根据队伍信息判断加载
    /// </summary>
    /// <param name="_callback">回调</param>
    /// <param name="uid">寄售上架的人的uid</param>
    public bool InitByPlayerTrade(Action<string> _callback, string uid)
    {
        // Trade layout. It returns false with the panel hidden when uid is empty, when there is no
        // team info, or when uid is not an online team member.
        if (string.IsNullOrEmpty(uid) || Manager<TeamManager>.Instance.MultiInfo == null)
        {
            collector.gameObject.SetActive(false);
            return false;
        }

        // 查找队伍信息是否有uid
        bool hasUid = false;
        for (int i = 0; i < Manager<TeamManager>.Instance.MultiInfo.Players.Count; i++)
        {
            Proto_PlayerInfo info = Manager<TeamManager>.Instance.MultiInfo.Players[i];
            if (!string.IsNullOrEmpty(info.Uid) && info.Uid == uid && info.Online >= 1)
            {
                hasUid = true;
                break;
            }
        }

        if (!hasUid)
        {
            collector.gameObject.SetActive(false);
            return false;
        }

        // Unlike Init, this path always kills and rebuilds the tweens and sets the list height to
        // 228.
        if (m_TweenAdd != null)
        {
            m_TweenAdd.Kill();
        }

        if (m_TweenPlayerAlpha != null)
        {
            m_TweenPlayerAlpha.Kill();
        }

        if (m_TweenPlayerSize != null)
        {
            m_TweenPlayerSize.Kill();
        }

        var pos = m_Tran_MulitPlayers.sizeDelta;
        pos.y = 228;
        m_Tran_MulitPlayers.sizeDelta = pos;
        m_TweenAdd = m_Img_Add.GetComponent<RectTransform>()
                              .DORotate(new Vector3(0, 0, -540), 0.292f)
                              .SetEase(Ease.Linear)
                              .SetAutoKill(false)
                              .Pause();
        m_TweenPlayerAlpha = m_Tran_MulitPlayers.GetComponent<CanvasGroup>()
                                                .DOFade(0, 0.292f)
                                                .SetEase(Ease.OutQuad)
                                                .SetAutoKill(false)
                                                .Pause();
        m_TweenPlayerSize = m_Tran_MulitPlayers.DOSizeDelta(new Vector2(m_Tran_MulitPlayers.sizeDelta.x,
                                                                        0),
                                                            0.333f).SetEase(Ease.OutQuad).SetAutoKill(false).Pause();
        m_TweenAdd.PlayBackwards();
        m_TweenPlayerAlpha.PlayBackwards();
        m_TweenPlayerSize.PlayBackwards();
        m_Callback = _callback;
        m_Players.Clear();
        // Slot 0 is the main player and slot 1 is the trade uid. If uid is the main player, the
        // same entry fills both slots. If the main player is not in the team, only the uid's entry
        // is listed.
        for (int i = 0; i < Manager<TeamManager>.Instance.MultiInfo.Players.Count; i++)
        {
            Proto_PlayerInfo info = Manager<TeamManager>.Instance.MultiInfo.Players[i];
            if (!string.IsNullOrEmpty(info.Uid) && info.Uid == PlayerDataHolder.MainPlayerUid)
            {
                m_Players.Add(info);
                break;
            }
        }

        for (int i = 0; i < Manager<TeamManager>.Instance.MultiInfo.Players.Count; i++)
        {
            Proto_PlayerInfo info = Manager<TeamManager>.Instance.MultiInfo.Players[i];
            if (!string.IsNullOrEmpty(info.Uid) && info.Uid == uid)
            {
                m_Players.Add(info);
                break;
            }
        }

        collector.gameObject.SetActive(true);
        //隐藏所有框
        for (int i = 0; i < m_Coms.Length; i++)
        {
            m_Coms[i].SetVisible(false);
        }

        for (int i = 0; i < m_Players.Count; i++)
        {
            m_Coms[i].SetData(m_Players[i]);
        }

        // Slot 0 is clicked with m_Flag false, so SelectPlayerUid becomes the first listed uid and
        // CHANGE_PLAYER is broadcast. m_NowSelectIndex is zeroed first so that the last-select
        // history also points at slot 0.
        m_NowSelectIndex = 0;
        m_Coms[0].Button.onClick.Invoke();
        return true;
    }

    //----------------callback-----------------
    /// <summary>
    ///     初始化
    /// </summary>
    private void OnInit()
    {
        // Must run after the five slot fields are assigned, since it copies them into m_Coms.
        m_Handle = Manager<RoleManager>.Instance.OnEvent.Add(OnEvent);
        m_Players = new List<Proto_PlayerInfo>();
        m_Coms = new Com_PlayerMulit[5];
        m_Coms[0] = m_Com_PlayerMulit1;
        m_Coms[1] = m_Com_PlayerMulit2;
        m_Coms[2] = m_Com_PlayerMulit3;
        m_Coms[3] = m_Com_PlayerMulit4;
        m_Coms[4] = m_Com_PlayerMulit5;
        for (int i = 0; i < m_Coms.Length; i++)
        {
            Com_PlayerMulit _player = m_Coms[i];
            // Local copy of i for the closure. Capturing i itself would make every listener see
            // its final value, 5.
            int index = i;
            _player.Button.onClick.AddListener(() =>
            {
                OnClickMulit(index);
                // Broadcasts unless this click is OnEvent mirroring another panel.
                if (!m_IsDipatch)
                {
                    Manager<RoleManager>.Instance.OnEvent.Dispatch(ROLE_TYPE_EVENT.CHANGE_PLAYER, collector.gameObject);
                }
            });
        }

        m_Btn_Switch.onClick.AddListener(OnClickSwitch);
        PlayerDataHolder.OnPlayerDataChanged += OnPlayerDataChanged;
    }

    /// <summary>
    ///     清理数据
    /// </summary>
    private void OnClear()
    {
        // Reverses OnInit: it drops state, kills the tweens and removes both subscriptions, so the
        // panel stops reacting to role and player-data events once closed.
        m_IsDipatch = false;
        m_Players.Clear();
        m_Players = null;
        m_Coms = null;
        m_Select = null;
        m_Callback = null;
        
        if (m_TweenAdd != null)
        {
            m_TweenAdd.Kill();
        }

        if (m_TweenPlayerAlpha != null)
        {
            m_TweenPlayerAlpha.Kill();
        }

        if (m_TweenPlayerSize != null)
        {
            m_TweenPlayerSize.Kill();
        }

        m_TweenAdd = null;
        m_TweenPlayerAlpha = null;
        m_TweenPlayerSize = null;
        m_LastSelectIndex = 0;
        m_NowSelectIndex = 0;
        PlayerDataHolder.OnPlayerDataChanged -= OnPlayerDataChanged;
        Manager<RoleManager>.Instance.OnEvent.Remove(m_Handle);
        m_Handle = null;
    }

    /// <summary>
    ///     获取预设路径
    /// </summary>
    public string GetResPath()
    {
        return RESPATH;
    }
    /// <summary>
    ///     初始化脚本工具
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        // Does nothing when the object has no ReferenceCollector.
        ReferenceCollector refCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (refCollector != null)
        {
            this.InitGeneralObjects(refCollector);
        }
    }
    /// <summary>
    ///     初始化脚本工具
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // ReferenceMap entries are positional: 0 is the switch button, 1 the add icon, 2 the list
        // container and 3–7 the five player slots. The prefab's order must match.
        var objs = collector.ReferenceMap;
        m_Btn_Switch = objs[0] as CustomButton;
        m_Img_Add = objs[1] as Image;
        m_Tran_MulitPlayers = objs[2] as RectTransform;
        m_Com_PlayerMulit1 = new Com_PlayerMulit();
        m_Com_PlayerMulit1.InitGeneralObjects(objs[3] as ExportUI);
        m_Com_PlayerMulit2 = new Com_PlayerMulit();
        m_Com_PlayerMulit2.InitGeneralObjects(objs[4] as ExportUI);
        m_Com_PlayerMulit3 = new Com_PlayerMulit();
        m_Com_PlayerMulit3.InitGeneralObjects(objs[5] as ExportUI);
        m_Com_PlayerMulit4 = new Com_PlayerMulit();
        m_Com_PlayerMulit4.InitGeneralObjects(objs[6] as ExportUI);
        m_Com_PlayerMulit5 = new Com_PlayerMulit();
        m_Com_PlayerMulit5.InitGeneralObjects(objs[7] as ExportUI);
        // Runs last, because it needs the fields assigned above.
        OnInit();
    }
    /// <summary>
    ///     清理脚本工具， 在Close事件其执行
    /// </summary>
    public void ClearGeneralObjects()
    {
        // OnClear runs while the references still exist, since it uses the tweens and the handle.
        // The five sub-slots are then cleared one by one.
        OnClear();
        this.collector = null;
        this.m_Btn_Switch = null;
        this.m_Img_Add = null;
        this.m_Tran_MulitPlayers = null;
        this.m_Com_PlayerMulit1.ClearGeneralObjects();
        this.m_Com_PlayerMulit1 = null;
        this.m_Com_PlayerMulit2.ClearGeneralObjects();
        this.m_Com_PlayerMulit2 = null;
        this.m_Com_PlayerMulit3.ClearGeneralObjects();
        this.m_Com_PlayerMulit3 = null;
        this.m_Com_PlayerMulit4.ClearGeneralObjects();
        this.m_Com_PlayerMulit4 = null;
        this.m_Com_PlayerMulit5.ClearGeneralObjects();
        this.m_Com_PlayerMulit5 = null;
    }
}
