/*
 * Runs the client side of the family feature. On init it registers handlers for six family network
 * protocols, caches family config tables from ConfigManager, and groups the experience rows by
 * Group. Incoming packets are decoded. Several types either open their matching UI panel with the
 * packet when that panel is not open, or dispatch the packet through OnEvent to the panel that is
 * already open. The send methods build request protos from their arguments and send them on the
 * same protocols. Red packets are kept in m_RedPacketRecord keyed by id, and the latest battle and
 * brawl-rank replies are cached in FamilyBattleInfo and RankInfo.
 */
using cfg;
using cfg.Active;
using cfg.Family;
using Hotfix.Core;
using System.Collections.Generic;
using Proto;

public class FamilyManager : Manager<FamilyManager>
{
    /// <summary>
    /// Event channel keyed by FamilyEventType. It is created in OnInit and destroyed and nulled in
    /// OnDestroy, so listeners can attach only between those calls. Depending on the event, the
    /// payload is a decoded packet, a red packet info, a red packet id, or null.
    /// </summary>
    public MEvent<FamilyEventType, object> OnEvent;

    /// <summary>
    /// Scans FamilyBattleLandsConfig and returns true as soon as one entry's ACampEnter "floor"
    /// value equals MapManager's current floor. It returns false for an empty list. It reads a
    /// field filled in OnInit, so it needs OnInit to have run.
    /// </summary>
    public bool IsFamilyBatteMap
    {
        get
        {
            bool isFamilyBatteMap = false;
            for (int i = 0; i < FamilyBattleLandsConfig.Count; i++)
            {
                if (FamilyBattleLandsConfig[i].ACampEnter["floor"] == MapManager.instance.currentFloor)
                {
                    isFamilyBatteMap = true;
                    break;
                }
            }

            return isFamilyBatteMap;
        }
    }

    /// <summary>
    /// Holds the main player's red packets that are not yet opened, keyed by id. The new-packet
    /// reply fills it, the open and gone replies remove single ids, and OnPlayerQuitFamily empties
    /// it.
    /// </summary>
    public Dictionary<int, Proto_RedPacket_Info> m_RedPacketRecord;

    /// <summary>
    /// Floor number of the brawl map, read once from the brawl config's WarpFloor during OnInit.
    /// </summary>
    public int m_BrawlMapId;


    //家族配置
    public TbFamilyBaseConfig FamilyCfg;

    //家族乱斗排行
    public Proto_SC_FamilyBrawlRank RankInfo;

    //家族争霸配置
    public List<FamilyBattleTimerListConfig> FamilyBattleTimerConfig;
    public List<FamilyBattleLandsListConfig> FamilyBattleLandsConfig;
    public TbFamilyBattleNewBaseConfig BattleBaseConfig;
    public Proto_SC_FamilyBattle FamilyBattleInfo;

    //升级配置
    public TbFamilyBaseConfig BaseConfig;
    public Dictionary<int, FamilyLevelConfig> UplevelConfig;
    public Dictionary<int, FamilyCommunityLevelConfig> CommunityLevelConfig;
    public Dictionary<int, FamilyBankLevelConfig> BankLevelConfig;
    public Dictionary<int, FamilyTrainLevelConfig> TrainLevelConfig;
    public Dictionary<int, FamilyInstituteLevelConfig> InstituteLevelConfig;
    public List<FamilyDonateExpAwardConfig> DonateExpAwardConfig;
    public List<FamilyTechConfig> TechConfig;
    public Dictionary<int, List<FamilyExperienceConfig>> ExperienceConfig;//按Group分类
    public List<FamilyBossConfig> BossConfig;//BOSS配置
    public List<FamilyActivityConfig> FamilyActivityList;//扣血活动

    public bool IsInquire = false;//判定是否是通过家族查询接口进入
    public string InquireID = string.Empty;//通过家族查询接口进入的传递的家族ID

    /// <summary>
    /// Registers the six protocol handlers first and then loads the config fields. FamilyCfg and
    /// BaseConfig both come from GetTbFamilyBaseConfig. ExperienceConfig is built by SetExperience,
    /// and the inquiry flags are reset so a fresh init starts with no pending search.
    /// </summary>
    protected override void OnInit()
    {
        base.OnInit();
        OnEvent = MEvent<FamilyEventType, object>.Create();
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_FAMILY_FUNC, OnFamilyCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_FAMILY_BRAWL, OnFamilyBrawlCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_FAMILY_TRIAL, OnFamilyTrialCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_FAMILY_REDPACK, OnRedPacketCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_BRAWL_RANK, OnFamilyBrawlRankCallBack);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_FAMILY_BATTLE_FUNC, OnFamilyBattleCallback);

        m_RedPacketRecord = new Dictionary<int, Proto_RedPacket_Info>();

        // Reads WarpFloor from the brawl config table.
        m_BrawlMapId = Manager<ConfigManager>.Instance.GetTbFamilyBrawlConfig().WarpFloor;

        //基础配置
        FamilyCfg = Manager<ConfigManager>.Instance.GetTbFamilyBaseConfig();


        FamilyBattleTimerConfig = Manager<ConfigManager>.Instance.GetTbFamilyBattleTimerListConfig().DataList;
        FamilyBattleLandsConfig = Manager<ConfigManager>.Instance.GetTbFamilyBattleLandsListConfig().DataList;
        BattleBaseConfig = Manager<ConfigManager>.Instance.GetTbFamilyBattleNewBaseConfig();


        UplevelConfig = Manager<ConfigManager>.Instance.GetTbFamilyLevelConfig().DataMap;
        BaseConfig = Manager<ConfigManager>.Instance.GetTbFamilyBaseConfig();
        CommunityLevelConfig = Manager<ConfigManager>.Instance.GetTbFamilyCommunityLevelConfig().DataMap;
        BankLevelConfig = Manager<ConfigManager>.Instance.GetTbFamilyBankLevelConfig().DataMap;
        TrainLevelConfig = Manager<ConfigManager>.Instance.GetTbFamilyTrainLevelConfig().DataMap;
        InstituteLevelConfig = Manager<ConfigManager>.Instance.GetTbFamilyInstituteLevelConfig().DataMap;
        TechConfig = Manager<ConfigManager>.Instance.GetTbFamilyTechConfig().DataList;

        //家族活动配置
        FamilyActivityList = Manager<ConfigManager>.Instance.GetTbFamilyActivityConfig().DataList;
        DonateExpAwardConfig = Manager<ConfigManager>.Instance.GetTbFamilyDonateExpAwardConfig().DataList;

        //家族BOSS配置
        BossConfig = Manager<ConfigManager>.Instance.GetTbFamilyBossConfig().DataList;


        //历练点数配置
        SetExperience();

        //家族查询传参  家族ID  和标志位
        IsInquire = false;
        InquireID = string.Empty;
    }

    protected override void OnDisConnect()
    {
    }

    /// <summary>
    /// Unregisters five protocols and releases the cached state. The dictionaries and lists were
    /// taken directly from the tables' DataMap and DataList with no copy made here, so each Clear
    /// empties the object those properties returned before the field is nulled. OnEvent is
    /// destroyed before it is nulled, and its listeners lose their channel.
    /// </summary>
    protected override void OnDestroy()
    {
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_FAMILY_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_FAMILY_BRAWL);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_FAMILY_TRIAL);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_FAMILY_REDPACK);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_BRAWL_RANK);

        OnEvent.Destroy();
        OnEvent = null;

        m_RedPacketRecord.Clear();
        m_RedPacketRecord = null;

        FamilyCfg = null;

        //家族争霸
        FamilyBattleTimerConfig = null;
        FamilyBattleLandsConfig = null;

        //升级配置
        UplevelConfig.Clear();
        UplevelConfig = null;
        BaseConfig = null;
        CommunityLevelConfig.Clear();
        CommunityLevelConfig = null;
        BankLevelConfig.Clear();
        BankLevelConfig = null;
        TrainLevelConfig.Clear();
        TrainLevelConfig = null;
        InstituteLevelConfig.Clear();
        InstituteLevelConfig = null;

        //家族活动
        FamilyActivityList.Clear();
        FamilyActivityList = null;

        //家族点数配置
        DonateExpAwardConfig.Clear();
        DonateExpAwardConfig = null;
        ExperienceConfig.Clear();
        ExperienceConfig = null;

        BossConfig.Clear();
        BossConfig = null;

        BattleBaseConfig = null;
        FamilyBattleInfo = null;
    }

    #region 中间层

    /// <summary>
    /// Groups every FamilyExperienceConfig row by its Group and keeps table order inside each
    /// group. For example, rows with groups 1, 2, 1 give {1: [row0, row2], 2: [row1]}. Each call
    /// replaces ExperienceConfig with a new dictionary.
    /// </summary>
    private void SetExperience()
    {
        ExperienceConfig = new Dictionary<int, List<FamilyExperienceConfig>>();
        List<FamilyExperienceConfig> list = Manager<ConfigManager>.Instance.GetTbFamilyExperienceConfig().DataList;
        foreach (FamilyExperienceConfig data in list)
        {
            if (ExperienceConfig.ContainsKey(data.Group))
            {
                ExperienceConfig[data.Group].Add(data);
            }
            else
            {
                List<FamilyExperienceConfig> listTemp = new List<FamilyExperienceConfig>();
                listTemp.Add(data);
                ExperienceConfig.Add(data.Group, listTemp);
            }
        }
    }

    //家族信息通知
    private void OnFamilyCallback(byte[] data)
    {
        // Routes a family reply by its Type string. The bank, building ("大厅信息"/"研究所信息") and boss
        // types go to their own panels and return early. "提交宠物" opens the pet picker and returns.
        // Every other type, including "家族列表" and "家族信息" after they refresh the player's usable
        // images, falls through to FamilyMainPanel.
        Proto_SC_Family packet = NetManager.ReadMsg<Proto_SC_Family>(data);
        if (packet.Type == "银行信息")
        {
            var panel = UIManager.GetUIPanel<FamilyBankPanel>();
            // This pattern repeats throughout the class. A panel that is not open is opened with
            // the packet as its data. A panel that is already open gets the packet through
            // OnEvent, so it refreshes in place instead of opening again.
            if (panel.eUIState != EUIState.Open)
            {
                panel.Open(packet);
            }
            else
            {
                OnEvent.Dispatch(FamilyEventType.FamilyBank, packet);
            }
            return;
        }
        if (packet.Type == "大厅信息" || packet.Type == "研究所信息")
        {
            var panel = UIManager.GetUIPanel<FamilyUpgradePanel>();
            if (panel.eUIState != EUIState.Open)
            {
                panel.Open(packet);
            }
            else
            {
                OnEvent.Dispatch(FamilyEventType.FamilyBuildingUpgrade, packet);
            }
            return;
        }
        if (packet.Type == "BOSS信息")
        {
            var panel = UIManager.GetUIPanel<FamilyBossPanel>();
            if (panel.eUIState != EUIState.Open)
            {
                panel.Open(packet);
            }
            else
            {
                OnEvent.Dispatch(FamilyEventType.FamilyBoss, packet);
            }
            return;
        }
        if (packet.Type == "提交宠物")
        {
            // The picker passes the chosen index to OnSelectPetCallback, which sends it back on
            // the family protocol. No main panel update happens for this type.
            UIManager.GetUIPanel<PetSelectPanel>().Open(PlayerDataHolder.MainPlayerUid, OnSelectPetCallback);
            return;
        }
        if (packet.Type == "家族列表")
        {
            // Images are stored only when the reply concerns the main player. The packet's
            // CanUseImages is copied into a new list before it is assigned to player data.
            if (packet.KUid == PlayerDataHolder.MainPlayerUid)
            {
                PlayerDataHolder.playerData.canUseFamilyImg = new List<int>(packet.FamilyList.CanUseImages);
            }
        }
        if (packet.Type == "家族信息")
        {
            if (packet.KUid == PlayerDataHolder.MainPlayerUid)
            {
                PlayerDataHolder.playerData.canUseFamilyImg = new List<int>(packet.SelfInfo.CanUseImages);
            }
        }
        //仅有家族信息和家族列表会传KUid 需要分辨
        var _panel = UIManager.GetUIPanel<FamilyMainPanel>();
        if (_panel.eUIState != EUIState.Open)
        {
            _panel.Open(packet);
        }
        else
        {
            OnEvent.Dispatch(FamilyEventType.Normal, packet);
        }
    }

    private void OnSelectPetCallback(int index)
    {
        // Sends a one-element SubmitIndexs list holding the picked index, tagged with the main
        // player's uid.
        Proto_CS_Family pro = new Proto_CS_Family();
        pro.Type = "提交宠物";
        pro.SubmitIndexs.Add(index);
        pro.KUid = PlayerDataHolder.MainPlayerUid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_FAMILY_FUNC, pro);
    }

    //试练
    private void OnFamilyTrialCallback(byte[] data)
    {
        // Trial and brawl replies are only dispatched. No panel is opened here, so they reach only
        // listeners already attached to OnEvent.
        Proto_SC_FamilyTrial packet = NetManager.ReadMsg<Proto_SC_FamilyTrial>(data);
        OnEvent.Dispatch(FamilyEventType.Trial, packet);
    }

    //乱斗
    private void OnFamilyBrawlCallback(byte[] data)
    {
        Proto_SC_FamilyBrawl packet = NetManager.ReadMsg<Proto_SC_FamilyBrawl>(data);
        OnEvent.Dispatch(FamilyEventType.Brawl, packet);
    }

    //乱斗排行榜
    private void OnFamilyBrawlRankCallBack(byte[] data)
    {
        Proto_SC_FamilyBrawlRank packet = NetManager.ReadMsg<Proto_SC_FamilyBrawlRank>(data);
        // Each reply overwrites RankInfo, so the last ranking stays readable after the event has
        // fired.
        RankInfo = packet;
        OnEvent.Dispatch(FamilyEventType.Brawl_Rank, packet);
    }
    #endregion

    #region 家族争霸


    private void OnFamilyBattleCallback(byte[] data)
    {
        // Routes battle replies by Type. "战场信息" is cached in FamilyBattleInfo and broadcast. Three
        // types use the open-or-dispatch panel pattern. The summon and invite types become
        // ApplyInfo requests on RoleManager, each with an accept action that sends a reply. Types
        // not listed fall out of the switch and nothing happens.
        var packet = NetManager.ReadMsg<Proto_SC_FamilyBattle>(data);
        switch (packet.Type)
        {
            case "战场信息":
                FamilyBattleInfo = packet;
                OnEvent.Dispatch(FamilyEventType.FamilyBattle, packet);
                break;
            case "点击雕像":
                {
                    var panel = UIManager.GetUIPanel<FamilyShowMapPanel>();
                    if (panel.eUIState != EUIState.Open)
                    {
                        panel.Open(packet);
                    }
                    else
                    {
                        OnEvent.Dispatch(FamilyEventType.FamilyBattle, packet);
                    }
                    break;
                }
            case "比赛报名":
                {
                    var panel = UIManager.GetUIPanel<FamilyPVPPanel>();
                    if (panel.eUIState != EUIState.Open)
                    {
                        panel.Open(packet);
                    }
                    else
                    {
                        OnEvent.Dispatch(FamilyEventType.FamilyBattle, packet);
                    }
                    break;
                }
            case "比赛信息":
                {
                    var panel = UIManager.GetUIPanel<FamilyShowInfoPanel>();
                    if (panel.eUIState != EUIState.Open)
                    {
                        panel.Open(packet);
                    }
                    else
                    {
                        OnEvent.Dispatch(FamilyEventType.FamilyBattle, packet);
                    }
                    break;
                }
            case "公会争霸成员召唤":
                {
                    // The lambda captures packet, so an accepted summon sends "传送管理员" with this
                    // message's Zone and customTime -1.
                    ApplyInfo info = new ApplyInfo(packet.Role, APPLY_TYPE.FAMILY_BATTLE, () =>
                    {
                        SendFamilyBattle("传送管理员", -1, packet.Zone);
                    });
                    Manager<RoleManager>.Instance.OnEvent.Dispatch(ROLE_TYPE_EVENT.APPLY_INFO, info);
                    break;
                }

            case "邀请参赛":
                {
                    ApplyInfo info = new ApplyInfo(packet.Role, APPLY_TYPE.FAMILY_BATTLE_INVITE, () =>
                    {
                        // Accepting sends "接受邀请" with this packet's Zone and the inviting role's
                        // Family.Index as familyID. The empty strings and 0 fill the cdkey and
                        // tax-rate slots.
                        SendFamilyBattle("接受邀请", -1, packet.Zone, "", "", 0, packet.Role.Family.Index);
                    });
                    Manager<RoleManager>.Instance.OnEvent.Dispatch(ROLE_TYPE_EVENT.APPLY_INFO, info);
                    break;
                }
        }

    }

    #endregion

    /// <summary>
    /// 打开家族界面
    /// </summary>
    /// <param name="openPage">1:成员 2:公会 3:宠物 4:历练</param>
    public void Open(int openPage = -1)
    {
        // An empty familyName always requests family list page 1 and ignores openPage. Otherwise
        // pages 2 and 3 open FamilyMainPanel locally with no request, and do nothing if it is
        // already open. Pages 1 and 4 and any other value send a request, and OnFamilyCallback
        // handles the reply, so FamilyMainPanel opens or refreshes from there.
        if (string.IsNullOrEmpty(PlayerDataHolder.playerData.familyName))
        {
            SendFamily("家族列表", 1);
        }
        else
        {
            switch (openPage)
            {
                case 1:
                    {
                        SendFamily("成员列表", 1);
                        break;
                    }
                case 2:
                    {
                        var panel = UIManager.GetUIPanel<FamilyMainPanel>();
                        if (panel.eUIState != EUIState.Open)
                        {
                            panel.Open(null, 2);
                        }
                        break;
                    }
                case 3:
                    {
                        var panel = UIManager.GetUIPanel<FamilyMainPanel>();
                        if (panel.eUIState != EUIState.Open)
                        {
                            panel.Open(null, 3);
                        }
                        break;
                    }
                case 4:
                    {
                        SendFamily("历练信息");
                        break;
                    }
                default:
                    {
                        SendFamily("家族信息");
                        break;
                    }
            }
        }
    }

    //通过搜索至列表查询家族模块
    public void InquireFamilByID(string ID)
    {
        // The flags are set before list page 1 is requested, so when OnFamilyCallback handles the
        // reply, IsInquire is already true and InquireID holds the searched id.
        IsInquire = true;
        InquireID = ID;
        SendFamily("家族列表", 1);
    }



    //家族发包
    public void SendFamily(string type, int nowpage = 0, string id = "", string code = "", string memo = "", int autoJoinLevel = 0)
    {
        // Copies each argument into the proto. The defaults are page 0, empty id, code and memo,
        // and autoJoinLevel 0.
        Proto_CS_Family pro = new Proto_CS_Family();
        pro.Type = type;
        pro.NowPage = nowpage;
        pro.Id = id;
        pro.Code = code;
        pro.Memo = memo;
        pro.AutoJoinLevel = autoJoinLevel;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_FAMILY_FUNC, pro);
    }

    public void SendFamily2(string type, int badge, string name, string memo)
    {
        // The request carries Type plus a CreateFamilyInfo with badge, name and memo. NowPage, Id
        // and the other fields are not assigned here.
        Proto_CS_Family pro = new Proto_CS_Family();
        pro.Type = type;
        Proto_CreateFamilyInfo infotemp = new Proto_CreateFamilyInfo();
        infotemp.Badge = badge;
        infotemp.Name = name;
        infotemp.Memo = memo;
        pro.CreateFamilyInfo = infotemp;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_FAMILY_FUNC, pro);
    }

    public void SendExperiencePoint(string type, int page, Dictionary<int, int> point)
    {
        // Copies each pair from point into ExperienceAddPoints with TryAdd. An empty dictionary
        // sends the request with no points.
        Proto_CS_Family pro = new Proto_CS_Family();
        pro.Type = type;
        pro.NowPage = page;
        foreach (var kv in point)
        {
            pro.ExperienceAddPoints.TryAdd(kv.Key, kv.Value);
        }
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_FAMILY_FUNC, pro);
    }

    //发送试练
    public void SendFamilyTrial(string type)
    {
        Proto_CS_FamilyTrial pro = new Proto_CS_FamilyTrial();
        pro.Type = type;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_FAMILY_TRIAL, pro);
    }

    //发送乱斗报名
    public void SendFamilyBrawl(string cdkey = "")
    {
        Proto_CS_FamilyBrawl pro = new Proto_CS_FamilyBrawl();
        pro.Cdkey = cdkey;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_FAMILY_BRAWL, pro);
    }


    private void OnRedPacketCallback(byte[] data)
    {
        // Replies for other players are dropped before any event fires. "新增红包" merges every info
        // by id, so a duplicate id overwrites the stored entry. The open and gone types remove the
        // first info's id and raise their own event. Every reply for the main player then ends
        // with a RedPacket event with null, whatever its type.
        Proto_SC_FamilyRedPacket packet = NetManager.ReadMsg<Proto_SC_FamilyRedPacket>(data);
        if (packet.KUid != PlayerDataHolder.MainPlayerUid) return;
        if (packet.Type == "新增红包")
        {
            for (int i = 0; i < packet.RedPacketInfos.Count; i++)
            {
                Proto_RedPacket_Info info = packet.RedPacketInfos[i];
                m_RedPacketRecord[info.Id] = info;
            }
        }
        else if (packet.Type == "开启红包")
        {
            // Only entry 0 of RedPacketInfos is read for this type and for "红包没了".
            Proto_RedPacket_Info info = packet.RedPacketInfos[0];
            m_RedPacketRecord.Remove(info.Id);
            OnEvent.Dispatch(FamilyEventType.RedPacket_Get, info);
        }
        else if (packet.Type == "红包没了")
        {
            Proto_RedPacket_Info info = packet.RedPacketInfos[0];
            m_RedPacketRecord.Remove(info.Id);
            OnEvent.Dispatch(FamilyEventType.RedPacket_Over, info.Id);
        }
        OnEvent.Dispatch(FamilyEventType.RedPacket, null);
    }

    public void SendRedPacketMsg(int id)
    {
        // Asks the server to open red packet id for the main player. The record changes only when
        // the "开启红包" reply arrives in OnRedPacketCallback, not here.
        Proto_CS_FamilyRedPacket pro = new Proto_CS_FamilyRedPacket();
        pro.Id = id;
        pro.Type = "开启红包";
        pro.KUid = PlayerDataHolder.MainPlayerUid;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_FAMILY_REDPACK, pro);
    }

    public void OnPlayerQuitFamily(string uid)
    {
        // Acts only when uid is the main player and familyName is already empty, so the caller
        // must clear the name first. All stored red packets are then dropped and a RedPacket event
        // with null is sent.
        if (uid == PlayerDataHolder.MainPlayerUid)
        {
            if (string.IsNullOrEmpty(PlayerDataHolder.playerData.familyName))
            {
                m_RedPacketRecord.Clear();
                OnEvent.Dispatch(FamilyEventType.RedPacket, null);
            }
        }
    }

    #region 家族战斗

    public void SendFamilyBattle(string type, int customTime = -1, int zone = 0, string assistCdkey = "",
                                    string tarCdkey = "", int taxRateIndex = 0, int familyID = 0)
    {
        // Each argument goes straight into the proto. The callers in this class pass customTime -1
        // together with a zone, and sometimes a familyID.
        Proto_CS_FamilyBattle pro = new Proto_CS_FamilyBattle();
        pro.Type = type;
        pro.CustomTimeIndex = customTime;
        pro.Zone = zone;
        pro.AssistCdkey = assistCdkey;
        pro.TarCdkey = tarCdkey;
        pro.TaxRateIndex = taxRateIndex;
        pro.FamilyId = familyID;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_FAMILY_BATTLE_FUNC, pro);
    }

    #endregion
}
