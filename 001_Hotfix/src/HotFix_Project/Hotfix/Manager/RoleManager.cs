/*
 * Keeps the client-side state of each character and carries its network traffic in both
 * directions. OnInit creates the event channel and the caches, then registers one callback per
 * server message id with NetManager. Each callback decodes its bytes with NetManager.ReadMsg and
 * stores the result in PlayerDataHolder or in this manager's uid-keyed caches (bank pages, buffs,
 * auto-battle rewards and start times). It then opens the matching UI panel, or raises a
 * ROLE_TYPE_EVENT on OnEvent when that panel is already open. The Send methods fill a request and
 * hand it to NetManager.Instance.SendMessage; the answer arrives later through a callback, never
 * as a return value. OnInit must run before any callback or getter, and OnDestroy nulls the
 * caches, so the getters fail after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Hotfix.Core;
using Proto;
using UnityEngine;
using com.proto.game;
using PKSG;

/// <summary>
/// Subclass of Manager&lt;RoleManager&gt;. It overrides the base lifecycle hooks OnInit,
/// OnDisConnect and OnDestroy, and other managers here are reached the same way through
/// Manager&lt;T&gt;.Instance.
/// </summary>
public class RoleManager : Manager<RoleManager>
{
    /// <summary>
    /// Created in OnInit, then destroyed and nulled in OnDestroy. The payload depends on the event:
    /// the decoded message for most events, a uid string for PLAYER_BUFF, and null for GAME_ENTER,
    /// SKILL_EXCHANGE and ONLINEINFO, so listeners must cast according to the event kind.
    /// </summary>
    public MEvent<ROLE_TYPE_EVENT, object> OnEvent; //数据更新事件

    /// <summary>
    /// Starts true; this class only declares it and never reads or changes it.
    /// </summary>
    public bool EntityInteractionFlag = true; //角色间交互指令

    /// <summary>
    /// The only thing this class does with it is clear it in OnDestroy.
    /// </summary>
    public MagicData PointerMagicData; //当前选中技能

    /// <summary>
    /// The outer key is a character uid and the inner key is the bank message Type. Only "更新魔币",
    /// "更新道具" and "更新宠物" are cached, and each new message replaces the previous one of the same
    /// type. Inner dictionaries are created on first use in OnPersonalBankCallBack.
    /// </summary>
    private Dictionary<string, Dictionary<string, Proto_SC_Bank>> bankData; //个人银行数据

    /// <summary>
    /// Same three cached message types as bankData, but keyed by Type alone with no uid level, so a
    /// later message of a type overwrites the earlier one whichever character it came from.
    /// </summary>
    public Dictionary<string, Proto_SC_Bank> accountBankData; //账号银行数据


    /// <summary>
    /// Last buff message per uid, replaced whole on every LSSPROTO_PLAYERBUFF_FUNC reply.
    /// </summary>
    public Dictionary<string, Proto_SC_PlayerBuff> m_buffInfo;

    /// <summary>
    /// Filled only by "奖励查看" auto-battle replies. Each reply replaces the whole list for its uid
    /// instead of appending to it.
    /// </summary>
    private Dictionary<string, List<Proto_AutoBattle_Reward>>
        m_rewardListInfo; //某挂机时间段的奖励信息

    /// <summary>
    /// GetOnHookHasAskedByUid reports false for a uid that was never set. SetOnHookAskedState
    /// resets only the uids already present.
    /// </summary>
    public Dictionary<string, bool>
        m_onHookHasAsked; //是否询问过当前挂机时间的奖励（每次开启新的挂机时间应让每个角色设置为false）

    /// <summary>
    /// Written in the same "奖励查看" branch as the reward list, so each uid with a cached reward list
    /// also has a start time.
    /// </summary>
    public Dictionary<string, int> OnHookStartTime; //某个时间段开始的时间

    /// <summary>
    /// Reset to false in OnInit; this class never sets it to true.
    /// </summary>
    public bool OnHookStatus = false; //当前角色是否在挂机

    /// <summary>
    /// OpenBankFromBag is checked before OpenBankFromPet in both bank callbacks, so when both flags
    /// are true every reply takes the backpack route.
    /// </summary>
    public bool OpenBankFromBag;

    public bool OpenBankFromPet;

    /// <summary>
    /// Records the last value passed to ShowOrHideOnHookWindow, even when encounterStatus was 0 and
    /// no window was touched.
    /// </summary>
    public bool isShowOrHideOnHookWindow = true; //挂机底下那两个框的显示开关状态

    /// <summary>
    /// Set to the main player uid in OnSelectPlayerNoCallback only when it is still empty.
    /// </summary>
    public string currentMapRoleUID = string.Empty;
    /// <summary>
    /// Holds the last server-line list with its LineInfos sorted by LineId; set to null in
    /// OnDestroy.
    /// </summary>
    public Proto_SC_OnLineInfo OnLineInfo;

    /// <summary>
    /// Creates OnEvent and every cache before registering any callback, so a message that arrives
    /// right after its registration finds its containers ready. Each Register call binds one
    /// LSSPROTO id to one handler here.
    /// </summary>
    protected override void OnInit()
    {
        // Runs the base initialization before this manager sets up its own state.
        base.OnInit();
        OnEvent = MEvent<ROLE_TYPE_EVENT, object>.Create();
        bankData = new Dictionary<string, Dictionary<string, Proto_SC_Bank>>();
        accountBankData = new Dictionary<string, Proto_SC_Bank>();
        m_buffInfo = new Dictionary<string, Proto_SC_PlayerBuff>();
        m_rewardListInfo = new Dictionary<string, List<Proto_AutoBattle_Reward>>();
        m_onHookHasAsked = new Dictionary<string, bool>();
        OnHookStartTime = new Dictionary<string, int>();
        OnHookStatus = false;
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_FIX_POS_FUNC, OnPlayerFixPosCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_PLAYER_CONFIG_FUNC, OnPlayerConfigCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_VIGOR_FUNC, OnVigorCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_SELECTOBJ_FUNC, OnSelectObjCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_QUERCHARACTER_FUNC, OnQueryCharacterCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_PLAYERBUFF_FUNC, OnPlayerBuffCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_NEARBY_FUNC, OnNearbyCallback);
        // The LSSPROTO_RISK_CONTROL reply goes to OnOtherCodeCallback, which raises OTHER_CODE.
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_RISK_CONTROL, OnOtherCodeCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_HPFP_FUNC, OnHpFpCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_PLAYER_SKILLS_FUNC, OnPlayerSkillsCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_CRYSTAL_FUNC, OnCrystalCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_WALK_FUNC, OnWalkCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_SERVER_INFO_FUNC, OnServerInfoCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC, OnUpdatePlayerCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_PLAYER_MAGIC_FUNC, OnPlayerMagicCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_UPDATE_TECH_FUNC, OnUpdateTechCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_CONFIG_FUNC, OnConfigCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_FRONT_CHAR_LIST_FUNC, OnFrontCharListCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_POS_FUNC, OnPosCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_PALETTE_FUNC, OnPaletteCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_PLAYSE_FUNC, OnPlaySeCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_ECHO_FUNC, OnEchoCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_SELECTPLAYERNO_FUNC, OnSelectPlayerNoCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_BANK_FUNC, OnPersonalBankCallBack);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_PLAYER_POING_FUNC, OnBPCallBack);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_SKILL_EXCHANGE_FUNC, OnSkillExchangeCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_ACCOUNT_BANK_FUNC, OnAccountBankCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_REPAIRBATTLE_FUNC, OnRepairBattleTimeCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_AUTOBATTLE_FUNC, OnAutoBattleCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_JOBSWITCH_FUNC, OnChangeJobCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_BATTLE_SPEED_FUNC, OnSpeedUpCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_LOCK_FUNC, OnSafeCodeCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_CURRENCY_EXCHANGE_FUNC, OnCurrencyExchangeCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_ONLINE_INFO_FUNC, OnOnLineInfoCallback);
    }

    /// <summary>
    /// Does nothing on disconnect, so the cached bank, buff and reward data survive a reconnect
    /// until OnDestroy.
    /// </summary>
    protected override void OnDisConnect()
    {
    }

    /// <summary>
    /// Unregisters the message ids first, then releases the event channel and the caches. After
    /// this, GetBankDataByUid, GetRewardListInfoByUid and the on-hook getters dereference null
    /// dictionaries and throw NullReferenceException.
    /// </summary>
    protected override void OnDestroy()
    {
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_FIX_POS_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_PLAYER_CONFIG_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_VIGOR_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_SELECTOBJ_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_QUERCHARACTER_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_PLAYERBUFF_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_NEARBY_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_OTHER_CODE_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_HPFP_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_PLAYER_SKILLS_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_CRYSTAL_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_CUSTOMER_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_WALK_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_SERVER_INFO_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_PLAYER_MAGIC_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_UPDATE_TECH_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_CONFIG_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_POS_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_PALETTE_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_PLAYSE_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_ECHO_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_SELECTPLAYERNO_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_BANK_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_PLAYER_POING_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_SKILL_EXCHANGE_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_ACCOUNT_BANK_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_REPAIRBATTLE_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_AUTOBATTLE_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_JOBSWITCH_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_BATTLE_SPEED_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_LOCK_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_ONLINE_INFO_FUNC);
        OnLineInfo = null;
        // After this line OnEvent is null, so any callback that still runs would throw on
        // Dispatch.
        OnEvent.Destroy();
        OnEvent = null;

        if (PointerMagicData != null)
        {
            PointerMagicData = null;
        }

        // Clears each per-uid inner dictionary before the outer map is cleared and dropped.
        foreach (var bankDatum in bankData)
        {
            bankDatum.Value.Clear();
        }

        bankData.Clear();
        bankData = null;

        m_buffInfo.Clear();
        m_buffInfo = null;

        accountBankData.Clear();
        accountBankData = null;

        m_rewardListInfo.Clear();
        m_rewardListInfo = null;

        m_onHookHasAsked.Clear();
        m_onHookHasAsked = null;

        OnHookStartTime.Clear();
        OnHookStartTime = null;

        currentMapRoleUID = null;
    }

    /// <summary>
    /// Handles the server's choice of the active character. It points every "current player" uid at
    /// it, then resets per-character client state in a fixed order: stored credentials, player
    /// init, item records and fast-equip, effects, the GAME_ENTER event, the minimap and task
    /// sorting.
    /// </summary>
    private void OnSelectPlayerNoCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_SelectPlayerNo>(data);

        var uid = msg.Uid;

        // The chained assignment gives the main player uid, the selected player uid and the battle
        // setting account the same value.
        PlayerDataHolder.MainPlayerUid =
            PlayerDataHolder.SelectPlayerUid = BattleDataHolder.SettingAccount = uid;


        // Clears the auto-battle uid kept by BattleManager so it does not keep pointing at the
        // previous character.
        Manager<BattleManager>.Instance.AutoUid = "";


        // Scans the saved accounts in order, and the first one whose cdkey equals uid supplies the
        // stored id and password. If none matches, accountId and accountPwd keep their earlier
        // values.
        for (int i = 0, dataMax = Singleton<DataCenterHotfix>.Instance.Account.Count; i < dataMax; i++)
        {
            var role = Singleton<DataCenterHotfix>.Instance.Account[i];
            if (role.cdkey == uid)
            {
                PlayerDataHolder.accountId = role.cdkey;
                PlayerDataHolder.accountPwd = role.pass;
                break;
            }
        }

        // Runs before GAME_ENTER is dispatched, so listeners of that event run after the player
        // and item state have been reset.
        Manager<PlayerManager>.Instance.InitPlayer();

        Manager<ItemManager>.Instance.LoadFirstGetRecord(uid);

        // Empties the fast-equip table and then raises FAST_EQUIP with a null payload so listeners
        // redraw from the empty table.
        Manager<ItemManager>.Instance.FastEquipDict.Clear();

        Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.FAST_EQUIP, null);
        // The player entity may not exist yet; its effects are cleared only when it does.
        var entity = Manager<PlayerManager>.Instance.playerEntity;
        if (entity != null)
        {
            entity.characterEffectManager.ClearEffect();
        }

        OnEvent.Dispatch(ROLE_TYPE_EVENT.GAME_ENTER);

        // Redraws the small minimap only when MiniMapManager allows drawing at this point.
        if (Manager<MiniMapManager>.Instance.CanDrawMinimap)
        {
            Manager<MiniMapManager>.Instance.MiniMapGenerator.DrawMiniMap(MAP_MIN_TYPE.MINI);
        }

        //处理地图历史记录为空的bug
        if (string.IsNullOrEmpty(currentMapRoleUID))
        {
            // Only an empty value is replaced, so an existing map-role selection is kept across
            // character switches.
            currentMapRoleUID = PlayerDataHolder.MainPlayerUid;
        }

        // Task sorting is rebuilt last, after GAME_ENTER and the minimap update.
        Manager<TaskManager>.Instance.InitTaskSorts();


        return;
    }

    /// <summary>
    /// Echo replies carry the server clock; TimeManager takes it as the current server time.
    /// </summary>
    private void OnEchoCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_Echo>(data);
        var svrTime = msg.Time;
        TimeManager.SetServerTime(svrTime);
    }

    /// <summary>
    /// Plays the sound effect whose number the server sent.
    /// </summary>
    private void OnPlaySeCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_Playse>(data);
        var SeNo = msg.Seno;
        AudioUtil.Instance.PlaySE(SeNo);
    }

    /// <summary>
    /// Switches the global palette to the palette number given by the server.
    /// </summary>
    private void OnPaletteCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_Palette>(data);
        var palNumber = msg.Palnumber;
        var frameCnt = msg.FrameCnt;
        Palette.SetCurrent(palNumber);
    }


    /// <summary>
    /// Stores the position index the server assigned to character kUid, the value that SendPos
    /// requests, and refreshes PlayerData listeners for that uid only.
    /// </summary>
    private void OnPosCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_Pos>(data);
        var kUid = msg.KUid;
        var pos = msg.Pos;
        var playerData = PlayerDataHolder.GetPlayerFromUid(kUid);
        playerData.pos = pos;
        PlayerDataHolder.RefreshData(DataRefreshType.PlayerData, kUid);
    }

    /// <summary>
    /// Ignores the payload and answers by sending an action skill at the main player's current tile
    /// with skill number 13.
    /// </summary>
    private void OnFrontCharListCallback(byte[] data)
    {
        SendActionSkill(PlayerDataHolder.location.x,PlayerDataHolder.location.y,13);
    }

    /// <summary>
    /// Stores the server's flag bits as PROTO_CHAR_FS in etcFlag on the character's player data.
    /// The first such message, while firstFsFlag is true, initializes the system settings panel
    /// instead of raising a refresh; every later one raises an FS refresh for the uid.
    /// </summary>
    private void OnConfigCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_Config>(data);
        var kUid = msg.KUid;
        var flg = msg.Flg;
        var config = PlayerDataHolder.GetPlayerFromUid(kUid);
        config.etcFlag = ((PROTO_CHAR_FS)flg);
        if (PlayerDataHolder.firstFsFlag)
        {
            PlayerDataHolder.firstFsFlag = false;
            SystemSettingPanel.initSystem();
        }
        else
        {
            PlayerDataHolder.RefreshData(DataRefreshType.FS, kUid);
        }
    }

    /// <summary>
    /// Rebuilds the tech list of one skill slot. Every entry is first reset to a fresh
    /// Proto_TechData, then each tech in the message is written at its own Index, so slots the
    /// message leaves out end up empty. For example, with a techs array of length 10 and a message
    /// holding Index 0 and 3, only slots 0 and 3 are filled. Each tech.Index must fall within
    /// magicData.techs.
    /// </summary>
    private void OnUpdateTechCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_UpdateTech>(data);
        var kUid = msg.KUid;
        var skillIndex = msg.Skillindex;
        var techs = msg.Techs;
        var forgetInBatlle = msg.Bflg;
        var cflg = msg.Cflg;
        var dataDic = PlayerDataHolder.GetMagicDatasFromUid(kUid);


        // A skillIndex with no MagicData for this uid is ignored; unlike OnPlayerMagicCallback,
        // this handler creates no entry.
        if (dataDic.TryGetValue(skillIndex, out var magicData))
        {
            for (int i = 0, dataMax = magicData.techs.Length; i < dataMax; i++)
            {
                magicData.techs[i] = new Proto_TechData();
            }

            for (int i = 0, dataMax = techs.Count; i < dataMax; i++)
            {
                var tech = techs[i];
                magicData.techs[tech.Index] = tech;
            }

            // Bflg is stored as forgetInBatlle and Cflg as isCD.
            magicData.forgetInBatlle = forgetInBatlle;
            magicData.isCD = cflg;
        }

        return;
    }

    /// <summary>
    /// Updates or creates the skill entries of character kUid from the server list, creating a
    /// MagicData for each new index. It then recomputes emptySkillSlot from the skills in use and
    /// refreshes the magic and mission data for that uid.
    /// </summary>
    private void OnPlayerMagicCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_PlayerMagic>(data);
        var kUid = msg.KUid;
        var magics = msg.Magics;
        int index;
        for (int i = 0, dataMax = magics.Count; i < dataMax; i++)
        {
            var magic = magics[i];
            index =magic.Index;
            // A negative index ends processing, so entries after it in the same message are
            // skipped too.
            if (index < 0) break;
            if (!PlayerDataHolder.GetMagicDatasFromUid(kUid).TryGetValue(index, out var magicData))
            {
                magicData = new MagicData();
                PlayerDataHolder.GetMagicDatasFromUid(kUid)[index] = magicData;
            }

            magicData.index = index;
            magicData.skillId = magic.Id;
            // The boolean Use is stored as useFlag 1 or 0, the value the slot count below tests.
            if (!magic.Use)
            {
                magicData.useFlag = 0;
            }
            else
            {
                magicData.useFlag = 1;
            }

            magicData.name = magic.Name;
            magicData.level = magic.Level;
            magicData.Exp = magic.Exp;
            magicData.maxLevel = magic.Maxlevel;
            magicData.nextExp = magic.Nextexp;
            magicData.requireSlot = magic.Requireslot;
            magicData.operation = magic.Operation;
            magicData.consumption = magic.Fp;
            magicData.memo = magic.Memo;
            // The icon key is the skill id written as a string.
            magicData.Icon = magicData.skillId.ToString();
            // Requests the item recipe for a skill whose operation is 1, when the name is not
            // blank, or Exp is at least 0, or level is at least 0. For example, a blank name with
            // Exp -1 and level 0 still passes, because level 0 meets the level test.
            if (!string.IsNullOrWhiteSpace(magicData.name) || magicData.Exp >= 0 || magicData.level >= 0)
            {
                if (magicData.operation == 1)
                {
                    Manager<ItemManager>.Instance.SendItemRecipe(index,kUid);
                }
            }
        }

        // Sums requireSlot over the skills at indices 0 to 14 whose useFlag is 1; the free count
        // is 15 minus that sum. For example, three used skills needing 2, 3 and 1 slots give 15 -
        // 6 = 9.
        int designSlay = 0;
        for (int i = 0; i < 15; i++)
        {
            var magicData = PlayerDataHolder.GetMagicDatasFromUid(kUid)[i];
            if (magicData != null && magicData.useFlag == 1)
            {
                designSlay += magicData.requireSlot;
            }
        }

        PlayerDataHolder.GetPlayerFromUid(kUid).emptySkillSlot = 15 - designSlay;
        PlayerDataHolder.RefreshData(DataRefreshType.MagicData, kUid);
        // Missions are refreshed after the skill data changes, not only on a job change.
        MissionDataHolder.RefreshData(kUid);
        return;
    }

    /// <summary>
    /// Applies a batch of single-field updates to one character, where each item's Type says which
    /// field it carries and unknown types are ignored. Three flags collect the kinds of change, so
    /// each follow-up refresh runs at most once, after every field of the batch is in place. The
    /// PlayerData refresh at the end runs for every message, even an empty one.
    /// </summary>
    private void OnUpdatePlayerCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_UpdatePlayer>(data);
        var kUid = msg.KUid;
        var players = msg.Players;
        var playerData = PlayerDataHolder.GetPlayerFromUid(kUid);
        bool isNameChanged = false;
        bool isCurrencyChange = false;
        bool isChanged = false;
        for (int i = 0, dataMax = players.Count; i < dataMax; i++)
        {
            var player = players[i];
            //服务端更新玩家
            switch (player.Type)
            {
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_CDKEY:
                    playerData.Uid = player.Cdkey;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_HP:
                    playerData.hp = player.Hp;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MAXHP:
                    playerData.maxHp = player.Maxhp;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MP:
                    playerData.mp = player.Mp;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MAXMP:
                    playerData.maxMp = player.MaxMp;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_VITAL:
                    playerData.vital = player.Vital;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_VITAL2:
                    playerData.vital2 = player.Vital2;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_STR:
                    playerData.str = player.Str;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_STR2:
                    playerData.str2 = player.Str2;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_TGH:
                    playerData.tgh = player.Tgh;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_TGH2:
                    playerData.tgh2 = player.Tgh2;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_DEX:
                    playerData.dex = player.Dex;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_DEX2:
                    playerData.dex2 = player.Dex2;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MAGIC:
                    playerData.magic = player.Magic;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MAGIC2:
                    playerData.magic2 = player.Magic2;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MODSTAMINA:
                    playerData.ModStamina = player.ModStamina;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MODDEX:
                    playerData.ModDex = player.ModDex;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MODINTELLIGENCE:
                    playerData.ModIntelligence = player.ModIntelligence;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_EXP:
                    playerData.exp = player.Exp;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MAPEXP:
                    playerData.maxExp = player.MaxExp;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_LEVEL:
                    // Counts as a level change only when the stored level was non-zero and differs
                    // from the new one. For example, 0 to 5 (first load) does not count, while 5
                    // to 6 does. A level change sets both the name and currency flags, which
                    // refreshes currency listeners and, for the main player, the window title.
                    bool levelup = false;
                    if (playerData.level != 0 && playerData.level != player.Level)
                    {
                        levelup = true;
                    }

                    playerData.level = player.Level;
                    if (levelup)
                    {
                        isNameChanged = true;
                        isCurrencyChange = true;
                    }

                    // When the main player is at level 1, the name display option is forced to 2,
                    // both in the config and in the settings panel.
                    if (player.Level == 1 && kUid == PlayerDataHolder.MainPlayerUid)
                    {
                        GameConfig.systemConfig.displayNameSwitch = 2;
                        SystemSettingPanel.SetNameOption(2);
                    }

                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_ATTACKPOWER:
                    playerData.AttackPower = player.AttackPower;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_DEFENCEPOWER:
                    playerData.DefencePower = player.DefencePower;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_AGILITY:
                    playerData.Agility = player.Agility;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MAGICPOWER:
                    playerData.MagicPower = player.MagicPower;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_RECOVERY:
                    playerData.Recovery = player.Recovery;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_CHARM:
                    playerData.charm = player.Charm;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_FAME:
                    // Fame, job and job-ancestry changes set isChanged, which refreshes
                    // MissionDataHolder once after the batch.
                    if (playerData.fame != player.Fame)
                    {
                        isChanged = true;
                    }

                    playerData.fame = player.Fame;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_DAILYFAME:
                    playerData.DailyFame = player.DailyFame;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_EARTH:
                    playerData.earth = player.Earth;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_WATER:
                    playerData.water = player.Water;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_FIRE:
                    playerData.fire = player.Fire;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_WIND:
                    playerData.wind = player.Wind;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_JOB:
                    if (playerData.Job != player.Job)
                    {
                        isChanged = true;
                    }

                    playerData.Job = player.Job;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_JOB_ANCESTRY:
                    if (playerData.JobAncestry != player.Jobancestry)
                    {
                        isChanged = true;
                    }

                    playerData.JobAncestry = player.Jobancestry;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_JOBNAME:
                    playerData.JobName = player.JobName;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_JOBANCESTRYNAME:
                    playerData.JobAncestryName = player.JobAncestryName;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_TITLENAME:
                    playerData.titleName = player.TitleName;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_NAME:
                    // A name change only sets the flag here; the window title is rebuilt after the
                    // loop, once the level in the same batch is also applied.
                    if (playerData.name != player.Name)
                    {
                        isNameChanged = true;
                    }

                    playerData.name = player.Name;
                    //名称变化
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_HEADID:
                    playerData.headID = player.HeadID;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_CHATID:
                    playerData.chatID = player.ChatID;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_TITLEID:
                    playerData.titleID = player.TitleID;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_POINTVALUE:
                    playerData.pointvalue = player.Pointvalue;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_GMMODE:
                    playerData.gmMode = player.GmMode;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MODCRITICAL:
                    playerData.ModCritical = player.ModCritical;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MODCOUNTER:
                    playerData.ModCounter = player.ModCounter;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MODHITRATE:
                    playerData.ModHitRate = player.ModHitRate;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MODAVOID:
                    playerData.ModAvoid = player.ModAvoid;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_POISON:
                    playerData.Poison = player.Poison;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_SLEEP:
                    playerData.Sleep = player.Sleep;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_STONE:
                    playerData.Stone = player.Stone;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_DRUNK:
                    playerData.Drunk = player.Drunk;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_CONFUSION:
                    playerData.Confusion = player.Confusion;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_AMNESIA:
                    playerData.Amnesia = player.Amnesia;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_DUELPOINT:
                    playerData.DuelPoint = player.DuelPoint;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_INJURY:
                    playerData.Injury = player.Injury;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_TRIBE:
                    playerData.Tribe = player.Tribe;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_PENALTY:
                    playerData.Penalty = player.Penalty;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_BPNUM:
                    playerData.bpNum = player.BpNum;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_BPUSE:
                    playerData.bpUse = player.BpUse;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_AVATARID:
                    playerData.avatarID = player.AvatarID;
                    // The avatar id is also stored as baseAnimid, cast to uint.
                    playerData.baseAnimid = (uint)player.AvatarID;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_HAVESKILLLIMIT:
                    playerData.HaveSkillLimit = player.HaveSkillLimit;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_WALKSPEED:
                    // For the main player, Running is true only when walkSpeed is above 100 (120
                    // runs, 100 does not), and SPRINT_STATUS tells chat listeners the new state.
                    // PartyInfo is refreshed for any uid.
                    playerData.walkSpeed = player.WalkSpeed;
                    if (kUid == PlayerDataHolder.MainPlayerUid)
                    {
                        var mainEntity = Manager<PlayerManager>.Instance.playerEntity;
                        mainEntity.Running = playerData.walkSpeed > 100;
                        Manager<ChatManager>.Instance.OnEvent.Dispatch(CHAT_TYPE_EVENT.SPRINT_STATUS,
                            mainEntity.Running);
                    }

                    PlayerDataHolder.RefreshData(DataRefreshType.PartyInfo, kUid);
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_OBJINDEX:
                    playerData.objindex = player.Objindex;
                    // The object index is also registered with TeamManager for this uid, as
                    // OnServerInfoCallback does.
                    Manager<TeamManager>.Instance.AddMulitObjindex(kUid, player.Objindex);
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_ENCOUNTERSTATUS:
                    playerData.encounterStatus = player.EncounterStatus;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MAGICSTR:
                    playerData.magicStr = player.MagicStr;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MAGICRESISTANCE:
                    playerData.magicResistance = player.MagicResistance;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_ITEMGRIDNUM:
                    playerData.itemGridNum = player.ItemGridNum;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_LOCKFLAG:
                    playerData.lockFlag = player.LockFlag;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_OFFLINETIME:
                    playerData.offLineTime = player.OffLineTime;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_HPPOND:
                    playerData.hpPond = player.HpPond;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MPPOND:
                    playerData.mpPond = player.MpPond;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_VALIDATIONFLAG:
                    playerData.validationFlag = player.ValidationFlag;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_FAMILYNAME:
                    playerData.familyName = player.FamilyName;
                    // Every family-name update, for any uid, also calls
                    // FamilyManager.OnPlayerQuitFamily for that uid.
                    Manager<FamilyManager>.Instance.OnPlayerQuitFamily(kUid);
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_FAMILYJOB:
                    playerData.familyJob = player.FamilyJob;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_FAMILYBADGE:
                    playerData.familyBadge = player.FamilyBadge;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_FAMILYID:
                    playerData.familyId = player.FamilyId;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_GOLD:
                    // Each currency-type field sets isCurrencyChange, so one Currency refresh
                    // covers a batch that changes several of them.
                    playerData.gold = player.Gold;
                    isCurrencyChange = true;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_UNBIND_MAGIC_COIN:
                    playerData.unBindGold = player.UnbindMagicCoin;
                    isCurrencyChange = true;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_VIGOR:
                    playerData.vigor = player.Vigor;
                    isCurrencyChange = true;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_AREA_WORK_MIN:
                    playerData.areaTime = player.Areamin;
                    isCurrencyChange = true;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_CRYSTAL:
                    playerData.crystal = player.Crystal;
                    isCurrencyChange = true;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_LOCKCRYSTAL:
                    playerData.lockCrystal = player.LockCrystal;
                    isCurrencyChange = true;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_DAYVIGOR:
                    playerData.dayVigor = player.DayVigor;
                    isCurrencyChange = true;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_VIGORCOUNT:
                    playerData.vigorCount = player.VigorCount;
                    isCurrencyChange = true;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MAPID:
                    playerData.mapId = player.MapId;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_FLOOR:
                    playerData.floor = player.Floor;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_SHAREPOINT:
                    playerData.integralNum = player.SharePoint;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_SKINID:
                    playerData.skinId = player.SkinId;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_VIPCARD:
                    playerData.vipCard = player.Vipcard;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_DOWNLOAD:
                    playerData.downloadResAward = player.Download;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_HEADDRESS:
                    // The image ids arrive as signed values and are stored as uint animation ids.
                    playerData.headDress = (uint)player.HeadDress;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_WEAPONIMAGE:
                    playerData.weaponsAnimid = (uint)player.WeaponImage;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_BASEIMAGE:
                    playerData.animationDataID = (uint)player.BaseImage;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_RIDESKIN:
                    playerData.RideSkinId = player.RideSkin;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_STONEITEM:
                    playerData.petResetItemNum = player.Stoneitem;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_ROLEHALO:
                    playerData.RoleHole = player.RoleHalo;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_REBIRTHVIEW:
                    playerData.ReBirthView = player.ReBirthView;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_MAGICCORE:
                    playerData.MagicCore = player.MagicCore;
                    isCurrencyChange = true;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_BTSPEEDFLG:
                    // Any non-zero SpeedFlg means speed-up is on.
                    playerData.SpeedUp = player.SpeedFlg != 0;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_PRIVILEGE_TIME:
                    playerData.MonthCardTime = player.PrivilegeTime;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_SUPREME_TIME:
                    playerData.PlayCardTime = player.SupremeTime;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_KEY_MCZS:
                    playerData.keyMczx = player.Keymczx;
                    isCurrencyChange = true;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_REPOISON:
                    playerData.Repoison = player.Repoison;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_RESLEEP:
                    playerData.Resleep = player.Resleep;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_RESTONE:
                    playerData.Restone = player.Restone;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_REDRUNK:
                    playerData.Redrunk = player.Redrunk;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_RECONFUSION:
                    playerData.Reconfusion = player.Reconfusion;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_REAMNESIA:
                    playerData.Reamnesia = player.Reamnesia;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_RECRITICAL:
                    playerData.Recritical = player.Recritical;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_FAMILY_CONTRIBUTE:
                    playerData.FamilyContribute = player.FamilyContribute;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_JOBRANK:
                    playerData.jobRank = player.JobRank;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_BETACOIN:
                    playerData.testCommemorativeCoin = player.BetaCoin;
                    break;
                case PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_FLURRY_GOLD:
                    playerData.FlurryScore = player.FlurryGold;
                    break;
                default:
                    break;
            }
        }

        // Runs after the whole batch, so several job or fame items in one message trigger a single
        // mission refresh.
        if (isChanged)
        {
            //派发职业变化
            MissionDataHolder.RefreshData(kUid);
        }

        if (isCurrencyChange)
        {
            //货币变化
            PlayerDataHolder.RefreshData(DataRefreshType.Currency, kUid);
        }

        if (isNameChanged)
        {
            // Only the main player's name or level changes the window title. The title takes the
            // product name, the server name, the name and the level from
            // PlayerDataHolder.playerData, in the form "{product} {server} {name} Lv.{level}".
            if (kUid == PlayerDataHolder.MainPlayerUid)
            {
                AppManager.SetWindowTitle(string.Format("{0} {1} {2} Lv.{3}",
                    UnityEngine.Application.productName, PlayerDataHolder.currentServerInfo.name,
                    PlayerDataHolder.playerData.name, PlayerDataHolder.playerData.level));
            }
        }

        PlayerDataHolder.RefreshData(DataRefreshType.PlayerData, kUid);
        return;
    }

    /// <summary>
    /// Stores the character's server object index, and registers it with TeamManager. It drops any
    /// entity already held under that index in EntityContainer, then sets the server number, the
    /// server clock and TimeManager.adjustTime.
    /// </summary>
    private void OnServerInfoCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_ServerInfo>(data);

        var kUid = msg.KUid;
        var objIndex = msg.Objindex;
        var serverTime = msg.Servertime;
        var serverNumber = msg.Servernumber;
        var adjustTime = msg.AdjustTime;


        var playerData = PlayerDataHolder.GetPlayerFromUid(kUid);
        playerData.objindex = objIndex;
        Manager<TeamManager>.Instance.AddMulitObjindex(kUid, objIndex);

        // Removes whatever entity EntityContainer holds under this object index.
        EntityContainer.Remove(objIndex);

        PlayerDataHolder.serverNumber = serverNumber;
        TimeManager.SetServerTime(serverTime);
        TimeManager.adjustTime = adjustTime;
    }

    /// <summary>
    /// Takes the server's authoritative tile and facing for the main player entity. Both the server
    /// location and the local location are overwritten. The entity is corrected only when its tile
    /// or direction actually differs, and nothing happens when no player entity exists yet.
    /// </summary>
    private void OnWalkCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_Walk>(data);
        var x = msg.X;
        var y = msg.Y;
        // The direction arrives as an integer; it is narrowed to a byte and then cast to
        // Direction.
        Direction direction = (Direction)(byte)(msg.Direction);
        var entity = Manager<PlayerManager>.Instance.playerEntity;
        if (entity != null)
        {
            Vector2Int location = new Vector2Int(x, y);
            PlayerDataHolder.serverLocation = location;
            PlayerDataHolder.location = location;
            if (entity.location != location)
            {
                Manager<PlayerManager>.Instance.playerEntity.CorrectLocation(location);
            }

            if (entity.direction != direction)
            {
                Manager<PlayerManager>.Instance.playerEntity.direction = direction;
            }
        }

        return;
    }

    /// <summary>
    /// Crystal replies are received and discarded; nothing is stored or dispatched.
    /// </summary>
    private void OnCrystalCallback(byte[] data)
    {
    }

    /// <summary>
    /// Forwards the decoded skill list to listeners unchanged.
    /// </summary>
    private void OnPlayerSkillsCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_PlayerSkills>(data);
        OnEvent.Dispatch(ROLE_TYPE_EVENT.PLAYER_SKILLS, msg);
    }

    /// <summary>
    /// Chooses the action from the message's Type string. "血魔池状态" only stores the pool maximum. The
    /// two item-fetch types store the maximum and open HpMpAddPanel, passing 0 for "获取血池道具" and 1
    /// otherwise; if that panel is already open they raise HPMPADD, without the 0/1 value. "血魔池记录"
    /// opens or updates HpMpNoticePanel, and "血魔池设置" reaches listeners only while
    /// SystemSettingPanel is open. Any other type is ignored.
    /// </summary>
    private void OnHpFpCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_HpFp>(data);
        var type = msg.Type;
        if (type == "血魔池状态")
        {
            PlayerDataHolder.HpMpPoolMax = msg.Max;
            return;
        }
        else if (type == "获取血池道具" || type == "获取魔池道具")
        {
            var hpMpAdd = UIManager.GetUIPanel<HpMpAddPanel>();
            PlayerDataHolder.HpMpPoolMax = msg.Max;
            int isHp = type == "获取血池道具" ? 0 : 1;
            if (hpMpAdd.eUIState == EUIState.Opened)
            {
                OnEvent.Dispatch(ROLE_TYPE_EVENT.HPMPADD, msg);
            }
            else
            {
                hpMpAdd.Open(msg, isHp);
            }
        }
        else if (type == "血魔池记录")
        {
            var hpMpNoticePanel = UIManager.GetUIPanel<HpMpNoticePanel>();
            if (hpMpNoticePanel.eUIState == EUIState.Opened)
            {
                OnEvent.Dispatch(ROLE_TYPE_EVENT.HPFP, msg);
            }
            else
            {
                hpMpNoticePanel.Open(msg);
            }
        }
        else if (type == "血魔池设置")
        {
            var systemSettingPanel = UIManager.GetUIPanel<SystemSettingPanel>();
            if (systemSettingPanel.eUIState == EUIState.Opened)
            {
                OnEvent.Dispatch(ROLE_TYPE_EVENT.HPFP, msg);
            }
        }
    }

    /// <summary>
    /// Risk-control replies go straight to listeners as OTHER_CODE events.
    /// </summary>
    private void OnOtherCodeCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_RiskControl>(data);
        OnEvent.Dispatch(ROLE_TYPE_EVENT.OTHER_CODE, msg);
    }

    /// <summary>
    /// Nearby-list replies go straight to listeners as NEARBY events.
    /// </summary>
    private void OnNearbyCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_Nearby>(data);
        OnEvent.Dispatch(ROLE_TYPE_EVENT.NEARBY, msg);
    }

    /// <summary>
    /// Caches the latest buff message per uid, copies its card and drop-switch fields onto that
    /// character's player data, and raises PLAYER_BUFF. The payload is the uid string, not the
    /// message, so listeners read the data back from m_buffInfo or the player data.
    /// </summary>
    private void OnPlayerBuffCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_PlayerBuff>(data);
        var kUid = msg.KUid;

        if (m_buffInfo.ContainsKey(kUid))
        {
            m_buffInfo[kUid] = msg;
        }
        else
        {
            m_buffInfo.Add(kUid, msg);
        }

        var buffInfo = PlayerDataHolder.GetPlayerFromUid(msg.KUid);
        buffInfo.cardGold = msg.Gold;
        buffInfo.cardStatus = msg.Fervertype;
        buffInfo.cardTime = msg.Fervertime;
        buffInfo.dropMagicStoneSwitch = msg.Moshi;

        OnEvent.Dispatch(ROLE_TYPE_EVENT.PLAYER_BUFF, msg.KUid);
    }

    /// <summary>
    /// The whole player-info message is handed to PlayerDataHolder.QueryCharacterInfo.
    /// </summary>
    private void OnQueryCharacterCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_PlayerInfo>(data);
        PlayerDataHolder.QueryCharacterInfo(msg);
    }

    /// <summary>
    /// A "使用治疗结果" reply reaches listeners only while PlayerInfoPanel is open and is dropped
    /// otherwise. Every other type opens SelectPanel from PLAYERINFO, or raises SELECT_OBJ when
    /// that panel is already open.
    /// </summary>
    private void OnSelectObjCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_SelectObj>(data);
        var type = msg.Type;
        if (type == "使用治疗结果")
        {
            var playerInfoPanel = UIManager.GetUIPanel<PlayerInfoPanel>();
            if (playerInfoPanel.eUIState == EUIState.Opened)
            {
                OnEvent.Dispatch(ROLE_TYPE_EVENT.UPDATE_INJURY, msg);
            }
        }
        else
        {
            var selectPanel = UIManager.GetUIPanel<SelectPanel>();
            if (selectPanel.eUIState == EUIState.Opened)
            {
                OnEvent.Dispatch(ROLE_TYPE_EVENT.SELECT_OBJ, msg);
            }
            else
            {
                selectPanel.Open(SELECTPANEL_OPEN_FROM.PLAYERINFO, msg);
            }
        }
    }

    /// <summary>
    /// Only the Channel value is copied into the per-uid config.
    /// </summary>
    private void OnPlayerConfigCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_PlayerFlg>(data);
        var kUid = msg.KUid;
        var config = PlayerDataHolder.GetConfigFromUid(kUid);
        config.Channel = msg.Channel;
    }

    /// <summary>
    /// Applies the server's position fix only to the main player; messages for other uids are
    /// ignored. Both the server location and the local location are set, and the entity is
    /// corrected without checking whether it already stands there.
    /// </summary>
    private void OnPlayerFixPosCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_PlayerFixPos>(data);
        if (msg.KUid == PlayerDataHolder.MainPlayerUid)
        {
            PlayerDataHolder.serverLocation = new Vector2Int(msg.X, msg.Y);
            PlayerDataHolder.location = PlayerDataHolder.serverLocation;
            Manager<PlayerManager>.Instance.playerEntity.CorrectLocation(PlayerDataHolder.location);
        }
    }

    /// <summary>
    /// Opens buyVigorPanel with the reply, or raises BUY_VIGOR when the panel is already open.
    /// </summary>
    private void OnVigorCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_Vigor>(data);
        var buyVigorPanel = UIManager.GetUIPanel<buyVigorPanel>();
        if (buyVigorPanel.eUIState == EUIState.Opened)
        {
            OnEvent.Dispatch(ROLE_TYPE_EVENT.BUY_VIGOR, msg);
        }
        else
        {
            buyVigorPanel.Open(msg.KUid, msg);
        }
    }

    /// <summary>
    /// Caches the personal bank reply per uid and then routes it according to where the bank was
    /// opened from. An empty Type skips the cache but is still routed. On the backpack route
    /// nothing happens while BackPackPanel is closed. On the pet route only three types pass.
    /// Otherwise OpenWindow "Bank" opens BankPanel if it is closed, and any other value updates it
    /// only while it is open.
    /// </summary>
    private void OnPersonalBankCallBack(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_Bank>(data);
        if (!string.IsNullOrEmpty(msg.Type))
        {
            {
                // GetBankDataByUid returns null for an unseen uid; the inner dictionary is created
                // and added here.
                var dataDic = GetBankDataByUid(msg.KUid);
                if (dataDic == null)
                {
                    dataDic = new Dictionary<string, Proto_SC_Bank>();
                    bankData.Add(msg.KUid, dataDic);
                }

                // Other types, such as "宠物信息" or "仓库信息", are routed below but never cached.
                if (msg.Type == "更新魔币" || msg.Type == "更新道具" || msg.Type == "更新宠物")
                {
                    dataDic[msg.Type] = msg;
                }
            }
        }

        if (OpenBankFromBag)
        {
            var backPackPanel = UIManager.GetUIPanel<BackPackPanel>();
            if (backPackPanel.eUIState == EUIState.Opened)
            {
                // While the backpack's warehouse part is not ready, the reply opens it instead of
                // dispatching, and the reply itself is not forwarded.
                if (backPackPanel.IsWHReady)
                {
                    OnEvent.Dispatch(ROLE_TYPE_EVENT.BANK_MESSAGE, msg);
                }
                else
                {
                    backPackPanel.OpenWareHouse();
                }
            }
        }
        else if (OpenBankFromPet)
        {
            if (msg.Type == "更新宠物" || msg.Type == "宠物信息" || msg.Type == "仓库信息")
            {
                var petStoragePanel = UIManager.GetUIPanel<PetStoragePanel>();
                if (petStoragePanel.eUIState == EUIState.Opened)
                {
                    OnEvent.Dispatch(ROLE_TYPE_EVENT.BANK_MESSAGE, msg);
                }
                else
                {
                    petStoragePanel.Open(msg.KUid, msg);
                }
            }
        }
        else
        {
            var bankPanel = UIManager.GetUIPanel<BankPanel>();
            if (msg.OpenWindow == "Bank")
            {
                if (bankPanel.eUIState != EUIState.Opened)
                {
                    bankPanel.Open(msg, BANK_TYPE.PERSONAL_BANK);
                }
            }
            else
            {
                if (bankPanel.eUIState == EUIState.Opened)
                {
                    OnEvent.Dispatch(ROLE_TYPE_EVENT.BANK_MESSAGE, msg);
                }
            }
        }

        return;
    }

    /// <summary>
    /// Stores the remaining repair count for the character. For the "战斗修复" type it first raises
    /// FORCE_EXIT on BattleManager, and then has BattleRelpayManager send the battle data.
    /// </summary>
    private void OnRepairBattleTimeCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_RepairBattle>(data);
        var kUid = msg.KUid;
        var times = msg.Times;
        var curType = msg.Type;
        var playerData = PlayerDataHolder.GetPlayerFromUid(kUid);
        playerData.repairBattle = times;
        if (curType == "战斗修复")
        {
            Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.FORCE_EXIT);
            Manager<BattleRelpayManager>.Instance.SendBattleData();
        }
    }

    /// <summary>
    /// Follows the same flow as OnPersonalBankCallBack with two differences. The cache is the
    /// single account-wide dictionary, and on the backpack route the reply is dispatched as
    /// ACCOUNT_BANK without checking BackPackPanel's state.
    /// </summary>
    private void OnAccountBankCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_Bank>(data);
        if (!string.IsNullOrEmpty(msg.Type))
        {
            {
                if (msg.Type == "更新魔币" || msg.Type == "更新道具" || msg.Type == "更新宠物")
                {
                    accountBankData[msg.Type] = msg;
                }
            }
        }

        if (OpenBankFromBag)
        {
            OnEvent.Dispatch(ROLE_TYPE_EVENT.ACCOUNT_BANK, msg);
        }
        else if (OpenBankFromPet)
        {
            if (msg.Type == "更新宠物" || msg.Type == "宠物信息" || msg.Type == "仓库信息")
            {
                var petStoragePanel = UIManager.GetUIPanel<PetStoragePanel>();
                if (petStoragePanel.eUIState == EUIState.Opened)
                {
                    OnEvent.Dispatch(ROLE_TYPE_EVENT.ACCOUNT_BANK, msg);
                }
                else
                {
                    petStoragePanel.Open(msg.KUid, msg);
                }
            }
        }
        else
        {
            var bankPanel = UIManager.GetUIPanel<BankPanel>();
            if (msg.OpenWindow == "Bank")
            {
                if (bankPanel.eUIState != EUIState.Opened)
                {
                    bankPanel.Open(msg, BANK_TYPE.ACCOUNT_BANK);
                }
            }
            else
            {
                if (bankPanel.eUIState == EUIState.Opened)
                {
                    OnEvent.Dispatch(ROLE_TYPE_EVENT.ACCOUNT_BANK, msg);
                }
            }
        }

        return;
    }

    /// <summary>
    /// Job-switch replies reach listeners only while RoleInfoPanel is open; otherwise they are
    /// dropped.
    /// </summary>
    private void OnChangeJobCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_JobSwitch>(data);
        var roleInfoPanel = UIManager.GetUIPanel<RoleInfoPanel>();
        if (roleInfoPanel.eUIState == EUIState.Opened)
        {
            OnEvent.Dispatch(ROLE_TYPE_EVENT.CHANGE_JOB, msg);
        }
    }


    /// <summary>
    /// Asks for the "活力信息" vigor data of uid; OnVigorCallback handles the reply.
    /// </summary>
    public void SendOpenVigor(string uid)
    {
        var msg = new Proto_CS_Vigor();
        msg.Type = "活力信息";
        msg.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_VIGOR_FUNC, msg);
    }

    /// <summary>
    /// Sends the four strings unchanged; the reply's Type decides how OnSelectObjCallback routes
    /// it.
    /// </summary>
    public void SendSelectObj(string type, string index, string append1, string append2)
    {
        var msg = new Proto_CS_SelectObj();
        msg.Type = type;
        msg.Index = index;
        msg.Append1 = append1;
        msg.Append2 = append2;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_SELECTOBJ_FUNC, msg);
    }

    /// <summary>
    /// With ids null the Ids list is sent empty; otherwise every id is appended in order.
    /// </summary>
    public void SendNearby(string type, List<int> ids = null)
    {
        var msg = new Proto_CS_Nearby();
        msg.Type = type;
        if (ids != null)
        {
            msg.Ids.AddRange(ids);
        }

        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_NEARBY_FUNC, msg);
    }

    /// <summary>
    /// Uses the LSSPROTO_RISK_CONTROL id; the reply comes back through OnOtherCodeCallback.
    /// </summary>
    public void SendOtherCode(string type, string code)
    {
        var msg = new Proto_CS_RiskControl();
        msg.Type = type;
        msg.Code = code;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_RISK_CONTROL, msg);
    }

    /// <summary>
    /// Item variant: sets item id, bag type and pile count. Rate is left unset here, while the
    /// other overload sets only Rate.
    /// </summary>
    public void SendHpFp(string type, int itemId, int num, int bagType, string uid)
    {
        var msg = new Proto_CS_HpFp();
        msg.Type = type;
        msg.ItemId = itemId;
        msg.BagType = bagType;
        msg.Pile = num;
        msg.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_HPFP_FUNC, msg);
    }

    /// <summary>
    /// Status or setting variant; rate defaults to 0 and no item fields are set.
    /// </summary>
    public void SendHpFp(string type, string uid, int rate = 0)
    {
        var msg = new Proto_CS_HpFp();
        msg.Type = type;
        msg.Rate = rate;
        msg.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_HPFP_FUNC, msg);
    }

    /// <summary>
    /// Requests the pool status; the reply only updates PlayerDataHolder.HpMpPoolMax.
    /// </summary>
    public void OpenHpMpPool(string uid)
    {
        SendHpFp("血魔池状态", uid);
    }

    /// <summary>
    /// Requests the "血魔池记录" log; the reply opens or updates HpMpNoticePanel.
    /// </summary>
    public void OpenHpMpLog(string uid)
    {
        var msg = new Proto_CS_HpFp();
        msg.Type = "血魔池记录";
        msg.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_HPFP_FUNC, msg);
    }

    /// <summary>
    /// The reply is forwarded as a PLAYER_SKILLS event.
    /// </summary>
    public void SendPlayerSkills(string type, string uid)
    {
        var msg = new Proto_CS_PlayerSkills();
        msg.Type = type;
        msg.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_PLAYER_SKILLS_FUNC, msg);
    }


    /// <summary>
    /// Requests "水晶数据"; its reply reaches OnCrystalCallback, which does nothing with it.
    /// </summary>
    public void OpenCrystal(string uid)
    {
        SendCrystal("水晶数据", uid);
    }

    /// <summary>
    /// Element variant: the four element amounts default to 0, and ExpItemType is not set.
    /// </summary>
    public void SendCrystal(string type, string uid, int earth = 0, int water = 0, int fire = 0, int wind = 0)
    {
        var msg = new Proto_CS_Crystal();
        msg.Type = type;
        msg.Earth = earth;
        msg.Water = water;
        msg.Fire = fire;
        msg.Wind = wind;
        msg.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_CRYSTAL_FUNC, msg);
    }

    /// <summary>
    /// Exp-item variant: sets only ExpItemType, leaving the element amounts unset.
    /// </summary>
    public void SendCrystal(string type, int expIndex, string uid)
    {
        var msg = new Proto_CS_Crystal();
        msg.Type = type;
        msg.ExpItemType = expIndex;
        msg.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_CRYSTAL_FUNC, msg);
    }

    /// <summary>
    /// Uses the LSSPROTO_CUSTOMER_FUNC id; OnInit registers no handler for it.
    /// </summary>
    public void SendCustomer(string type)
    {
        var msg = new Proto_CS_Customer();
        msg.Type = type;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_CUSTOMER_FUNC, msg);
    }

    /// <summary>
    /// Requests the "客服地址" value through SendCustomer.
    /// </summary>
    public void OpenCustomer()
    {
        SendCustomer("客服地址");
    }

    /// <summary>
    /// Walk requests are dropped while in battle, with no message or error. The direction goes out
    /// as a string, while OnWalkCallback receives it back as an integer.
    /// </summary>
    public void SendWalk(int x, int y, string direction)
    {
        if (BattleDataHolder.IsInBattle)
        {
            return;
        }

        var msg = new Proto_CS_Walk();
        msg.X = x;
        msg.Y = y;
        msg.Direction = direction;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_WALK_FUNC, msg);
    }

    public void SendMapEvent(MapEventType eventid, int seqno, int x, int y, int dir)
    {
        var msg = new Proto_CS_MapEvent();
        // The MapEventType value is sent as its underlying int.
        msg.Event = (int)eventid;
        msg.Seqno = seqno;
        msg.X = x;
        msg.Y = y;
        msg.Dir = dir;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_MAP_EVENT_FUNC, msg);
    }

    /// <summary>
    /// Requests map data for the rectangle from (x1, y1) to (x2, y2) on the given map id and floor.
    /// </summary>
    public void SendMap(int id, int floor, int x1, int y1, int x2, int y2)
    {
        var msg = new Proto_CS_MapInfo();
        msg.Id = id;
        msg.Floor = floor;
        msg.X1 = x1;
        msg.Y1 = y1;
        msg.X2 = x2;
        msg.Y2 = y2;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_MAP_FUNC, msg);
    }

    public void SendPlayerUpdate(int id)
    {
        // Does nothing until NetManager reports the client as logged in.
        if (!NetManager.Instance.IsClientLogin)
        {
            return;
        }

        var msg = new Proto_CS_UpdatePlayer();
        msg.Id = id;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC, msg);
    }

    /// <summary>
    /// The reply arrives in OnConfigCallback, which stores the flags in etcFlag.
    /// </summary>
    public void SendConfig(int flg, string uid)
    {
        var msg = new Proto_CS_Config();
        msg.Flg = flg;
        msg.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_CONFIG_FUNC, msg);
    }

    /// <summary>
    /// Also sent with skill number 13 at the main player's tile whenever a front-character-list
    /// message arrives.
    /// </summary>
    public void SendActionSkill(int x, int y, int skillno)
    {
        var msg = new Proto_CS_ActionSkill();
        msg.X = x;
        msg.Y = y;
        msg.Skillno = skillno;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_ACTION_SKILL_FUNC, msg);
    }

    public void SendAction(int x, int y, int action, string kuid = "")
    {
        var msg = new Proto_CS_Action();
        msg.X = x;
        msg.Y = y;
        msg.Actionno = action;
        // An empty or null kuid falls back to the main player uid.
        msg.KUid = string.IsNullOrEmpty(kuid) ? PlayerDataHolder.MainPlayerUid : kuid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_ACTION_FUNC, msg);
    }

    /// <summary>
    /// Sends the source skill and tech indices together with the target index for character kuid.
    /// </summary>
    public void SendUseTech(int haveskillindex, int havetechindex, int toindex, string kuid)
    {
        var msg = new Proto_CS_UseTech();
        msg.Haveskillindex = haveskillindex;
        msg.Havetechindex = havetechindex;
        msg.Toindex = toindex;
        msg.KUid = kuid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_USE_TECH_FUNC, msg);
    }

    /// <summary>
    /// The reply raises SKILL_EXCHANGE with a null payload, so listeners must fetch the updated
    /// skills themselves.
    /// </summary>
    public void SendSkillExchange(int fromindex, int toindex, string uid)
    {
        var msg = new Proto_CS_SkillExchange();
        msg.Srcindex = fromindex;
        msg.Dstindex = toindex;
        msg.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_SKILL_EXCHANGE_FUNC, msg);
    }

    /// <summary>
    /// The answer comes back through OnPosCallback, which stores the position on the player data.
    /// </summary>
    public void SendPos(int index, string KUid)
    {
        var msg = new Proto_CS_Pos();
        msg.Pos = index;
        msg.KUid = KUid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_POS_FUNC, msg);
    }

    /// <summary>
    /// Data, callback name and uid are sent as given; both optional strings default to empty.
    /// </summary>
    public void SendMenu(int func, string data, string Kuid = "", string callfunc = "")
    {
        var msg = new Proto_CS_Menu();
        msg.Func = func;
        msg.Data = data;
        msg.Callbackfunc = callfunc;
        msg.KUid = Kuid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_MENU_FUNC, msg);
    }


    /// <summary>
    /// All the point requests below share LSSPROTO_PLAYER_POING_FUNC and differ only in the fields
    /// they set; the caller's Type string tells the server what to do. Every reply goes to
    /// OnBPCallBack.
    /// </summary>
    public void SendResetBp(string rType, string KUid)
    {
        var msg = new Proto_CS_PlayerPoint();
        msg.Type = rType;
        msg.KUid = KUid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_PLAYER_POING_FUNC, msg);
    }

    /// <summary>
    /// Carries one change per attribute; the caller's Type decides whether the server treats it as
    /// adding or removing points.
    /// </summary>
    public void SendAddOrCutBp(string rType, int vital, int str, int tgh, int quick, int magic, string KUid)
    {
        var msg = new Proto_CS_PlayerPoint();
        msg.Type = rType;
        msg.Vital = vital;
        msg.Str = str;
        msg.Tgh = tgh;
        msg.Quick = quick;
        msg.Magic = magic;
        msg.KUid = KUid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_PLAYER_POING_FUNC, msg);
    }

    /// <summary>
    /// Sends the four element values along with the caller's Type.
    /// </summary>
    public void SendResetAttr(string rType, int rEarth, int rWater, int rFire, int rWind, string KUid)
    {
        var msg = new Proto_CS_PlayerPoint();
        msg.Type = rType;
        msg.KUid = KUid;
        msg.Earth = rEarth;
        msg.Water = rWater;
        msg.Fire = rFire;
        msg.Wind = rWind;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_PLAYER_POING_FUNC, msg);
    }

    /// <summary>
    /// Selects a point set by index through Bpindex.
    /// </summary>
    public void SendQieHuanBP(string rType, int rIndex, string KUid)
    {
        var msg = new Proto_CS_PlayerPoint();
        msg.Type = rType;
        msg.Bpindex = rIndex;
        msg.KUid = KUid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_PLAYER_POING_FUNC, msg);
    }

    /// <summary>
    /// Sends only the caller's Type and uid, the same fields as SendResetBp and SendChongZhiBP.
    /// </summary>
    public void SendKaiTongBP(string rType, string KUid)
    {
        var msg = new Proto_CS_PlayerPoint();
        msg.Type = rType;
        msg.KUid = KUid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_PLAYER_POING_FUNC, msg);
    }

    /// <summary>
    /// Sends the new name in Name under the caller's Type.
    /// </summary>
    public void SendChangeName(string rType, string rName, string KUid)
    {
        var msg = new Proto_CS_PlayerPoint();
        msg.Type = rType;
        msg.Name = rName;
        msg.KUid = KUid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_PLAYER_POING_FUNC, msg);
    }

    public void SendChongZhiBP(string rType, string KUid)
    {
        var msg = new Proto_CS_PlayerPoint();
        msg.Type = rType;
        msg.KUid = KUid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_PLAYER_POING_FUNC, msg);
    }

    /// <summary>
    /// Uses the fixed type "获取BP名字"; no index or name is sent.
    /// </summary>
    public void SendGetBPName(string KUid)
    {
        var msg = new Proto_CS_PlayerPoint();
        msg.Type = "获取BP名字";
        msg.KUid = KUid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_PLAYER_POING_FUNC, msg);
    }

    /// <summary>
    /// Uses the fixed type "修改BP名字" with the set index and its new name.
    /// </summary>
    public void SendChangeBPName(string kuid, int index, string name)
    {
        var msg = new Proto_CS_PlayerPoint();
        msg.Type = "修改BP名字";
        msg.Bpindex = index;
        msg.Name = name;
        msg.KUid = kuid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_PLAYER_POING_FUNC, msg);
    }

    /// <summary>
    /// Every point reply, whatever the request, reaches listeners as one BP_EVENT with the decoded
    /// message.
    /// </summary>
    private void OnBPCallBack(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_PlayerPoint>(data);
        OnEvent.Dispatch(ROLE_TYPE_EVENT.BP_EVENT, msg);
    }

    /// <summary>
    /// Sends a lock message built entirely by the caller, without changing it.
    /// </summary>
    public void SendSecurityInfo(Proto_CS_Lock info)
    {
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_LOCK_FUNC, info);
    }

    /// <summary>
    /// paswd defaults to 0 when the call only needs a type and uid.
    /// </summary>
    public void SendCentralControlCode(string type, string uid, int paswd = 0)
    {
        var msg = new Proto_CS_Lock();
        msg.Type = type;
        msg.PassWd = paswd;
        msg.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_LOCK_FUNC, msg);
    }

    /// <summary>
    /// The reply is decoded, but listeners receive null.
    /// </summary>
    private void OnSkillExchangeCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_SkillExchange>(data);
        OnEvent.Dispatch(ROLE_TYPE_EVENT.SKILL_EXCHANGE, null);
    }

    /// <summary>
    /// During battle, only "存道具" and "存宠物" are refused, each with its own tip; every other type is
    /// still sent. banktype chooses the personal or account message id, and any other BANK_TYPE
    /// value sends nothing.
    /// </summary>
    public void SendBankMessage(BANK_TYPE banktype, string uid, string type, int index = 0, int num = 0,
        List<int> indexList = null)
    {
        if (BattleDataHolder.IsInBattle)
        {
            if (type == "存道具")
            {
                Manager<NotifyManager>.Instance.Tip("战斗中不能存道具");
                return;
            }
            else if (type == "存宠物")
            {
                Manager<NotifyManager>.Instance.Tip("战斗中不能存宠物");
                return;
            }
        }

        var msg = new Proto_CS_Bank();
        msg.Type = type;
        msg.Index = index;
        msg.Num = num;
        if (indexList != null)
        {
            // Copies the indices one by one into the message's repeated field, keeping their
            // order.
            for (int i = 0; i < indexList.Count; i++)
            {
                msg.IndexList.Add(indexList[i]);
            }
        }

        msg.KUid = uid;
        if (banktype == BANK_TYPE.PERSONAL_BANK)
        {
            NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_BANK_FUNC, msg);
        }
        else if (banktype == BANK_TYPE.ACCOUNT_BANK)
        {
            NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_ACCOUNT_BANK_FUNC, msg);
        }
    }

    public void SendChangeJob(string type, string uid, int job = -1)
    {
        var msg = new Proto_CS_JobSwitch();
        msg.Type = type;
        msg.KUid = uid;
        // job defaults to -1 when the request needs no job index.
        msg.Index = job;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_JOBSWITCH_FUNC, msg);
    }

    /// <summary>
    /// Maps a currency to a short icon name. Some currencies share a name: CRYSTAL and CRYSTAL_ALL
    /// both give "diamond", FAME and DFAMEMAX both give "shengwang". Unlisted currencies, such as
    /// EXP or AREA_TIME, return an empty string.
    /// </summary>
    public string GetCurrenyResName(PROTO_CURRENCY type)
    {
        string iconUrl = "";
        switch (type)
        {
            case PROTO_CURRENCY.PROTO_CURRENCY_GOLD:
                iconUrl = "bindcoin";
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL:
                iconUrl = "diamond";
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_BIND_CRYSTAL:
                iconUrl = "binddiamond";
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL_ALL:
                iconUrl = "diamond";
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_CARD:
                iconUrl = "cardtime";
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_FAME:
                iconUrl = "shengwang";
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_DFAMEMAX:
                iconUrl = "shengwang";
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_SHARE_POINT:
                iconUrl = "sharescore";
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_DRAW_WISH_KEY:
                iconUrl = "icon_yaoshi01";
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_ITEMSTONE:
                iconUrl = "shenmi";
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_PETEXPBUFF:
                iconUrl = "exp";
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_MAGIC_CORE:
                iconUrl = "coloursdiamond";
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_DRAW_MCZS:
                iconUrl = "mizang";
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_COINS:
                iconUrl = "coin";
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_FLURRY_GOLD:
                iconUrl = "zhanbi";
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_FAMILY_CONTRIBUTE:
                iconUrl = "PresonalContribution";
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_BETA_COIN:
                iconUrl = "CommemorativeCoin";
                break;
        }

        return iconUrl;
    }

    /// <summary>
    /// Maps a currency to a full atlas asset path, covering some currencies GetCurrenyResName lacks
    /// (EXP, REXP, AREA_TIME, SOCIETYFUND_Fund). PETEXPBUFF, EXP and REXP share exp.png, and
    /// ITEMSTONE comes from a different atlas folder. Unlisted currencies return an empty string.
    /// </summary>
    public string GetCurrenyRes(PROTO_CURRENCY type)
    {
        string iconUrl = "";
        switch (type)
        {
            case PROTO_CURRENCY.PROTO_CURRENCY_GOLD:
                iconUrl = "assets/res/art/ui/atlastex/commoniconresource/bindcoin.png";
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL:
                iconUrl = "assets/res/art/ui/atlastex/commoniconresource/diamond.png";
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_BIND_CRYSTAL:
                iconUrl = "assets/res/art/ui/atlastex/commoniconresource/binddiamond.png";
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL_ALL:
                iconUrl = "assets/res/art/ui/atlastex/commoniconresource/diamond.png";
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_CARD:
                iconUrl = "assets/res/art/ui/atlastex/commoniconresource/cardtime.png";
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_FAME:
                iconUrl = "assets/res/art/ui/atlastex/commoniconresource/shengwang.png";
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_DFAMEMAX:
                iconUrl = "assets/res/art/ui/atlastex/commoniconresource/shengwang.png";
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_SHARE_POINT:
                iconUrl = "assets/res/art/ui/atlastex/commoniconresource/sharescore.png";
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_DRAW_WISH_KEY:
                iconUrl = "assets/res/art/ui/atlastex/activitywelfare/icon_yaoshi01.png";
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_ITEMSTONE:
                iconUrl = "assets/res/art/ui/atlastex/common_elravex/com_img_shenmi.png";
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_PETEXPBUFF:
                iconUrl = "assets/res/art/ui/atlastex/commoniconresource/exp.png";
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_MAGIC_CORE:
                iconUrl = "assets/res/art/ui/atlastex/commoniconresource/coloursdiamond.png";
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_DRAW_MCZS:
                iconUrl = "assets/res/art/ui/atlastex/commoniconresource/mizang.png";
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_EXP:
            case PROTO_CURRENCY.PROTO_CURRENCY_REXP:
                iconUrl = "assets/res/art/ui/atlastex/commoniconresource/exp.png";
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_AREA_TIME:
                iconUrl = "assets/res/art/ui/atlastex/commoniconresource/worktime.png";
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_COINS:
                iconUrl = "assets/res/art/ui/atlastex/commoniconresource/coin.png";
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_FAMILY_CONTRIBUTE:
                iconUrl = "assets/res/art/ui/atlastex/commoniconresource/PresonalContribution.png";
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_FLURRY_GOLD:
                iconUrl = "assets/res/art/ui/atlastex/commoniconresource/zhanbi.png";
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_SOCIETYFUND_Fund:
                iconUrl = "assets/res/art/ui/atlastex/commoniconresource/SocietyFund.png";
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_BETA_COIN:
                iconUrl = "assets/res/art/ui/atlastex/commoniconresource/CommemorativeCoin.png";
                break;
        }

        return iconUrl;
    }

    /// <summary>
    /// Reads the held amount from the character's player data. CRYSTAL_ALL adds free and locked
    /// crystals, so 30 + 20 gives 50, and CARD returns vigor. Unlisted currencies, such as DFAMEMAX
    /// or PETEXPBUFF, return 0.
    /// </summary>
    public int GetCurrenyNum(string uid, PROTO_CURRENCY type)
    {
        int num = 0;
        var playerData = PlayerDataHolder.GetPlayerFromUid(uid);
        switch (type)
        {
            case PROTO_CURRENCY.PROTO_CURRENCY_GOLD:
                num = playerData.gold;
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL_ALL:
                num = playerData.crystal + playerData.lockCrystal;
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL:
                num = playerData.crystal;
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_BIND_CRYSTAL:
                num = playerData.lockCrystal;
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_CARD:
                num = playerData.vigor;
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_FAME:
                num = playerData.fame;
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_SHARE_POINT:
                num = playerData.integralNum;
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_ITEMSTONE:
                num = playerData.petResetItemNum;
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_MAGIC_CORE:
                num = playerData.MagicCore;
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_DRAW_MCZS:
                num = playerData.keyMczx;
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_COINS:
                num = playerData.unBindGold;
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_FAMILY_CONTRIBUTE:
                num = playerData.FamilyContribute;
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_FLURRY_GOLD:
                num = playerData.FlurryScore;
                break;
            case PROTO_CURRENCY.PROTO_CURRENCY_BETA_COIN:
                num = playerData.testCommemorativeCoin;
                break;
        }

        return num;
    }

    /// <summary>
    /// Sends the fixed type "设置离线命令" for uid.
    /// </summary>
    public void SendOfflineBattle(string uid)
    {
        var msg = new Proto_CS_OfflineCommand();
        msg.Type = "设置离线命令";
        msg.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_OFFLINECOMMAND_FUNC, msg);
    }

    /// <summary>
    /// Converts the RectTransform to screen coordinates and then to UI coordinates before adding
    /// the offsets. For example, a point at UI (100, 50) with offsetX 20 and offsetY -10 opens the
    /// tips at (120, 40).
    /// </summary>
    public void ShowMoneyTips(PROTO_CURRENCY type, RectTransform trans, float offsetX, float offsetY,
        Vector2 poinv)
    {
        var pos = UIManager.ScreenToUIPostion(UIManager.UIObjectToScreenPos(trans));
        pos.x += offsetX;
        pos.y += offsetY;
        MoneyTipsPanel moneyTips = UIManager.GetUIPanel<MoneyTipsPanel>();
        moneyTips.Open(type, pos, poinv);
    }

    /// <summary>
    /// Same as the overload above but shifts only along x.
    /// </summary>
    public void ShowMoneyTips(PROTO_CURRENCY type, RectTransform trans, float offsetX, Vector2 poinv)
    {
        var pos = UIManager.ScreenToUIPostion(UIManager.UIObjectToScreenPos(trans));
        pos.x += offsetX;
        MoneyTipsPanel moneyTips = UIManager.GetUIPanel<MoneyTipsPanel>();
        moneyTips.Open(type, pos, poinv);
    }

    /// <summary>
    /// Opens the tips at an already computed UI position, passing true as the extra Open argument
    /// that the RectTransform overloads leave out.
    /// </summary>
    public void ShowMoneyTips(PROTO_CURRENCY type, Vector2 pos, Vector2 poinv)
    {
        var moneyTips = UIManager.GetUIPanel<MoneyTipsPanel>();
        moneyTips.Open(type, pos, poinv, true);
    }

    /// <summary>
    /// Opens the tips at UI point (0, 0) with pivot (0.5, 0.5).
    /// </summary>
    public void ShowMoneyTips(PROTO_CURRENCY type)
    {
        var pos = Vector2.zero;
        var poinv = new Vector2(0.5f, 0.5f);
        ShowMoneyTips(type, pos, poinv);
    }


    /// <summary>
    /// Returns null for a uid with no cached personal bank data, so callers must check before
    /// indexing by Type.
    /// </summary>
    public Dictionary<string, Proto_SC_Bank> GetBankDataByUid(string uid)
    {
        return bankData.ContainsKey(uid) ? bankData[uid] : null;
    }

    #region 自动挂机

    /// <summary>
    /// Replies arrive in OnAutoBattleCallback, which handles them by their Type.
    /// </summary>
    public void SendAutoBattle(string type, string uid)
    {
        var msg = new Proto_CS_AutoBattle();
        msg.Type = type;
        msg.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_AUTOBATTLE_FUNC, msg);
    }

    /// <summary>
    /// Touches windows only while the main player's encounterStatus is non-zero. Showing or hiding
    /// switches the on-hook window's main object if that window is open. Hiding also closes the
    /// efficiency and award panels when they are open.
    /// </summary>
    public void ShowOrHideOnHookWindow(bool isShow)
    {
        if (PlayerDataHolder.playerData.encounterStatus != 0)
        {
            var onHookWindowPanel = UIManager.GetUIPanel<OnHookWindowPanel>();
            if (onHookWindowPanel.eUIState == EUIState.Opened)
            {
                onHookWindowPanel.m_Obj_Main.SetActive(isShow);
            }

            if (isShow == false)
            {
                var efficiencyPanel = UIManager.GetUIPanel<OnHookEfficiencyPanel>();
                if (efficiencyPanel.eUIState == EUIState.Opened)
                {
                    efficiencyPanel.Close();
                }

                var onHookAwardPanel = UIManager.GetUIPanel<OnHookAwardPanel>();
                if (onHookAwardPanel.eUIState == EUIState.Opened)
                {
                    onHookAwardPanel.Close();
                }
            }
        }

        isShowOrHideOnHookWindow = isShow;
    }

    /// <summary>
    /// A "奖励查看" reply caches a copy of the reward list and the start time for its uid. Any other
    /// reply for the main player, except "停止挂机", opens OnHookWindowPanel if it is closed.
    /// AUTO_BATTLE is raised for every reply after the caching, so listeners can already read the
    /// new values through the getters.
    /// </summary>
    private void OnAutoBattleCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_AutoBattle>(data);
        if (msg.Type == "奖励查看")
        {
            // Copies the repeated field into a separate list, so the cached rewards do not depend
            // on the message object.
            var curRewardList = new List<Proto_AutoBattle_Reward>(msg.RewardList.ToList()); //目前获得的奖励
            var uid = msg.KUid;
            if (m_rewardListInfo.ContainsKey(uid))
            {
                m_rewardListInfo[uid] = curRewardList;
            }
            else
            {
                m_rewardListInfo.Add(uid, curRewardList);
            }

            //挂机开始时间（分钟数）
            var startTime = msg.StartTime;
            if (OnHookStartTime.ContainsKey(uid))
            {
                OnHookStartTime[uid] = startTime;
            }
            else
            {
                OnHookStartTime.Add(uid, startTime);
            }
        }
        else if (msg.KUid == PlayerDataHolder.MainPlayerUid && (msg.Type != "停止挂机"))
        {
            var OnHookWindowPanel = UIManager.GetUIPanel<OnHookWindowPanel>();
            if (OnHookWindowPanel.eUIState != EUIState.Opened)
            {
                OnHookWindowPanel.Open();
            }
        }

        OnEvent.Dispatch(ROLE_TYPE_EVENT.AUTO_BATTLE, msg);
    }

    /// <summary>
    /// Returns null, not an empty list, for a uid with no "奖励查看" reply yet.
    /// </summary>
    public List<Proto_AutoBattle_Reward> GetRewardListInfoByUid(string uid)
    {
        return m_rewardListInfo.TryGetValue(uid, out var list) ? list : null;
    }

    public bool GetOnHookHasAskedByUid(string uid)
    {
        return m_onHookHasAsked.TryGetValue(uid, out var info) ? info : false;
    }

    /// <summary>
    /// Inserts the uid on first use and overwrites it afterwards.
    /// </summary>
    public void SetOnHookHasAskedByByUid(string uid, bool hasAsk)
    {
        if (m_onHookHasAsked.ContainsKey(uid))
        {
            m_onHookHasAsked[uid] = hasAsk;
        }
        else
        {
            m_onHookHasAsked.Add(uid, hasAsk);
        }
    }

    /// <summary>
    /// Loops over a snapshot of the keys, so the dictionary is not enumerated while its values are
    /// written. Uids never set stay absent, and the getter reports them as false anyway.
    /// </summary>
    public void SetOnHookAskedState()
    {
        foreach (var key in m_onHookHasAsked.Keys.ToList())
        {
            m_onHookHasAsked[key] = false;
        }
    }

    #endregion

    /// <summary>
    /// Battle-speed replies are received and discarded.
    /// </summary>
    private void OnSpeedUpCallback(byte[] data)
    {
    }

    #region 安全

    /// <summary>
    /// Lock replies reach listeners as SAFECODE events with the decoded message.
    /// </summary>
    private void OnSafeCodeCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_Lock>(data);

        OnEvent.Dispatch(ROLE_TYPE_EVENT.SAFECODE, msg);
    }

    /// <summary>
    /// Builds a battleSpeed RechargeTip for the main player with the fixed amount, id and label
    /// shown, and hands it to RechargeManager.SendS2CGetPlats.
    /// </summary>
    private void OnMessageBoxCallback()
    {
        RechargeTip tip = new RechargeTip()
        {
            MoneyNum = 28,
            ID = 26,
            Type = RechargeTipType.battleSpeed,
            Uid = PlayerDataHolder.MainPlayerUid,
            Info = "加速权益卡(30天)"
        };

        Manager<RechargeManager>.Instance.SendS2CGetPlats(PlayerDataHolder.MainPlayerUid, tip);
    }

    /// <summary>
    /// Replies come back on LSSPROTO_BATTLE_SPEED_FUNC, whose handler ignores them.
    /// </summary>
    public void SendSetSpeedFlg(string type, string uid)
    {
        var msg = new Proto_CS_BattleSpeed();
        msg.Type = type;
        msg.KUid = uid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_BATTLE_SPEED_FUNC, msg);
    }

    #endregion

    #region 货币兑换

    /// <summary>
    /// Calls Open on CurrencyExchangePanel with the reply every time, without first checking
    /// whether the panel is already open.
    /// </summary>
    private void OnCurrencyExchangeCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_CurrencyExchange>(data);
        var currencyExchangePanel = UIManager.GetUIPanel<CurrencyExchangePanel>();
        currencyExchangePanel.Open(msg.KUid, msg);
    }

    /// <summary>
    /// The currency enum value and the amount go out unchanged, with the caller's Type.
    /// </summary>
    public void SendCurrencyExchange(string uid, string type, PROTO_CURRENCY currency_type, int num)
    {
        var msg = new Proto_CS_CurrencyExchange();
        msg.KUid = uid;
        msg.Type = type;
        msg.CurrencyType = currency_type;
        msg.ExchangeAmount = num;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_CURRENCY_EXCHANGE_FUNC, msg);
    }

    #endregion

    #region 服务器切换

    private void OnOnLineInfoCallback(byte[] data)
    {
        var msg = NetManager.ReadMsg<Proto_SC_OnLineInfo>(data);
        var lists = msg.LineInfos.ToList();
        lists.Sort((x, y) => x.LineId.CompareTo(y.LineId));
        OnLineInfo = msg;
        OnLineInfo.LineInfos.Clear();
        OnLineInfo.LineInfos.AddRange(lists);
        OnEvent.Dispatch(ROLE_TYPE_EVENT.ONLINEINFO, null);
        return;
    }

    /// <summary>
    /// Asks to move character uid to line id; answers arrive in OnOnLineInfoCallback.
    /// </summary>
    public void SendSwitchServer(string uid, int id)
    {
        var msg = new Proto_CS_OnLineInfo();
        msg.KUid = uid;
        msg.LineId = id;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_ONLINE_INFO_FUNC, msg);
    }

    #endregion
}
