/*
 * Holds client-side battle state and sends battle requests to the server. OnInit registers network
 * handlers for PK, watch, auto-battle config and environment replies. The config handler keeps
 * per-uid auto-battle settings for the player and up to five pets, and GetAutoConfig, GetSkill and
 * SendBattleConfig read those settings. Watch replies go to listeners through OnEvent.
 * SendBattleCommond sends a round command, or, while a replay runs, only asks the replay to
 * advance. Other members read camera distances from PlayerPrefs, pick layout spacing from the
 * screen ratio, or send single requests.
 */
using Hotfix;
using Hotfix.Core;
using System;
using System.Collections.Generic;
using Google.Protobuf.Collections;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class BattleWatchData
{
}

public class BattleManager : Manager<BattleManager>
{
    //普通攻击、防御的技能ID
    public const int BATTLE_ATTACK = 73;
    public const int BATTLE_DEFENSE = 74;

    //日常任务关卡第一只宠物是否计算行动
    public bool LevelOnePetStop { get; set; }

    //boss战斗检查
    public bool BossFightStop { get; set; }
    /// <summary>
    /// Flags for the current round; SendBattleCommond sends a command count of 2 when
    /// PlayerActionEnd is set and 1 otherwise.
    /// </summary>
    public FightProcessFlag FightProcessFlag;

    public RepeatedField<Proto_BattleChar> BattleChars;
    public MEvent<BATTLE_TYPE_EVENT, object> OnEvent;
    public Action OnHideAction;
    public bool CmdRunningFlag;
    /// <summary>
    /// The player's battle slot index; GetBattlePetIndex derives the pet slot from it by adding or
    /// subtracting 5.
    /// </summary>
    public int PlayerIndex;
    public bool IsAutoBattle;
    public bool SettingAutoBattle;
    public bool DropOutAutoBattle;
    /// <summary>
    /// Player auto-battle settings per uid, filled from server entries of type 0.
    /// </summary>
    public Dictionary<string, Proto_AutoBattle> PlayerAutoConfigs;
    /// <summary>
    /// Pet auto-battle settings per uid: a five-slot array indexed by each entry's Index and filled
    /// from entries of type 1.
    /// </summary>
    public Dictionary<string, Proto_AutoBattle[]> PetsAutoConfigs;
    public Dictionary<string, bool> PlayerActionMagics;
    public int RoundRemainTime;
    public String AutoUid = string.Empty; //自动战斗模式下，玩家UID
    /// <summary>
    /// One AutoFightConfig per uid, created on first request by GetAutoBattleConfig and not removed
    /// in this class.
    /// </summary>
    Dictionary<string, AutoFightConfig> m_AutoFightConfig = new Dictionary<string, AutoFightConfig>();
    public bool IsShowHPMPDetail = true;
    /// <summary>
    /// 1 normally and 1.5 when the player's SpeedUp flag is set; with no player data it stays 1.
    /// </summary>
    public float BattleTimeScale
    {
        get
        {
            float result = 1;
            var playerData = PlayerDataHolder.playerData;
            bool speedup = false;
            if (playerData != null) //个别情况取不到，默认为关闭
                speedup = playerData.SpeedUp;
            // 加速 primordial_add
            if (speedup)
            {
                result = 1.5f;
            }
            return result;
        }
    }

    /// <summary>
    /// A walk request saved for an environment reply; onEnvBack runs it when allowed and then
    /// resets it to InValid.
    /// </summary>
    public WalkRequestInfo saveRequest;
    public int battleCameraIndex; //0 标准 1 中等 2 小
    // 基础坐标
    public float X_interval = 0.64f;
    public float Y_interval = 0.48f;

    protected override void OnInit()
    {
        base.OnInit();
        PlayerActionMagics = new Dictionary<string, bool>();
        PlayerAutoConfigs = new Dictionary<string, Proto_AutoBattle>();
        PetsAutoConfigs = new Dictionary<string, Proto_AutoBattle[]>();

        OnEvent = MEvent<BATTLE_TYPE_EVENT, object>.Create();
        // Each reply arrives as raw bytes keyed by its protocol id, and each handler decodes its
        // own message type.
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_PK_FUNC, OnPkCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_WATCH_FUNC, OnWatchCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_BATTLE_CONFIG_FUNC, OnBattleConfigCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_ENVIR_ONMENT_FUNC, onEnvBack);

        // 计算基础坐标差值
        InitBasePosition();
    }

    protected override void OnDisConnect()
    {
    }

    protected override void OnDestroy()
    {
        // After this the dictionaries are null, so the config and auto-battle methods would throw
        // until OnInit runs again.
        AutoUid = string.Empty;
        PlayerActionMagics = null;
        PlayerAutoConfigs = null;
        PetsAutoConfigs = null;
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_PK_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_WATCH_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_BATTLE_CONFIG_FUNC);
        OnEvent.Destroy();
        OnEvent = null;
        BattleChars = null;
    }

    private void OnPkCallback(byte[] data)
    {
    }

    private void OnBattleConfigCallback(byte[] data)
    {
        Proto_SC_AutoBattleConfig message = NetManager.ReadMsg<Proto_SC_AutoBattleConfig>(data);

        PROTO_MESSAGE_TYPE msgType = message.Type;
        switch (msgType)
        {
            // ALL replaces this uid's settings: the player entry is removed and the pet slots are
            // set to null while the array is kept, then the message entries are applied.
            case PROTO_MESSAGE_TYPE.PROTO_MESSAGE_TYPE_ALL:
                if (PlayerAutoConfigs.ContainsKey(message.KUid))
                {
                    PlayerAutoConfigs.Remove(message.KUid);
                }

                if (PetsAutoConfigs.ContainsKey(message.KUid))
                {
                    for (int i = 0; i < PetsAutoConfigs[message.KUid].Length; i++)
                    {
                        PetsAutoConfigs[message.KUid][i] = null;
                    }
                }

                for (int i = 0; i < message.Autos.Count; i++)
                {
                    Proto_AutoBattle auto = message.Autos[i];
                    int authType = auto.Type;
                    switch (authType)
                    {
                        // Type 0 is the player entry and type 1 is a pet slot; other types are
                        // ignored.
                        case 0:
                            PlayerAutoConfigs[message.KUid] = auto;
                            break;
                        case 1:
                            if (!PetsAutoConfigs.ContainsKey(message.KUid))
                            {
                                // Five pet slots are created on first use; auto.Index selects the
                                // slot, and an Index outside 0 to 4 throws
                                // IndexOutOfRangeException.
                                Proto_AutoBattle[] autos = new Proto_AutoBattle[5];
                                PetsAutoConfigs.Add(message.KUid, autos);
                            }

                            Proto_AutoBattle[] petConfigs = PetsAutoConfigs[message.KUid];
                            petConfigs[auto.Index] = auto;
                            break;
                    }
                }

                break;
            // ADD writes the entries over the current ones without clearing anything first.
            case PROTO_MESSAGE_TYPE.PROTO_MESSAGE_TYPE_ADD:
                for (int i = 0; i < message.Autos.Count; i++)
                {
                    Proto_AutoBattle auto = message.Autos[i];
                    int authType = auto.Type;
                    switch (authType)
                    {
                        case 0:
                            PlayerAutoConfigs[message.KUid] = auto;
                            break;
                        case 1:
                            if (!PetsAutoConfigs.ContainsKey(message.KUid))
                            {
                                Proto_AutoBattle[] autos = new Proto_AutoBattle[5];
                                PetsAutoConfigs.Add(message.KUid, autos);
                            }

                            Proto_AutoBattle[] petConfigs = PetsAutoConfigs[message.KUid];
                            petConfigs[auto.Index] = auto;
                            break;
                    }
                }

                break;
            // DEL removes the whole player entry or the whole pet array for the uid, not a single
            // pet slot; only the entry types are read.
            case PROTO_MESSAGE_TYPE.PROTO_MESSAGE_TYPE_DEL:
                for (int i = 0; i < message.Autos.Count; i++)
                {
                    int authType = message.Autos[i].Type;
                    switch (authType)
                    {
                        case 0:
                            PlayerAutoConfigs.Remove(message.KUid);
                            break;
                        case 1:
                            PetsAutoConfigs.Remove(message.KUid);
                            break;
                    }
                }

                break;
        }
    }

    /// <summary>
    /// Type 0 reads the player's Config list at index; any other type reads pet slot index and its
    /// Config at petaction; an unknown uid throws KeyNotFoundException.
    /// </summary>
    public Proto_BattleConfig GetAutoConfig(string uid, int type, int index, int petaction = 0)
    {
        Proto_BattleConfig config;
        if (type == 0)
        {
            config = PlayerAutoConfigs[uid].Config[index];
        }
        else
        {
            config = PetsAutoConfigs[uid][index].Config[petaction];
        }

        // A null entry gives a new empty config, which is not stored back into the dictionaries.
        if (config == null)
        {
            config = new Proto_BattleConfig();
        }

        return config;
    }

    public void SendBattleConfig(string uid, int type, int index)
    {
        Proto_CS_AutoBattleConfig message = new Proto_CS_AutoBattleConfig();
        message.KUid = uid;
        message.Auto = new Proto_AutoBattle();
        message.Auto.Type = type;
        message.Auto.Index = index;
        // Sends the cached player entry for type 0, or the pet slot at index for other types, as
        // the message's Auto.
        if (type == 0)
        {
            message.Auto = PlayerAutoConfigs[uid];
        }
        else
        {
            message.Auto = PetsAutoConfigs[uid][index];
        }

        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_BATTLE_CONFIG_FUNC, message);
    }

    #region 观战

    private void OnWatchCallback(byte[] data)
    {
        Proto_SC_Watch message = NetManager.ReadMsg<Proto_SC_Watch>(data);
        // Watch replies are not stored; WATCH listeners receive the decoded message.
        OnEvent.Dispatch(BATTLE_TYPE_EVENT.WATCH, message);
    }

    public void OpenPk()
    {
        SendPk("打开PK比赛");
    }

    public void SendPk(string type)
    {
        Proto_CS_PK cs_pk = new Proto_CS_PK();
        cs_pk.Type = type;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_PK_FUNC, cs_pk);
    }

    public void SendWatch(string type, int page, int floor)
    {
        Proto_CS_Watch cs_watch = new Proto_CS_Watch();
        cs_watch.Type = type;
        cs_watch.Page = page;
        cs_watch.Floor = floor;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_WATCH_FUNC, cs_watch);
    }

    #endregion

    public void SendEnvirOnment(int battleindex)
    {
        Proto_CS_EnvirOnment csEnvirOnment = new Proto_CS_EnvirOnment();
        csEnvirOnment.Battleindex = battleindex;

        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_ENVIR_ONMENT_FUNC, csEnvirOnment);
    }

    private void onEnvBack(byte[] data)
    {
        Proto_SC_EnvirOnment tmpData = NetManager.ReadMsg<Proto_SC_EnvirOnment>(data);
        // The saved walk runs only when the sender is not in a team or is its leader, so a team
        // member who is not the leader skips it.
        if (Manager<TeamManager>.Instance.IsTeam(tmpData.KUid) == false ||
            Manager<TeamManager>.Instance.IsTeam(tmpData.KUid) == true &&
            Manager<TeamManager>.Instance.IsLeader(tmpData.KUid))
        {
            if (saveRequest.isValid)
            {
                PlayerManager.Instance.walkSystem.MoveTo(saveRequest);
            }
        }

        // Cleared in every case, so a later reply can run only a request that was stored after
        // this one.
        saveRequest = WalkRequestInfo.InValid;
    }

    public void CheckMapPos()
    {
        // Reports the current map, floor and location to the server.
        var cspos = new Proto_CS_PlayerFixDungeon();
        cspos.MapId = MapManager.instance.currentMapID;
        cspos.Floor = MapManager.instance.currentFloor;
        cspos.X = PlayerDataHolder.location.x;
        cspos.Y = PlayerDataHolder.location.y;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_FIX_DUNGEON_FUNC, cspos);
    }

    public void SendBattleCommond(string commond)
    {
        // While a replay runs, nothing is sent; the replay is asked for its next action instead.
        if (Manager<BattleRelpayManager>.Instance.rePlayBattle)
        {
            OnEvent.Dispatch(BATTLE_TYPE_EVENT.REPLAY_NEXT_ACTION, true);
            return;
        }

        Proto_CS_BattleCommand message = new Proto_CS_BattleCommand();
        message.Str = commond;
        message.Count = FightProcessFlag.HasFlag(FightProcessFlag.PlayerActionEnd) ? 2 : 1;
        message.KUid = BattleDataHolder.CurrentAccount;
        message.Isauto = IsAutoBattle;
        message.BattleTime = RoundRemainTime; //将剩余时间传给服务端
        // Manual play keeps RoundRemainTime; auto play uses the CommondTime of the role found at
        // battlePlayerIndex, and if no role is found RoundRemainTime stays.
        if (!IsAutoBattle)
        {
            message.BattleTime = RoundRemainTime;
        }
        else
        {
            BattleRole role;
            if (BattleRoleContainer.BattleRoleDic.TryGetValue(BattleDataHolder.battlePlayerIndex, out role))
            {
                message.BattleTime = role.RoleData.Char.CommondTime;
            }
        }

        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_BATTLE_COMMAND_FUNC, message);

        if (!Manager<BattleRelpayManager>.Instance.rePlayBattle)
        {
            // Each sent command is kept as pretty-printed JSON in the replay manager's command
            // list.
            Manager<BattleRelpayManager>.Instance.battleCommondList.Add(Log.JsonPrettyFormat(message.ToString()));
        }
    }

    public void SendLookBattle(string uid)
    {
        Proto_CS_LookBattle message = new Proto_CS_LookBattle();
        message.Uid = uid;

        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_LOOK_BATTLE_FUNC, message);
    }

    public void SendCreatePvp(string uid)
    {
        Proto_CS_CreatePvp message = new Proto_CS_CreatePvp();
        message.Str = uid;

        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_CREATE_BATTLE_PVP_FUNC, message);
    }

    public void SendReturnBattle()
    {
        Proto_CS_Returnbattle message = new Proto_CS_Returnbattle();

        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_RETURNBATTLE_FUNC, message);
    }

    /// <summary>
    /// Position 0 always gives type 0; any other position gives pet type 1 when the uid's player
    /// has a battle pet (battlePetID not -1), and 0 otherwise.
    /// </summary>
    public int GetAutoSkillType(string uid, int pos)
    {
        int skillType = 0;
        PlayerData card = PlayerDataHolder.GetPlayerFromUid(uid);
        if (pos == 0)
        {
            skillType = 0;
        }
        else if (card.battlePetID != -1)
        {
            skillType = 1;
        }
        else
        {
            skillType = 0;
        }

        return skillType;
    }

    /// <summary>
    /// Creates one config per uid on first request and returns the same instance after that.
    /// </summary>
    public AutoFightConfig GetAutoBattleConfig(string uid)
    {
        AutoFightConfig config;
        if (!m_AutoFightConfig.TryGetValue(uid, out config))
        {
            config = new AutoFightConfig();
            m_AutoFightConfig.Add(uid, config);
        }

        return config;
    }

    /// <summary>
    /// A ridden pet shares the player's index; otherwise the pet slot is 5 away within each group
    /// of ten, so PlayerIndex 3 gives 8 and 17 gives 12.
    /// </summary>
    public int GetBattlePetIndex(bool onRide = false)
    {
        if (onRide)
        {
            return PlayerIndex;
        }

        if (PlayerIndex % 10 >= 5)
        {
            return PlayerIndex - 5;
        }
        else
        {
            return PlayerIndex + 5;
        }
    }

    /// <summary>
    /// Builds or looks up the tech that an auto-battle config points to, and may rewrite
    /// config.Type and Techindex; type 0 is the player and any other type is the battle pet; config
    /// types with no case return null.
    /// </summary>
    public Proto_TechData GetSkill(string uid, int index, int type, Proto_BattleConfig config)
    {
        Proto_TechData skill = null;
        switch (type)
        {
            case 0:
                switch (config.Type)
                {
                    // Types 0 and 1 both give a new attack tech, and Type is set to 1 so the
                    // config records that choice.
                    case 0:
                    case 1:
                        config.Type = 1;
                        skill = new Proto_TechData();
                        skill.Use = true;
                        skill.TechId = 7300;
                        skill.SkillId = BATTLE_ATTACK;
                        skill.Memo = "能以普通物理攻击给与打击";
                        skill.Name = "攻击";
                        break;
                    case 2:
                        skill = new Proto_TechData();
                        skill.Use = true;
                        skill.TechId = 7400;
                        skill.SkillId = BATTLE_DEFENSE;
                        skill.Memo = "能防守来自物理攻击的打击";
                        skill.Name = "防御";
                        break;
                    // Reads the player's magic list at Skillindex, then its techs at Techindex.
                    case 3:
                        skill = PlayerDataHolder.GetMagicDatasFromUid(uid)[config.Skillindex]
                            .techs[config.Techindex];
                        break;
                }

                break;
            default:
                switch (config.Type)
                {
                    // Config types 0 to 3 all map to the battle pet's skill list: a Techindex
                    // outside 0 to 9 is reset to 0 and Type is set to 3, so Techindex 12 becomes
                    // 0.
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                        short battlePetID = PlayerDataHolder.GetPlayerFromUid(uid).battlePetID;
                        PetData pet = PlayerDataHolder.GetPetDatasFromUid(uid)[battlePetID];
                        if (config.Techindex < 0 || config.Techindex >= 10)
                        {
                            config.Techindex = 0;
                        }

                        config.Type = 3;
                        skill = pet.data.PetSkills[config.Techindex];
                        break;
                    // Type 4 builds a new tech with TechId -1, SkillId 170 and Index -1.
                    case 4:
                        skill = new Proto_TechData();
                        skill.Use = true;
                        skill.TechId = -1;
                        skill.SkillId = 170;
                        skill.Index = -1;
                        skill.Memo = "什么都不做";
                        skill.Name = "待机";
                        break;
                }

                break;
        }

        return skill;
    }

    //检测谁存活
    public bool CheckSurvive()
    {
        // True while the account list has any entries.
        return BattleDataHolder.AcountList.Count > 0;
    }

    public void SendWebBattle(byte[] info)
    {
        // Fills the data part of the SaveBattle form with the account, uid, name and the record
        // encoded as Base64 before sending.
        var dict = NetManager.Instance.GetWWWFrom("SaveBattle");
        dict["data"].Add("tel", PlayerDataHolder.account);
        dict["data"].Add("cdkey", PlayerDataHolder.playerData.Uid);
        dict["data"].Add("name", PlayerDataHolder.playerData.name);
        dict["data"].Add("info", Convert.ToBase64String(info));
        //添加战斗录像请求
        NetManager.Instance.SendWeb(null, false);
    }

    public void BattleLog(string value)
    {
        if (BattleDataHolder.IsBattleDebug)
            Debug.Log("战斗====>" + value);
    }

    public bool IsPlayerSide(EntrySide side)
    {
        return BattleDataHolder.battlePlayerUnitSide == side;
    }

    /// <summary>
    /// Rounds width over height to one decimal and sets the spacing only for 1.7 and 1.3: 1024 by
    /// 768 gives 1.333, rounded to 1.3, so 0.54 and 0.5; other ratios keep the field defaults.
    /// </summary>
    private void InitBasePosition()
    {
        float screenWidth = AppManager.ScreenWidth;
        float screenHeight = AppManager.ScreenHeight;

        float needScale = (float)Math.Round((screenWidth / screenHeight), 1);
        if (needScale == 1.7f)
        {
            X_interval = 0.64f;
            Y_interval = 0.48f;
        }
        else if (needScale == 1.3f)
        {
            X_interval = 0.54f;
            Y_interval = 0.5f;
        }
    }

    /// <summary>
    /// 设置本地存储的镜头距离
    /// </summary>
    public void SetBattleCameraIndex()
    {
        // Reads BattleCameraDistance, using 150 when it is unset; 150 maps to index 0, 137 to
        // index 1 and any other value to index 2, so 120 gives 2.
        int savePPU = 0; //本地存储
            
        if (PlayerPrefs.HasKey("BattleCameraDistance"))
        {
            savePPU = PlayerPrefs.GetInt("BattleCameraDistance"); 
        }
        else
        {
            savePPU = 150;
        }
            
            
        if (savePPU == 150)
        {
            battleCameraIndex = 0; //标准
        }
        else if (savePPU == 137)
        {
            battleCameraIndex = 1; //中
        }
        else
        {
            battleCameraIndex = 2; //小
        }
    }

    /// <summary>
    /// 进入战斗和退出战斗时需要设置镜头距离
    /// </summary>
    public void SetCameraDistance(bool enterBattle)
    {
        // Entering battle uses BattleCameraDistance and leaving uses CameraDistance, each 150 when
        // unset.
        int savePPU = 0; //本地存储

        // enterBattle = true,进入战斗
        // enterBattle = false,退出战斗
        if (enterBattle)
        {
            if (PlayerPrefs.HasKey("BattleCameraDistance"))
            {
                savePPU = PlayerPrefs.GetInt("BattleCameraDistance");
            }
            else
            {
                savePPU = 150;
            }
        }
        else
        {
            if (PlayerPrefs.HasKey("CameraDistance"))
            {
                savePPU = PlayerPrefs.GetInt("CameraDistance");
            }
            else
            {
                savePPU = 150;
            }
        }
        
        // The camera is changed only when the stored value differs from the current PPU.
        if (savePPU != MonoSingleton<CameraManager>.instance.CurPPU)
        {
            //设置镜头视距
            CameraManager.instance.SetMainCameraPPU(savePPU);
        }
        
    }
}
