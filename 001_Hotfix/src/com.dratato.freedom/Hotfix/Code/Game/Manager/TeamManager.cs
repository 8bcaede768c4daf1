/*
 * Keeps the client's view of the five-slot team and of the multi list (Proto_SC_Multi) in step
 * with the server. OnInit registers four network handlers and one enter-game listener, and
 * OnDestroy removes the same set. Team messages rewrite the slots in PlayerDataHolder.teamData and
 * switch party, leader and away markers. The local player's markers go through PlayerManager and
 * other loaded players' through their CharacterEntity. Each team update then rebuilds TeamObjs and
 * raises a PartyInfo refresh, while multi replies are cached in MultiInfo for the query methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Hotfix;
using Hotfix.Core;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Elravex;

public class TeamManager : Manager<TeamManager>
{
    /// <summary>
    /// Raised with TEAM_TYPE_EVENT.MULTI after each multi reply is stored; it is created in OnInit
    /// and destroyed and nulled in OnDestroy.
    /// </summary>
    public MEvent<TEAM_TYPE_EVENT, object> OnEvent;
    /// <summary>
    /// Latest multi reply from the server; it stays null until the first one arrives, and
    /// OnEnrerGameEvent uses that null to decide whether to ask for it.
    /// </summary>
    public Proto_SC_Multi MultiInfo;
    /// <summary>
    /// Maps an objindex to a uid; AddMulitObjindex keeps at most one key per uid.
    /// </summary>
    public Dictionary<int, string> MulitObjindex;
    /// <summary>
    /// Rebuilt by RefreshTeamData to hold the objindexes of filled follower slots whose character
    /// is loaded; it stays empty unless the local player holds slot 0.
    /// </summary>
    public Dictionary<int, bool> TeamObjs;
    public bool IsRefreshPos = false;
    private MEventHandle m_EventHandle;
    //是否自动跟随组队战斗
    public bool isAutoBttle = false;
    #region Managerå±ä¸æ¼ç¨æ¹æ³
    /// <summary>
    /// The four protocol ids registered here are the ones OnDestroy unregisters.
    /// </summary>
    protected override void OnInit()
    {
        base.OnInit();
        OnEvent = MEvent<TEAM_TYPE_EVENT, object>.Create();
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_TEAMCONFIG_FUNC, OnTeamConfigCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_MULTI_FUNC, OnMultiCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_TEAM_FUNC, OnTeamCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_OPERATION_TEAM_FUNC, OnOperationTeamCallback);
        MulitObjindex = new Dictionary<int, string>();
        TeamObjs = new Dictionary<int, bool>();
        // The handle is kept so OnDestroy can remove exactly this listener.
        m_EventHandle = EventCenter.Instance.EnrerGame.Add(OnEnrerGameEvent);
    }
    protected override void OnDisConnect() { }
    protected override void OnDestroy()
    {
        EventCenter.Instance.EnrerGame.Remove(m_EventHandle);
        m_EventHandle = null;
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_TEAMCONFIG_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_MULTI_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_TEAM_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_OPERATION_TEAM_FUNC);
        MulitObjindex.Clear();
        MulitObjindex = null;
        TeamObjs.Clear();
        TeamObjs = null;
        OnEvent.Destroy();
        OnEvent = null;
    }
    #endregion
    #region 逻辑

    /// <summary>
    /// Only a BACK entry does anything, and only while no multi reply is cached, so the list is
    /// requested once rather than on every return.
    /// </summary>
    private void OnEnrerGameEvent(ENRER_GAME_TYPE type)
    {
        if (type == ENRER_GAME_TYPE.BACK)
        {
            if(MultiInfo == null)
                SendMulti("获取多控", PlayerDataHolder.playerData.mapId, PlayerDataHolder.playerData.floor, PlayerDataHolder.location);
        }
    }
    /// <summary>
    /// Keeps each uid bound to a single objindex. For example, {5:"a", 7:"b"} followed by
    /// AddMulitObjindex("a", 9) gives {7:"b", 9:"a"}. If objindex already maps to another uid, that
    /// entry is overwritten.
    /// </summary>
    public void AddMulitObjindex(string uid, int objindex) 
    {
        //先移除原本的objindex
        List<int> removeIndex = new List<int>();
        foreach (var item in MulitObjindex)
        {
            if (item.Value == uid)
            {
                removeIndex.Add(item.Key);
            }
        }
        // Keys are removed in a second pass because removing from a Dictionary while enumerating
        // it throws.
        foreach (var index in removeIndex)
        {
            MulitObjindex.Remove(index);
        }
        MulitObjindex[objindex] = uid;
    }
    /// <summary>
    /// Request 1 with result 1 turns the local party marker on, and request 0 with result 1 leaves
    /// party mode and empties every slot. Any other pair changes nothing but still raises the
    /// PartyInfo refresh.
    /// </summary>
    private void OnOperationTeamCallback(byte[] data) 
    {
        Proto_SC_OperationTeam info = NetManager.ReadMsg<Proto_SC_OperationTeam>(data);
        var request = info.Request;
        var result = info.Result;
        if (request == 1 && result == 1)
        {
            Manager<PlayerManager>.Instance.SetPlayerParty();
        }
        else if (request == 0 && result == 1)
        {
            PlayerDataHolder.partyModeFlag = false;
            ClearPartyInfos();
        }
        PlayerDataHolder.RefreshData(DataRefreshType.PartyInfo, info.KUid);
    }
    /// <summary>
    /// 解散队伍的时候清除掉头像框
    /// </summary>
    public void ClearPartyInfos()
    {
        // Walks the five slots. For each non-null slot that was filled, it clears the marker on
        // the local player or on the loaded character. It then zeroes UseFlag and ObjIndex so
        // later team messages treat the slot as free.
        PlayerData playerData = PlayerDataHolder.playerData;
        for (int i = 0; i < 5; i++)
        {
            Proto_TeamInfo teamInfo = PlayerDataHolder.teamData[i];
            if (teamInfo != null) 
            {
                EntityBase entity;
                EntityContainer.entities.TryGetValue(teamInfo.ObjIndex, out entity);
                //清除头像组队框
                if (teamInfo.UseFlag != 0)
                {
                    if (teamInfo.ObjIndex == playerData.objindex)
                    {
                        Manager<PlayerManager>.Instance.ClearPlayerParty();
                    }
                    else if (entity != null && entity is CharacterEntity)
                    {
                        CharacterEntity otherPlayer = entity as CharacterEntity;
                        otherPlayer.CloseOcclusionShowEffect();
                        otherPlayer.ClearParty();
                    }
                }
                teamInfo.UseFlag = 0;
                teamInfo.ObjIndex = 0;
                PlayerDataHolder.teamData[i] = teamInfo;
            }
        }
        // Runs once after the loop, whether or not slot 0 held the local player.
        Manager<PlayerManager>.Instance.ClearPlayerLeader();
    }
    /// <summary>
    /// Handles full team state, a single slot, and an invitation; other types are ignored. A slot
    /// turning empty clears the markers of whoever held it before. A filled slot applies party,
    /// away and leader markers to its new holder. Characters not loaded in EntityContainer get no
    /// visual change, but their slot data is still stored.
    /// </summary>
    private void OnTeamCallback(byte[] data)
    {
        var info = NetManager.ReadMsg<Proto_SC_Team>(data);
        string type = info.Type;
        if (type == "队伍全部信息")
        {
            // Must run before the loop, since it compares the still-unchanged teamData with the
            // incoming slots to spot members who dropped out.
            CheckDropOutAutoBattle(new List<Proto_TeamInfo>(info.AllInfo));
            // Objindexes already placed in a lower slot during this pass. If a member moves from
            // slot 3 to slot 1, the emptied slot 3 finds the objindex here and skips clearing that
            // member's markers. A move to a higher slot clears first and then sets the markers
            // again.
            HashSet<int> containObjIndexs = new HashSet<int>();
            // Assumes five entries in both teamData and AllInfo.
            for (int i = 0; i < 5; i++)
            {
                var beforTeamInfo = PlayerDataHolder.teamData[i];
                if (info.AllInfo[i].UseFlag == 0)
                {
                    if (beforTeamInfo != null && beforTeamInfo.UseFlag != 0 && !containObjIndexs.Contains(beforTeamInfo.ObjIndex))
                    {
                        if(beforTeamInfo.ObjIndex != PlayerDataHolder.playerData.objindex)
                        {
                            EntityBase entity;
                            EntityContainer.entities.TryGetValue(beforTeamInfo.ObjIndex, out entity);
                            if (entity != null && entity is CharacterEntity)
                            {
                                CharacterEntity otherPlayer = entity as CharacterEntity;
                                otherPlayer.ClearParty();
                                otherPlayer.CloseOcclusionShowEffect();
                                otherPlayer.ClearPlayerTempLeave();
                                // The leader marker is cleared only when the departed member held
                                // slot 0.
                                if (beforTeamInfo.Index == 0)
                                    otherPlayer.ClearLeader();
                            }
                        }
                        else
                        {
                            Singleton<AudioUtil>.Instance.PlaySE(72);
                            Manager<PlayerManager>.Instance.ClearPlayerParty();
                            Manager<PlayerManager>.Instance.ClearPlayerTempLeave();
                            if (beforTeamInfo.Index == 0)
                                Manager<PlayerManager>.Instance.ClearPlayerLeader();
                        }
                    }
                    // The empty entry is stored in every case so the slot reads as free
                    // afterwards.
                    PlayerDataHolder.SetTeamData(i, info.AllInfo[i]);
                }
                else
                {
                    PlayerDataHolder.SetTeamData(i, info.AllInfo[i]);
                    // Read back from teamData after SetTeamData, so the recorded objindex is the
                    // stored one.
                    containObjIndexs.Add(PlayerDataHolder.teamData[i].ObjIndex);
                    if (info.AllInfo[i].ObjIndex != PlayerDataHolder.playerData.objindex)
                    {
                        EntityBase entity;
                        EntityContainer.entities.TryGetValue(info.AllInfo[i].ObjIndex, out entity);
                        if (entity != null && entity is CharacterEntity)
                        {
                            var player = entity as CharacterEntity;
                            player.SetParty();
                            player.OpenOcclusionShowEffect();
                            // Away state follows IsAfk here, while the single-slot branch below
                            // always clears it for other players.
                            if (info.AllInfo[i].IsAfk)
                                player.SetTempLeave();
                            else
                                player.ClearPlayerTempLeave();
                            if(info.AllInfo[i].Index == 0)
                                player.SetLeader();
                            else
                                player.ClearLeader();
                        }
                    }
                    else
                    {
                        Singleton<AudioUtil>.Instance.PlaySE(71);
                        Manager<PlayerManager>.Instance.SetPlayerParty();
                        if (info.AllInfo[i].IsAfk)
                            Manager<PlayerManager>.Instance.SetPlayerTempLeave();
                        else
                            Manager<PlayerManager>.Instance.ClearPlayerTempLeave();

                        if(info.AllInfo[i].Index == 0)
                            Manager<PlayerManager>.Instance.SetPlayerLeader();
                        else
                            Manager<PlayerManager>.Instance.ClearPlayerLeader();
                    }
                }
            }
            // Rebuilt only after every slot is written, because it reads slot 0 to decide whether
            // the local player leads.
            RefreshTeamData();
            PlayerDataHolder.RefreshData(DataRefreshType.PartyInfo, info.KUid);
        }
        else if (type == "队伍单个信息")
        {
            // The target slot comes from info.Info.Index; unlike the full update, there is no
            // drop-out check and no guard for a member who only moved.
            if (info.Info.UseFlag == 0)
            {
                var beforTeamInfo = PlayerDataHolder.teamData[info.Info.Index];
                if (beforTeamInfo != null && beforTeamInfo.UseFlag != 0)
                {
                    if (beforTeamInfo.ObjIndex != PlayerDataHolder.playerData.objindex)
                    {
                        EntityBase entity;
                        EntityContainer.entities.TryGetValue(beforTeamInfo.ObjIndex, out entity);
                        if (entity != null && entity is CharacterEntity)
                        {
                            CharacterEntity otherPlayer = entity as CharacterEntity;
                            otherPlayer.ClearParty();
                            otherPlayer.ClearPlayerTempLeave();
                            otherPlayer.CloseOcclusionShowEffect();
                            if (beforTeamInfo.Index == 0)
                                otherPlayer.ClearLeader();
                        }
                    }
                    else
                    {
                        Singleton<AudioUtil>.Instance.PlaySE(72);
                        Manager<PlayerManager>.Instance.ClearPlayerParty();
                        Manager<PlayerManager>.Instance.ClearPlayerTempLeave();
                        if (beforTeamInfo.Index == 0)
                            Manager<PlayerManager>.Instance.ClearPlayerLeader();
                    }
                }
                PlayerDataHolder.SetTeamData(info.Info.Index, info.Info);
            }
            else
            {
                PlayerDataHolder.SetTeamData(info.Info.Index, info.Info);
                if (info.Info.ObjIndex != PlayerDataHolder.playerData.objindex)
                {
                    EntityBase entity;
                    EntityContainer.entities.TryGetValue(info.Info.ObjIndex, out entity);
                    if (entity != null && entity is CharacterEntity)
                    {
                        var player = entity as CharacterEntity;
                        player.SetParty();
                        player.OpenOcclusionShowEffect();
                        player.ClearPlayerTempLeave();
                        if (info.Info.Index == 0) 
                            player.SetLeader();
                        else
                            player.ClearLeader();
                    }
                }
                else
                {
                    Singleton<AudioUtil>.Instance.PlaySE(71);
                    Manager<PlayerManager>.Instance.SetPlayerParty();
                    if (info.Info.IsAfk)
                        Manager<PlayerManager>.Instance.SetPlayerTempLeave();
                    else
                        Manager<PlayerManager>.Instance.ClearPlayerTempLeave();

                    if (info.Info.Index == 0)
                        Manager<PlayerManager>.Instance.SetPlayerLeader();
                    else
                        Manager<PlayerManager>.Instance.ClearPlayerLeader();
                }
            }
            RefreshTeamData();
            PlayerDataHolder.RefreshData(DataRefreshType.PartyInfo, info.KUid);
        }
        else if (type == "邀请组队")
        {
            // Accepting the invitation later sends the join operation with the id captured from
            // this message.
            ApplyInfo applyinfo = new ApplyInfo(info.Role, APPLY_TYPE.TEAM_INVITE, () =>
            {
                SendOperation("加入队伍", info.Id);
            });
            Manager<RoleManager>.Instance.OnEvent.Dispatch(ROLE_TYPE_EVENT.APPLY_INFO, applyinfo);
        }
    }
    /// <summary>
    /// 检查是否掉线退出自动战斗
    /// </summary>
    /// <param name="info"></param>
    private void CheckDropOutAutoBattle(List<Proto_TeamInfo> info)
    {
        // Acts only when BattleManager's DropOutAutoBattle option is on. A drop is any slot filled
        // in the current teamData that is null or empty in the new list, and one such slot is
        // enough.
        if (Manager<BattleManager>.Instance.DropOutAutoBattle)
        {
            bool isDrop = false;
            var teamData = PlayerDataHolder.teamData;
            for (int i = 0; i < teamData.Length; i++)
            {
                var item = teamData[i];
                if (item != null && item.UseFlag != 0)
                {
                    if (info[i] == null || info[i].UseFlag == 0)
                    {
                        isDrop = true;
                        break;
                    }
                }
            }
            if (isDrop)
            {
                // Auto battle is stopped only while encounterStatus is non-zero and isAutoBttle is
                // set. The hook mode below is ended whenever it is on, in or out of battle.
                if (PlayerDataHolder.playerData.encounterStatus != 0)//队伍战斗状态
                {
                    if (isAutoBttle)
                    {
                        Manager<RoleManager>.Instance.SendAutoBattle("停止挂机", PlayerDataHolder.MainPlayerUid);
                        Manager<TeamManager>.Instance.isAutoBttle = false;
                    }
                }
                //关闭组队挂机
                if (Manager<RoleManager>.Instance.OnHookStatus)
                {
                    // The hook flag is cleared before the hook movement is stopped and the request
                    // is sent.
                    Manager<RoleManager>.Instance.OnHookStatus = false;
                    Manager<PlayerManager>.Instance.playerEntity.StopHookMove();
                    Manager<RoleManager>.Instance.SendAutoBattle("结束计时", PlayerDataHolder.MainPlayerUid);
                }
            }
        }
    }

    /// <summary>
    /// Leaves TeamObjs empty unless the local player's objindex equals slot 0's. Only slots from 1
    /// upward with UseFlag exactly 1 and a loaded CharacterEntity are added.
    /// </summary>
    private void RefreshTeamData() 
    {
        TeamObjs.Clear();
        if (PlayerDataHolder.playerData.objindex == PlayerDataHolder.teamData[0].ObjIndex)
        {
            var teamData = PlayerDataHolder.teamData;
            for (int i = 1; i < teamData.Length; i++)
            {
                var item = teamData[i];
                if (item == null) continue;
                if (item.UseFlag == 1)
                {
                    EntityBase entity;
                    EntityContainer.entities.TryGetValue(item.ObjIndex, out entity);
                    //设置跟随
                    if (entity != null && entity is CharacterEntity)
                    {
                        TeamObjs.Add(item.ObjIndex, true);
                    }
                }
            }
        }
    }
    /// <summary>
    /// The settings panel opens with the reply only when it is not already open; a reply that
    /// arrives while it is open is not passed on.
    /// </summary>
    private void OnTeamConfigCallback(byte[] data)
    {
        Proto_SC_TeamConfig info = NetManager.ReadMsg<Proto_SC_TeamConfig>(data);
        var ui = UIManager.GetUIPanel<TeamSettingPanel>();
        if(ui.eUIState == EUIState.Destroy)
        {
            ui.Open(info);
        }
    }

    /// <summary>
    /// Stores the reply first, loads the first-get record for each listed uid, and dispatches MULTI
    /// last so listeners read the new MultiInfo.
    /// </summary>
    private void OnMultiCallback(byte[] data)
    {
        Proto_SC_Multi info = NetManager.ReadMsg<Proto_SC_Multi>(data);
        MultiInfo = info;
        for (int i = 0; i < info.Players.Count; i++)
        {
            Manager<ItemManager>.Instance.LoadFirstGetRecord(info.Players[i].Uid);
        }
        OnEvent.Dispatch(TEAM_TYPE_EVENT.MULTI);
    }
    #endregion
    #region å¤æ­

    /// <summary>
    /// The type string selects the server action. OpenTeamSetting sends the same protocol with only
    /// the type set, and its reply reaches OnTeamConfigCallback.
    /// </summary>
    public void SendConfig(string type, Proto_TeamConfig config)
    {
        Proto_CS_TeamConfig msg = new Proto_CS_TeamConfig();
        msg.Config = config;
        msg.Type = type;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TEAMCONFIG_FUNC, msg);
    }

    public void OpenTeamSetting()
    {
        Proto_CS_TeamConfig msg = new Proto_CS_TeamConfig();
        msg.Type = "请求组队设置";
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TEAMCONFIG_FUNC, msg);
    }

    /// <summary>
    /// Replies on LSSPROTO_TEAM_FUNC arrive in OnTeamCallback; id defaults to an empty string for
    /// operations that need none.
    /// </summary>
    public void SendOperation(string type, string id = "")
    {
        Proto_CS_Team msg = new Proto_CS_Team();
        msg.Type = type;
        msg.Id = id;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TEAM_FUNC, msg);
    }

    /// <summary>
    /// Sends the map, floor and x/y location with the main player's uid as KUid; the reply is
    /// handled by OnMultiCallback.
    /// </summary>
    public void SendMulti(string type, int mapId, int floorId, Vector2Int location, string id = "")
    {
        Proto_CS_Multi msg = new Proto_CS_Multi();
        msg.Type = type;
        msg.Id = id;
        msg.Mapid = mapId;
        msg.Floor = floorId;
        msg.X = location.x;
        msg.Y = location.y;
        msg.KUid = PlayerDataHolder.MainPlayerUid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_MULTI_FUNC, msg);
    }
    /// <summary>
    /// 是否多控
    /// </summary>
    /// <param name="uid"></param>
    /// <returns></returns>
    public bool IsMulti(string uid)
    {
        // False when no multi reply is cached; online state is not checked here, unlike
        // IsMultiAndOnline.
        bool isMulti = false;
        if (MultiInfo != null && MultiInfo.Players != null)
        {
            for (int i = 0; i < MultiInfo.Players.Count; i++)
            {
                if (MultiInfo.Players[i].Uid == uid)
                {
                    isMulti = true;
                    break;
                }
            }
        }
        return isMulti;
    }
    /// <summary>
    /// 是否多控且在线
    /// </summary>
    /// <param name="uid"></param>
    /// <returns></returns>
    public bool IsMultiAndOnline(string uid)
    {
        bool isMulti = false;
        if (MultiInfo != null && MultiInfo.Players != null)
        {
            for (int i = 0; i < MultiInfo.Players.Count; i++)
            {
                // A player counts as online when Online is 1 or above.
                if (MultiInfo.Players[i].Uid == uid && MultiInfo.Players[i].Online >= 1)
                {
                    isMulti = true;
                    break;
                }
            }
        }
        return isMulti;
    }
    public int GetMulitNum()
    {
        // Counts listed players with a non-empty uid and Online of at least 1; returns 0 before
        // the first multi reply.
        int mulitNum = 0;
        if (MultiInfo != null && MultiInfo.Players != null)
        {
            for (int i = 0; i < MultiInfo.Players.Count; i++)
            {
                if (string.IsNullOrEmpty(MultiInfo.Players[i].Uid)) continue;
                if (MultiInfo.Players[i].Online < 1) continue;
                mulitNum += 1;
            }
        }
        return mulitNum;
    }
    /// <summary>
    /// 是否是队伍
    /// </summary>
    /// <param name="uid"></param>
    /// <returns></returns>
    public bool IsTeam(string uid)
    {
        // Only slots with UseFlag exactly 1 count as membership; returns false when teamData is
        // null.
        bool isTeam = false;
        var temInfo = PlayerDataHolder.teamData;
        if (temInfo != null)
        {
            foreach (var item in temInfo)
            {
                if (item == null || item.UseFlag != 1) continue;
                if (item.Player.Uid == uid)
                {
                    isTeam = true;
                    break;
                }
            }
        }
        return isTeam;
    }

    public bool IsLeader(string uid)
    {
        var teamInfos = PlayerDataHolder.teamData;
        // Compares against the uid in slot 0, whether or not that slot is marked filled.
        return uid == teamInfos[0].Player.Uid;
    }

    /// <summary>
    /// 获取组队条件下的多控人数
    /// </summary>
    /// <returns></returns>
    public int GetTeamMulitCount()
    {
        // Reads MultiInfo.Players directly, so a multi reply must have arrived. It counts online
        // players with a non-empty uid who also sit in a filled team slot per IsTeam.
        int count = 0;
        for (int i = 0; i < MultiInfo.Players.Count; i++)
        {
            var item = MultiInfo.Players[i];
            if (string.IsNullOrEmpty(item.Uid)) continue;
            if (item.Online < 1) continue;

            if (IsTeam(item.Uid))
                count += 1;
        }
        return count;
    }

    /// <summary>
    /// 获取队伍数量
    /// </summary>
    /// <returns></returns>
    public int GetTeamNum()
    {
        // Counts slots with UseFlag exactly 1, so a full team of five gives 5.
        int num = 0;
        var temInfo = PlayerDataHolder.teamData;
        foreach (var item in temInfo)
        {
            if (item != null && item.UseFlag == 1) 
                num += 1;
        }
        return num;
    }
    #endregion
}
