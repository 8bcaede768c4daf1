/*
 * Shows up to five team-member slots in battle and lets the player choose which member an auto or
 * buff action targets. InitGeneralObjects wraps five exported child UIs in Com_PlayerMulit
 * objects. OnInit then gathers them into an array, wires each slot's button and listens for player
 * data changes. SetData for auto types and SetBuffCallBack store a callback, rebuild and sort
 * m_Players from the team's multi info, and fill the slots. They then click the slot that should
 * be selected in code. A slot click writes BattleManager.AutoUid, moves the selection highlight,
 * dispatches SETTING_AUTO_SWITCH and passes the uid to the stored callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Com_BattleMulit:IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/battlepanel/com_battlemulit.prefab";
    public ReferenceCollector collector;
    public Com_PlayerMulit m_Com_PlayerMulit1;
    public Com_PlayerMulit m_Com_PlayerMulit2;
    public Com_PlayerMulit m_Com_PlayerMulit3;
    public Com_PlayerMulit m_Com_PlayerMulit4;
    public Com_PlayerMulit m_Com_PlayerMulit5;

    /// <summary>
    /// Receives the uid of the chosen member. It is replaced on every SetData or SetBuffCallBack
    /// call.
    /// </summary>
    private Action<string> m_Callback;
    private Com_PlayerMulit[] m_ComPlayers;
    private GameObject m_Select;
    /// <summary>
    /// Slot i shows m_Players[i]. Click handlers and OnPlayerDataChanged depend on this index
    /// match, so the list and the slots must be refilled together.
    /// </summary>
    private List<Proto_PlayerInfo> m_Players;

    private void OnInit()
    {
        m_Players = new List<Proto_PlayerInfo>();
        m_ComPlayers = new Com_PlayerMulit[5];
        m_ComPlayers[0] = m_Com_PlayerMulit1;
        m_ComPlayers[1] = m_Com_PlayerMulit2;
        m_ComPlayers[2] = m_Com_PlayerMulit3;
        m_ComPlayers[3] = m_Com_PlayerMulit4;
        m_ComPlayers[4] = m_Com_PlayerMulit5;
        for (int i = 0; i < 5; i++)
        {
            // The lambda needs its own copy of the loop index. If it captured i directly, every
            // handler would see the final value 5, and the index check below would reject every
            // click.
            int index = i;
            m_ComPlayers[i].Button.onClick.AddListener(() =>
            {
                // A click on a slot past the end of the current list does nothing.
                if (index < m_Players.Count)
                {
                    Manager<BattleManager>.Instance.AutoUid = m_Players[index].Uid;
                    // The previous slot's highlight is turned off before this slot's highlight is
                    // shown, so at most one slot appears selected.
                    if (m_Select != null)
                    {
                        m_Select.SetActive(false);
                    }

                    m_Select = m_ComPlayers[index].m_Com_PlayerHead.m_Obj_Select;
                    m_Select.SetActive(true);
                    Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.SETTING_AUTO_SWITCH, null);
                    m_Callback?.Invoke(m_Players[index].Uid);
                }
            });
        }
        PlayerDataHolder.OnPlayerDataChanged += OnPlayerDataChanged;
    }
    private void OnClear()
    {
        m_Callback = null;
        m_ComPlayers = null;
        m_Select = null;
        m_Players.Clear();
        m_Players = null;
        PlayerDataHolder.OnPlayerDataChanged -= OnPlayerDataChanged;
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
    /// <summary>
    /// Indices 0 to 4 must hold the five ExportUI slot roots in display order. OnInit runs
    /// afterwards because it reads the wrapped slots.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Com_PlayerMulit1 = new Com_PlayerMulit();
        m_Com_PlayerMulit1.InitGeneralObjects(objs[0] as ExportUI);
        m_Com_PlayerMulit2 = new Com_PlayerMulit();
        m_Com_PlayerMulit2.InitGeneralObjects(objs[1] as ExportUI);
        m_Com_PlayerMulit3 = new Com_PlayerMulit();
        m_Com_PlayerMulit3.InitGeneralObjects(objs[2] as ExportUI);
        m_Com_PlayerMulit4 = new Com_PlayerMulit();
        m_Com_PlayerMulit4.InitGeneralObjects(objs[3] as ExportUI);
        m_Com_PlayerMulit5 = new Com_PlayerMulit();
        m_Com_PlayerMulit5.InitGeneralObjects(objs[4] as ExportUI);
        OnInit();
    }
    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        m_Com_PlayerMulit1.ClearGeneralObjects();
        m_Com_PlayerMulit1 = null;
        m_Com_PlayerMulit2.ClearGeneralObjects();
        m_Com_PlayerMulit2 = null;
        m_Com_PlayerMulit3.ClearGeneralObjects();
        m_Com_PlayerMulit3 = null;
        m_Com_PlayerMulit4.ClearGeneralObjects();
        m_Com_PlayerMulit4 = null;
        m_Com_PlayerMulit5.ClearGeneralObjects();
        m_Com_PlayerMulit5 = null;
    }

    public void SetVisible(bool flg)
    {
        collector.gameObject.SetActive(flg);
    }

    public void SetData(string uid, BATTLE_SKILL_OPERATION type, Action<string> _callback)
    {
        m_Callback = _callback;
        // PLAYER and PET need no choice, so the given uid goes straight to the callback and the
        // picker is hidden. The AUTO types ask for the team count. With a count of 1 the picker
        // hides and the given uid is passed on. With a count of 3 it shows and Refresh reports the
        // choice through a slot click. Other types store the callback without calling it or
        // changing visibility.
        switch (type)
        {
            case BATTLE_SKILL_OPERATION.PLAYER:
                {
                    m_Callback?.Invoke(uid);
                    SetVisible(false);
                    break;
                }
            case BATTLE_SKILL_OPERATION.PET:
                {
                    m_Callback?.Invoke(uid);
                    SetVisible(false);
                    break;
                }
            case BATTLE_SKILL_OPERATION.AUTO_ONE:
                {
                    int num = Manager<TeamManager>.Instance.GetTeamMulitCount();
                    SetVisible(num > 1);
                    if (num <= 1)
                    {
                        m_Callback?.Invoke(uid);
                    }
                    else
                    {
                        Refresh();
                    }
                    break;
                }
            case BATTLE_SKILL_OPERATION.AUTO_TWO:
                {
                    int num = Manager<TeamManager>.Instance.GetTeamMulitCount();
                    SetVisible(num > 1);
                    if (num <= 1)
                    {
                        m_Callback?.Invoke(uid);
                    }
                    else
                    {
                        Refresh();
                    }
                    break;
                }
            default:
                break;
        }
    }

    private void Refresh()
    {
        // AutoUid is read before the list is rebuilt so the previous choice can be selected again.
        string autoUid = Manager<BattleManager>.Instance.AutoUid;
        m_Players.Clear();

        for (int i = 0; i < Manager<TeamManager>.Instance.MultiInfo.Players.Count; i++)
        {
            var player = Manager<TeamManager>.Instance.MultiInfo.Players[i];
            // Only members with a uid who are online and confirmed by IsTeam are kept.
            if (!string.IsNullOrEmpty(player.Uid) && player.Online >= 1 && Manager<TeamManager>.Instance.IsTeam(player.Uid))
            {
                m_Players.Add(player);
            }
        }
        // A member counts as active when Online > 0 and Offline == 0. Active members sort before
        // inactive ones, and ties fall back to CreateTime ascending. For example, A (active, 200),
        // B (inactive, 100) and C (active, 150) sort as C, A, B. List.Sort is unstable, so the
        // order of equal CreateTime values is not fixed.
        m_Players.Sort(delegate (Proto_PlayerInfo x, Proto_PlayerInfo y)
        {
            if (x.Online > 0 && x.Offline == 0 && ((y.Online <= 0) || (y.Offline != 0)))
            {
                return -1;
            }
            else if (((x.Online <= 0) || (x.Offline != 0)) && y.Online > 0 && y.Offline == 0)
            {
                return 1;
            }
            return x.CreateTime.CompareTo(y.CreateTime);
        });


        int selectIndex = -1;
        int playerCount = m_Players.Count;
        // Every slot is hidden first, and then up to five are shown. If the list holds more than
        // five members, the rest get no slot.
        for (int i = 0; i < 5; i++)
        {
            m_ComPlayers[i].SetVisible(false);
            if (i < playerCount)
            {
                var uid = m_Players[i];
                if (uid != null && !string.IsNullOrEmpty(uid.Uid) && uid.Online >= 1)
                {
                    PlayerData playerData = PlayerDataHolder.GetPlayerFromUid(m_Players[i].Uid);
                    m_ComPlayers[i].SetVisible(true);
                    m_ComPlayers[i].SetData(playerData);
                    if (m_Players[i].Uid == autoUid)
                    {
                        selectIndex = i;
                    }
                }
            }
           
        }
        
        // Re-clicking the saved member's slot restores the highlight, re-fires the switch event
        // and calls the callback. If that member is no longer listed, AutoUid is cleared to empty
        // and the callback is not called.
        if (selectIndex != -1)
        {
           
            m_ComPlayers[selectIndex].Button.onClick.Invoke();
           
        }
        else
        {
            Manager<BattleManager>.Instance.AutoUid = "";
        }
    }

    public void SetBuffCallBack(Action<string> _callback)
    {
        m_Callback = _callback;
        // The picker is shown only when more than one entry has a uid and is online. For example,
        // four entries with only one online keep it hidden.
        if (Manager<TeamManager>.Instance.MultiInfo.Players.Count > 1)
        {
            int teamCount = 0;
            foreach (var v in Manager<TeamManager>.Instance.MultiInfo.Players)
            {
                if (!string.IsNullOrEmpty(v.Uid) && v.Online >= 1)
                {
                    teamCount++;
                }
            }
            if (teamCount > 1)
            {
                SetVisible(true);
            }
            else
            {
                SetVisible(false);
            }
        }
        else
        {
            SetVisible(false);
        }
        string curPlayerUid = PlayerDataHolder.SelectPlayerUid;
        m_Players.Clear();
        // Unlike Refresh, this rebuild has no IsTeam check, so any online entry with a uid is
        // listed.
        for (int i = 0; i < Manager<TeamManager>.Instance.MultiInfo.Players.Count; i++)
        {
            var player = Manager<TeamManager>.Instance.MultiInfo.Players[i];
            if (!string.IsNullOrEmpty(player.Uid) && player.Online >= 1)
            {
                m_Players.Add(player);
            }
        }
        m_Players.Sort(delegate (Proto_PlayerInfo x, Proto_PlayerInfo y)
        {
            if (x.Online > 0 && x.Offline == 0 && ((y.Online <= 0) || (y.Offline != 0)))
            {
                return -1;
            }
            else if (((x.Online <= 0) || (x.Offline != 0)) && y.Online > 0 && y.Offline == 0)
            {
                return 1;
            }
            return x.CreateTime.CompareTo(y.CreateTime);
        });

        int playerCount = m_Players.Count;
        for (int i = 0; i < 5; i++)
        {
            m_ComPlayers[i].SetVisible(false);
            if (i < playerCount)
            {
                var uid = m_Players[i];
                if (uid != null && !string.IsNullOrEmpty(uid.Uid) && uid.Online >= 1)
                {
                    PlayerData playerData = PlayerDataHolder.GetPlayerFromUid(m_Players[i].Uid);
                    m_ComPlayers[i].SetVisible(true);
                    m_ComPlayers[i].SetData(playerData);
                }
            }
        }

        // The slot of the currently selected player is clicked in code. That click also sets
        // BattleManager.AutoUid and calls the callback. The length check keeps the index within
        // the five slots. If the selected player is not listed, nothing is clicked and the
        // callback is not called here.
        for (int i = 0; i < m_Players.Count; i++)
        {
            if (m_Players[i].Uid == curPlayerUid)
            {
                if (m_ComPlayers.Length > i)
                {
                    m_ComPlayers[i].Button.onClick?.Invoke();
                }
            }
        }

    }
    /// <summary>
    /// The method acts only when more than one member is listed. It refreshes the matching slot
    /// from the stored proto entry instead of fetching PlayerData again.
    /// </summary>
    private void OnPlayerDataChanged(string uid)
    {
        if (m_Players.Count > 1)
        {
            for (int i = 0; i < m_Players.Count; i++)
            {
                if (m_Players[i].Uid == uid)
                {
                    m_ComPlayers[i].SetData(m_Players[i]);
                }
            }
        }
    }
}
