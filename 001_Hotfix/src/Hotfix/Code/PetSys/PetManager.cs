/*
 * Keeps the client-side pet state for one or more player uids and handles pet traffic with the
 * server. OnInit registers network handlers, groups the enemy config table into pet-book data, and
 * splits the bond configs into id and level maps. Reply handlers decode server messages and do one
 * of three things: patch the PetData held by PlayerDataHolder, open a selection or info panel, or
 * re-broadcast the message through OnEvent to a panel that is already open. The Send methods only
 * fill a request message and pass it to NetManager; they leave any local state change to the
 * matching server reply. Pet slot indexes run 0 to 4 and tribe indexes 0 to 9 throughout the code
 * below.
 */
using System;
using System.Collections.Generic;
using cfg.Common;
using Hotfix.Core;
using Google.Protobuf;
using UnityEngine;
using cfg.Activity;
using Proto;
using cfg;
using cfg.Pet;
using System.Linq;
using Elravex;


/// <summary>
/// 宠物管理器
/// </summary>
public class PetManager : Manager<PetManager>
{
    /// <summary>
    /// Created in OnInit and destroyed in OnDestroy. Handlers dispatch either the decoded server
    /// message or a PetInfoData through it, so each listener must cast the object payload to the
    /// type its PET_TYPE_EVENT carries.
    /// </summary>
    public MEvent<PET_TYPE_EVENT, object> OnEvent;
    public Proto_PetInfo PointerPetData; //指针宠物信息，在替换，换位时候使用
    public Proto_TechData PointerSkillPetData; //指针技能信息
    private List<PetItemData> m_PetBookList;       //宠物图鉴
    /// <summary>
    /// Every read first sets IsExpanded to false on the first nine entries and then returns the
    /// same list instance, so callers always get a collapsed book. InitPetBookData builds exactly
    /// nine entries. Reading this before OnInit or after OnDestroy throws, because the list is null
    /// then.
    /// </summary>
    public List<PetItemData> PetBookList
    {
        get
        {
            for (int i = 0; i < 9; i++)
            {
                m_PetBookList[i].IsExpanded = false;
            }
            return m_PetBookList;
        }
    }

    /// <summary>
    /// EnemyData fills this lazily with a new dictionary built from the enemy table's DataMap.
    /// Adding or removing entries here therefore leaves the table's own map untouched.
    /// </summary>
    private Dictionary<int, EnemyCommBaseConfig> enemyData; //宠物配置表
    /// <summary>
    /// Built by InitPetBookItem on the first read of PetBookTreeView. The field is public, so
    /// assigning it directly skips that lazy build.
    /// </summary>
    public TreeViewItemCountMgr<TreePageData> m_PetBookTreeView;   //图鉴TreeView
    /// <summary>
    /// The lazy build reads petBookData, so this must not be read before OnInit has run
    /// InitPetBookData.
    /// </summary>
    public TreeViewItemCountMgr<TreePageData> PetBookTreeView
    {
        get
        {
            if (m_PetBookTreeView == null)
            {
                InitPetBookItem();
            }
            return m_PetBookTreeView;
        }
    }
    //各族群的宠物数据
    public Dictionary<int, Dictionary<int, List<EnemyCommBaseConfig>>> petBookData;
    //玩家图鉴数据
    public Dictionary<string, Dictionary<int, int>> petBookUnlockData;
    /// <summary>
    /// 宠物技能数据缓存
    /// </summary>
    public Dictionary<string, Dictionary<int, MagicData>> SolderMagicDataDic;
    /// <summary>
    /// 玩家技能配置表
    /// </summary>
    public Dictionary<int, MagicData> SolderAllMagic;

    /// <summary>
    /// The first read copies the table into enemyData. Later reads return that same copy, so
    /// changes to the config table after the first read are not seen.
    /// </summary>
    public Dictionary<int, EnemyCommBaseConfig> EnemyData
    {
        get
        {
            if (enemyData == null)
            {
                enemyData = new Dictionary<int, EnemyCommBaseConfig>(Manager<ConfigManager>.Instance.GetTbCommEnemyBaseConfig().DataMap);
            }
            return enemyData;
        }
    }

    private Dictionary<int, PetAdvAttrAListConfig> petPresonality; //宠物性格
    /// <summary>
    /// Unlike EnemyData, this caches whatever DataMap returns, with no new dictionary built around
    /// it.
    /// </summary>
    public Dictionary<int, PetAdvAttrAListConfig> PetPresonality
    {
        get
        {
            if (petPresonality == null)
            {
                petPresonality = Manager<ConfigManager>.Instance.GetTbPetAdvAttrAListConfig().DataMap;
            }
            return petPresonality;
        }
    }
    public Dictionary<int, PetBondListConfig> BondConfig; //灵契配置表

    /// <summary>
    /// Keyed by the bond id part of BondId (BondId divided by 100, rounded down). Each PetBondData
    /// holds one PetBondSubData per level. InitBondData fills it once during OnInit.
    /// </summary>
    public Dictionary<int, PetBondData> AllBondDic;  //灵契数据
    /// <summary>
    /// Order matters here. OnEvent is created before any handler is registered, so a reply arriving
    /// at once can still dispatch. AllBondDic and petBookUnlockData are allocated before
    /// InitBondData and the book handler write into them.
    /// </summary>
    protected override void OnInit()
    {
        base.OnInit();
        OnEvent = MEvent<PET_TYPE_EVENT, object>.Create();
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_PETBOOK_FUNC, OnPetBookCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_UPDATE_PET_FUNC, OnUpdatePetCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_PET_TECH_FUNC, OnPetTechCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_PET_RESET_FUNC, OnPetResetCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_PET_POINT_FUNC, OnPetPointCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_PET_UPSTAR_FUNC, OnPetUpStarCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_PET_Mutation_FUNC, OnPetMutationCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_SELECT_PET_WINDOWS_FUNC, OnPetSelectWindowsCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_CODE_PET_WINDOWS_FUNC, OnPetRecycleCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_PET_RIDE_FUNC, OnRidePetCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_PRAY_FUNC, OnPetPrayCallback);
        SolderAllMagic = new Dictionary<int, MagicData>();
        SolderMagicDataDic = new Dictionary<string, Dictionary<int, MagicData>>();
        AllBondDic = new Dictionary<int, PetBondData>();
        petBookUnlockData = new Dictionary<string, Dictionary<int, int>>();
        BondConfig = Manager<ConfigManager>.Instance.GetTbPetBondListConfig().DataMap;
        // Builds petBookData and m_PetBookList. Both PetBookList and the lazy PetBookTreeView
        // depend on this having run.
        InitPetBookData();
        SetAllSolerMagicData();
        InitBondData();
    }

    /// <summary>
    /// Unregisters the listed protocol handlers and then drops the event channel and the caches.
    /// After this the manager's collections are null, so any later member that reads them throws
    /// NullReferenceException.
    /// </summary>
    protected override void OnDestroy()
    {
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_PETBOOK_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_UPDATE_PET_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_PET_TECH_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_PET_RESET_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_PET_POINT_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_PET_UPSTAR_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_PET_Mutation_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_PET_RIDE_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_PRAY_FUNC);
        OnEvent.Destroy();
        OnEvent = null;
        if (PointerPetData != null)
        {
            PointerPetData = null;
        }

        if (PointerSkillPetData != null)
        {
            PointerSkillPetData = null;
        }
        SolderAllMagic.Clear();
        SolderAllMagic = null;
        SolderMagicDataDic.Clear();
        SolderMagicDataDic = null;
        // Empties the SubItems of each of the nine book entries before clearing the list itself.
        // It relies on m_PetBookList holding the nine entries InitPetBookData builds.
        for (int i = 0; i < 9; i++)
        {
            m_PetBookList[i].SubItems.Clear();
        }
        m_PetBookList.Clear();
        m_PetBookList = null;
        BondConfig.Clear();
        BondConfig = null;
        AllBondDic.Clear();
        AllBondDic = null;
    }

    protected override void OnDisConnect()
    {
    }

    /// <summary>
    /// The server sends the candidate slot indexes. Each index becomes a pre-selected
    /// SelectPetData, and the panel opens for msg.KUid. The callback captures msg, so the reply
    /// echoes the server's Type and KUid unchanged and adds only the index the player picked.
    /// </summary>
    private void OnPetSelectWindowsCallback(byte[] data)
    {
        Proto_SC_PetSelectWindows msg = NetManager.ReadMsg<Proto_SC_PetSelectWindows>(data);
        PetSelectPanel panel = UIManager.GetUIPanel<PetSelectPanel>();
        List<SelectPetData> pets = new List<SelectPetData>();
        for (int i = 0; i < msg.List.Count; i++)
        {
            SelectPetData pet = new SelectPetData();
            pet.Index = msg.List[i]; ;
            pet.IsSelected = true;
            pets.Add(pet);
        }
        panel.Open(msg.KUid, (index) =>
        {
            Proto_CS_PetSelectWindows sendMsg = new Proto_CS_PetSelectWindows();
            sendMsg.Type = msg.Type;
            sendMsg.PetIndex = index;
            sendMsg.KUid = msg.KUid;
            Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_SELECT_PET_WINDOWS_FUNC, sendMsg);
        }, EPetSelectType.INDEX, pets);
    }


    /// <summary>
    /// 获取宠物技能数据
    /// </summary>
    /// <param name="kuid"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public MagicData GetSolderMagicData(string kuid, int index)
    {
        return null;
    }

    /// <summary>
    /// 重置宠物响应
    /// </summary>
    /// <param name="data">数据</param>
    private void OnPetResetCallback(byte[] data)
    {
        Proto_SC_PetReset msg = NetManager.ReadMsg<Proto_SC_PetReset>(data);
        // Routes the reply by its exact Type string. "替换洗档" raises REPLACE and "宠物洗档" raises
        // RESET_FILE, each passing the whole message. Any other Type is dropped without notice.
        if (msg.Type == "替换洗档")
        {
            OnEvent.Dispatch(PET_TYPE_EVENT.REPLACE, msg);
        }
        else if (msg.Type == "宠物洗档")
        {
            OnEvent.Dispatch(PET_TYPE_EVENT.RESET_FILE, msg);
        }
    }

    /// <summary>
    /// 宠物加点响应
    /// </summary>
    /// <param name="data">数据</param>
    private void OnPetPointCallback(byte[] data)
    {
        Proto_SC_PetPoint msg = NetManager.ReadMsg<Proto_SC_PetPoint>(data);
        // Same routing as the reset reply: "加点" raises BP_ADD and "重置BP" raises BP_RESET. Other
        // Type strings produce no event.
        if (msg.Type == "加点")
        {
            OnEvent.Dispatch(PET_TYPE_EVENT.BP_ADD, msg);
        }
        else if (msg.Type == "重置BP")
        {
            OnEvent.Dispatch(PET_TYPE_EVENT.BP_RESET, msg);
        }
    }

    private void OnPetTechCallback(byte[] data)
    {
        // Replaces the whole skill list of the slot named by msg.Petindex with msg.Skills rather
        // than merging, then refreshes PetSkill data for that uid. Petindex is used without a
        // range check, so an index outside the uid's pet list throws.
        Proto_SC_PetTech msg = NetManager.ReadMsg<Proto_SC_PetTech>(data);
        PetData pet = PlayerDataHolder.GetPetDatasFromUid(msg.KUid)[msg.Petindex];
        pet.data.PetSkills.Clear();
        pet.data.PetSkills.AddRange(msg.Skills);
        PlayerDataHolder.RefreshData(DataRefreshType.PetSkill, msg.KUid);
    }
    /// <summary>
    /// 宠物升星响应
    /// </summary>
    /// <param name="data">数据</param>
    private void OnPetUpStarCallback(byte[] data)
    {
        // Same selection flow as OnPetSelectWindowsCallback. The difference is that the reply's
        // Type is fixed to "宠物升星" instead of being echoed from the server message.
        Proto_SC_PetUpStar msg = NetManager.ReadMsg<Proto_SC_PetUpStar>(data);
        PetSelectPanel panel = UIManager.GetUIPanel<PetSelectPanel>();
        List<SelectPetData> pets = new List<SelectPetData>();
        for (int i = 0; i < msg.List.Count; i++)
        {
            SelectPetData pet = new SelectPetData();
            pet.Index = msg.List[i];
            pet.IsSelected = true;
            pets.Add(pet);
        }
        panel.Open(msg.KUid, (index) =>
        {
            Proto_CS_PetUpStar sendMsg = new Proto_CS_PetUpStar();
            sendMsg.Type = "宠物升星";
            sendMsg.Index = index;
            sendMsg.KUid = msg.KUid;
            Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PET_UPSTAR_FUNC, sendMsg);
        }, EPetSelectType.INDEX, pets);
    }

    /// <summary>
    /// 宠物变异响应
    /// </summary>
    /// <param name="data">数据</param>
    private void OnPetMutationCallback(byte[] data)
    {
        Proto_SC_PetMutation msg = NetManager.ReadMsg<Proto_SC_PetMutation>(data);
        // Handles two Type strings. "变异列表" opens the selection panel and sends the chosen index
        // back with Type "宠物变异". "面板宠物变异" only raises RESETMUTATION for a panel already listening.
        // Any other Type is ignored.
        if (msg.Type == "变异列表")
        {
            PetSelectPanel panel = UIManager.GetUIPanel<PetSelectPanel>();
            List<SelectPetData> pets = new List<SelectPetData>();
            for (int i = 0; i < msg.List.Count; i++)
            {
                SelectPetData pet = new SelectPetData();
                pet.Index = msg.List[i];
                pet.IsSelected = true;
                pets.Add(pet);
            }
            panel.Open(msg.KUid, (index) =>
            {
                Proto_CS_PetMutation sendMsg = new Proto_CS_PetMutation();
                sendMsg.Type = "宠物变异";
                sendMsg.Index = index;
                sendMsg.KUid = msg.KUid;
                Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PET_Mutation_FUNC, sendMsg);
            }, EPetSelectType.INDEX, pets);
        }
        else if (msg.Type == "面板宠物变异")
        {
            OnEvent.Dispatch(PET_TYPE_EVENT.RESETMUTATION, msg);
        }
    }

    /// <summary>
    /// 更新宠物响应
    /// </summary>
    /// <param name="data">数据</param>
    private void OnUpdatePetCallback(byte[] data)
    {
        // The message carries a slot index, a use flag and a list of single-field updates. Indexes
        // outside 0 to 4 are ignored before any lookup. When Useflg is false, the slot is marked
        // unused and its departure status set to 0. If the slot was the player's battle pet,
        // battlePetID goes back to -1. In that case no field updates are applied, even if the list
        // is not empty.
        Proto_SC_UpdatePet msg = NetManager.ReadMsg<Proto_SC_UpdatePet>(data);
        int index = msg.Index;
        if (index < 0 || index >= 5)
        {
            return;
        }

        // Both lookups assume PlayerDataHolder knows this uid and that its pet list has an entry
        // at this index.
        PetData pet = PlayerDataHolder.GetPetDatasFromUid(msg.KUid)[index];
        PlayerData player = PlayerDataHolder.GetPlayerFromUid(msg.KUid);
        if (!msg.Useflg)
        {
            pet.useFlag = 0;
            pet.data.DepartureBattleStatus = 0;
            if (player.battlePetID == index)
            {
                player.battlePetID = -1;
            }
            PlayerDataHolder.RefreshData(DataRefreshType.PetData, msg.KUid);
            return;
        }

        // Setting useFlag and Index before the loop means a slot becomes used even when the update
        // list is empty.
        pet.useFlag = 1;
        pet.data.Index = index;
        // Each Proto_PetData names one field by Type and carries the value inside a full Pet
        // object. Only that one field is copied; the other values in the same Pet are ignored.
        // Entries apply in order, so a later entry for the same field wins. A Type with no case
        // here is skipped without error.
        for (int i = 0; i < msg.Pets.Count; i++)
        {
            Proto_PetData temp = msg.Pets[i];
            switch ((PROTO_PET_TYPE)temp.Type)
            {
                case PROTO_PET_TYPE.PROTO_PET_TYPE_ID:
                    pet.data.Id = temp.Pet.Id;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_ANIMATIONDATAID:
                    pet.data.AnimationDataID = temp.Pet.AnimationDataID;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_TRIBE:
                    pet.data.Tribe = temp.Pet.Tribe;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_HP:
                    pet.data.Hp = temp.Pet.Hp;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MAXHP:
                    pet.data.MaxHp = temp.Pet.MaxHp;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MP:
                    pet.data.Mp = temp.Pet.Mp;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MAXMP:
                    pet.data.MaxMp = temp.Pet.MaxMp;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_EXP:
                    pet.data.Exp = temp.Pet.Exp;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MAXEXP:
                    pet.data.MaxExp = temp.Pet.MaxExp;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_LEVEL:
                    pet.data.Level = temp.Pet.Level;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_ATTACKPOWER:
                    pet.data.AttackPower = temp.Pet.AttackPower;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_DEFENCEPOWER:
                    pet.data.DefencePower = temp.Pet.DefencePower;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_AGILITY:
                    pet.data.Agility = temp.Pet.Agility;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MAGICPOWER:
                    pet.data.MagicPower = temp.Pet.MagicPower;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_RECOVERY:
                    pet.data.Recovery = temp.Pet.Recovery;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_AI:
                    pet.data.Ai = temp.Pet.Ai;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_EARTH:
                    pet.data.Earth = temp.Pet.Earth;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_WATER:
                    pet.data.Water = temp.Pet.Water;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_FIRE:
                    pet.data.Fire = temp.Pet.Fire;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_WIND:
                    pet.data.Wind = temp.Pet.Wind;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MAXSKILL:
                    pet.data.Slot = temp.Pet.Slot;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_HASCHANGEDNAME:
                    pet.data.HasChangedName = temp.Pet.HasChangedName;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_NAME:
                    pet.data.Name = temp.Pet.Name;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_FREENAME:
                    pet.data.FreeName = temp.Pet.FreeName;
                    break;
                // The departure status also drives battlePetID. A value of 2 makes this slot the
                // battle pet; any other value clears battlePetID only if this slot held it.
                // Example: with battlePetID 3, slot 3 receiving status 1 gives battlePetID -1, and
                // slot 1 receiving status 2 gives battlePetID 1. Other slots' statuses are not
                // changed here.
                case PROTO_PET_TYPE.PROTO_PET_TYPE_DEPARTUREBATTLESTATUS:
                    pet.data.DepartureBattleStatus = temp.Pet.DepartureBattleStatus;
                    if (player.battlePetID == index)
                    {
                        if (pet.data.DepartureBattleStatus != 2)
                        {
                            player.battlePetID = -1;
                        }
                    }
                    if (pet.data.DepartureBattleStatus == 2)
                    {
                        player.battlePetID = (short)index;
                    }
                    PlayerDataHolder.RefreshData(DataRefreshType.PetData, msg.KUid);
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_INJURY:
                    pet.data.Injury = temp.Pet.Injury;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_LOCKSTATUS:
                    pet.data.LockStatus = temp.Pet.LockStatus;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_HEADID:
                    pet.data.Headid = temp.Pet.Headid;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_POWER:
                    pet.data.Power = temp.Pet.Power;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_HALO:
                    pet.data.Halo = temp.Pet.Halo;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MATID:
                    pet.data.Matid = temp.Pet.Matid;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_VITAL:
                    pet.data.Vital = temp.Pet.Vital;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_ATK:
                    pet.data.Atk = temp.Pet.Atk;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_DEF:
                    pet.data.Def = temp.Pet.Def;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_QUICK:
                    pet.data.Quick = temp.Pet.Quick;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MAGIC:
                    pet.data.Magic = temp.Pet.Magic;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MODCRITICAL:
                    pet.data.ModCritical = temp.Pet.ModCritical;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MODCOUNTER:
                    pet.data.ModCounter = temp.Pet.ModCounter;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MODHITRATE:
                    pet.data.ModHitRate = temp.Pet.ModHitRate;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MODAVOID:
                    pet.data.ModAvoid = temp.Pet.ModAvoid;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_POISON:
                    pet.data.Poison = temp.Pet.Poison;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_SLEEP:
                    pet.data.Sleep = temp.Pet.Sleep;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_STONE:
                    pet.data.Stone = temp.Pet.Stone;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_DRUNK:
                    pet.data.Drunk = temp.Pet.Drunk;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_CONFUSION:
                    pet.data.Confusion = temp.Pet.Confusion;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_AMNESIA:
                    pet.data.Amnesia = temp.Pet.Amnesia;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_SEQNO:
                    pet.data.SeqNo = temp.Pet.SeqNo;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_INITBASE:
                    pet.data.Initbase = temp.Pet.Initbase;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_NOWVITALBASE:
                    pet.data.Nowvitalbase = temp.Pet.Nowvitalbase;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MAXVITALBASE:
                    pet.data.Maxvitalbase = temp.Pet.Maxvitalbase;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_NOWSTRBASE:
                    pet.data.Nowstrbase = temp.Pet.Nowstrbase;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MAXSTRBASE:
                    pet.data.Maxstrbase = temp.Pet.Maxstrbase;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_NOWTGHBASE:
                    pet.data.Nowtghbase = temp.Pet.Nowtghbase;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MAXTGHBASE:
                    pet.data.Maxtghbase = temp.Pet.Maxtghbase;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_NOWQUICKBASE:
                    pet.data.Nowquickbase = temp.Pet.Nowquickbase;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MAXQUICKBASE:
                    pet.data.Maxquickbase = temp.Pet.Maxquickbase;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_NOWMAGICBASE:
                    pet.data.Nowmagicbase = temp.Pet.Nowmagicbase;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MAXMAGICBASE:
                    pet.data.Maxmagicbase = temp.Pet.Maxmagicbase;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_TOTALBASE:
                    pet.data.Totalbase = temp.Pet.Totalbase;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_NOWVITALSTAR:
                    pet.data.NowVitalStar = temp.Pet.NowVitalStar;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_NOWSTRSTAR:
                    pet.data.NowStrStar = temp.Pet.NowStrStar;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_NOWTGHSTAR:
                    pet.data.NowTghStar = temp.Pet.NowTghStar;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_NOWQUICKSTAR:
                    pet.data.NowQuickStar = temp.Pet.NowQuickStar;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_NOWMAGICSTAR:
                    pet.data.NowMagicStar = temp.Pet.NowMagicStar;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_POINTVALUE:
                    pet.data.Pointvalue = temp.Pet.Pointvalue;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_RESETTIME:
                    pet.data.PetResetTime = temp.Pet.PetResetTime;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_RESET_INFO:
                    pet.data.ResetInfo = temp.Pet.ResetInfo;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_RARE:
                    pet.data.Rare = temp.Pet.Rare;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_INITVITALSTAR:
                    pet.data.Initvitalstar = temp.Pet.Initvitalstar;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_INITSTRSTAR:
                    pet.data.Initstrstar = temp.Pet.Initstrstar;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_INITTGHSTAR:
                    pet.data.Inittghstar = temp.Pet.Inittghstar;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_INITQUICKSTAR:
                    pet.data.Initquickstar = temp.Pet.Initquickstar;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_INITMAGICSTAR:
                    pet.data.Initmagicstar = temp.Pet.Initmagicstar;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_MUTATION:
                    pet.data.Mutation = temp.Pet.Mutation;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_WILD:
                    pet.data.Wild = temp.Pet.Wild;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_BPVITAL:
                    pet.data.BpVital = temp.Pet.BpVital;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_BPATK:
                    pet.data.BpAtk = temp.Pet.BpAtk;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_BPDEF:
                    pet.data.BpDef = temp.Pet.BpDef;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_BPQUICK:
                    pet.data.BpQuick = temp.Pet.BpQuick;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_BPMAGIC:
                    pet.data.BpMagic = temp.Pet.BpMagic;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_EQUIPMENT:
                    pet.data.Equip = temp.Pet.Equip;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_ENTRY_ATT:
                    // A single entry type carries all three entry fields, so they always change
                    // together.
                    pet.data.Entry1 = temp.Pet.Entry1;
                    pet.data.Entry2 = temp.Pet.Entry2;
                    pet.data.Entry3 = temp.Pet.Entry3;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_POTENTIAL:
                    pet.data.Potential = temp.Pet.Potential;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_CAN_RIDE:
                    pet.data.CanRide = temp.Pet.CanRide;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_RESETBASE_INFO:
                    pet.data.ResetBaseInfo = temp.Pet.ResetBaseInfo;
                    break;
                case PROTO_PET_TYPE.PROTO_PET_TYPE_BOND_INFO:
                    pet.data.BondInfo = temp.Pet.BondInfo;
                    break;
            }

            // Refresh runs once per entry, so an update with n entries triggers n refreshes, plus
            // one more for each departure-status entry. With Useflg true and an empty list, no
            // refresh runs, although useFlag and Index were already set.
            PlayerDataHolder.RefreshData(DataRefreshType.PetData, msg.KUid);
        }
    }

    /// <summary>
    /// 图鉴响应
    /// </summary>
    /// <param name="data">数据</param>
    private void OnPetBookCallback(byte[] data)
    {
        // A full update ("发送宠物图鉴全量") replaces the uid's map with a new dictionary built from
        // Data2. An incremental update ("发送宠物图鉴增量") overwrites or adds single keys, but only after
        // a full update for that uid has arrived; otherwise it is dropped. Mission data refresh
        // and the BOOK event run for every reply, whatever its Type.
        Proto_SC_PetBook msg = NetManager.ReadMsg<Proto_SC_PetBook>(data);
        if (msg.Type == "发送宠物图鉴全量")
        {
            ///全量覆盖
            var unlockData = msg.Data2.ToDictionary(kv => kv.Key, kv => kv.Value);
            petBookUnlockData[msg.KUid] = unlockData;
        }
        else if (msg.Type == "发送宠物图鉴增量" && petBookUnlockData.ContainsKey(msg.KUid))
        {
            foreach (var item in msg.Data2)
            {
                petBookUnlockData[msg.KUid][item.Key] = item.Value;
            }
        }
        MissionDataHolder.RefreshData(msg.KUid);
        OnEvent.Dispatch(PET_TYPE_EVENT.BOOK, msg);
    }

    /// <summary>
    /// 发送图鉴
    /// </summary>
    public void SendPetBook(string uid, string type, int id = 0)
    {
        // The reply comes back through OnPetBookCallback on the same protocol id. id is 0 unless
        // the caller passes one.
        Proto_CS_PetBook sendMsg = new Proto_CS_PetBook
        {
            Type = type,
            Id = id,
            KUid = uid
        };
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PETBOOK_FUNC, sendMsg);
    }

    /// <summary>
    /// 宠物状态操作
    /// </summary>
    /// <param name="status1">宠物状态</param>
    /// <param name="status2">宠物状态</param>
    /// <param name="status3">宠物状态</param>
    /// <param name="status4">宠物状态</param>
    /// <param name="status5">宠物状态</param>
    public void SendPetOperation(string uid, int status1, int status2, int status3, int status4, int status5)
    {
        // The five values are the per-slot statuses in slot order 0 to 4. ChangePetStatus builds
        // them from the current pet data plus the one requested change.
        Proto_CS_OperationPet sendMsg = new Proto_CS_OperationPet();
        sendMsg.KUid = uid;
        sendMsg.Pet1 = status1;
        sendMsg.Pet2 = status2;
        sendMsg.Pet3 = status3;
        sendMsg.Pet4 = status4;
        sendMsg.Pet5 = status5;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_OPERATION_PET_FUNC, sendMsg);
    }

    /// <summary>
    /// 修改昵称
    /// </summary>
    /// <param name="index"></param>
    /// <param name="name"></param>
    public void SendChangePetName(string uid, int index, string name)
    {
        // index is sent as Havepetindex. The new name only shows locally once the server sends a
        // NAME field update through OnUpdatePetCallback.
        Proto_CS_ChangePetName sendMsg = new Proto_CS_ChangePetName();
        sendMsg.Havepetindex = index;
        sendMsg.Name = name;
        sendMsg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_CHANGE_PET_NAME_FUNC, sendMsg);
    }

    /// <summary>
    /// 显示宠物
    /// </summary>
    /// <param name="info">宠物信息</param>
    /// <param name="anchoredPosition">宠物信息坐标</param>
    /// <param name="type">点击事件类型</param>
    /// <param name="_callback">点击按钮回调</param>
    /// <param name="_hidecallback">隐藏物品回调</param>
    public void ShowPet(Proto_PetInfo info, Vector2 anchoredPosition = default, PET_INFO_CLICK_TYPE type = PET_INFO_CLICK_TYPE.NONE, Action<PET_INFO_CLICK_TYPE, int> _callback = null, Action _hidecallback = null)
    {
        // If PetInfoPanel is already open, the data goes out as a SHOW_PETINFO event so the open
        // panel updates in place; otherwise the panel opens with it. The NONE click type and the
        // null callbacks are passed through unchanged when the caller omits them.
        PetInfoData data = new PetInfoData();
        data.info = info;
        data.type = type;
        data._callback = _callback;
        data._hidecallback = _hidecallback;
        data.anchoredPosition = anchoredPosition;
        PetInfoPanel panel = UIManager.GetUIPanel<PetInfoPanel>();
        if (panel.eUIState == EUIState.Open)
        {
            OnEvent.Dispatch(PET_TYPE_EVENT.SHOW_PETINFO, data);
        }
        else
        {
            panel.Open(data);
        }
    }

    /// <summary>
    /// 显示宠物
    /// </summary>
    /// <param name="info">宠物信息</param>
    /// <param name="anchoredPosition">宠物信息坐标</param>
    /// <param name="type">点击事件类型</param>
    /// <param name="_callback">点击按钮回调</param>
    /// <param name="_hidecallback">隐藏物品回调</param>
    public void ShowPet(PetData info, Vector2 anchoredPosition = default, PET_INFO_CLICK_TYPE type = PET_INFO_CLICK_TYPE.NONE, Action<PET_INFO_CLICK_TYPE, int> _callback = null, Action _hidecallback = null)
    {

        // Same flow as the Proto_PetInfo overload, but unwraps PetData.data, so info must not be
        // null.
        PetInfoData data = new PetInfoData();
        data.info = info.data;
        data.type = type;
        data._callback = _callback;
        data._hidecallback = _hidecallback;
        data.anchoredPosition = anchoredPosition;
        PetInfoPanel panel = UIManager.GetUIPanel<PetInfoPanel>();
        if (panel.eUIState == EUIState.Open)
        {
            OnEvent.Dispatch(PET_TYPE_EVENT.SHOW_PETINFO, data);
        }
        else
        {
            panel.Open(data);
        }
    }

    /// <summary>
    /// 宠物模板打开
    /// </summary>
    /// <param name="petId"></param>
    public void ShowPetTemplate(int petId, Action closeCallback = null)
    {
        // For an unknown petId, GetOrDefault yields null, no panel opens, and closeCallback is
        // never invoked.
        var cfg = Manager<ConfigManager>.Instance.GetTbCommEnemyBaseConfig().GetOrDefault(petId);
        if (cfg != null)
        {
            var panel = UIManager.GetUIPanel<PetInfoTemplatePanel>();
            panel.Open(cfg, closeCallback);
        }
    }

    public void ShowPetTrade(Proto_PetInfo info, TradeData tradeData, bool buy = false)
    {
        // buy selects TRADE_BUY and otherwise TRADE_SELL; the position is fixed at zero. An open
        // panel is closed and reopened instead of receiving an event, so the panel always gets
        // tradeData through Open.
        PetInfoData data = new PetInfoData();
        data.info = info;
        data.type = buy ? PET_INFO_CLICK_TYPE.TRADE_BUY : PET_INFO_CLICK_TYPE.TRADE_SELL;
        data.anchoredPosition = Vector2.zero;
        PetInfoPanel panel = UIManager.GetUIPanel<PetInfoPanel>();
        if (panel.eUIState == EUIState.Open)
        {
            panel.Close();
        }
        panel.Open(data, tradeData);
    }

    public string GetHealthyStatus(int value)
    {
        // Maps an injury value to an icon path over five ranges: 0 or below, 1 to 25, 26 to 50, 51
        // to 75, and 76 and above. The ranges cover every int, so the empty initial value is never
        // returned. For example, 30 falls in 26 to 50 and yields the third path.
        string returnValue = "";
        if (value <= 0)
        {
            returnValue = "assets/res/art/ui/atlastex/commoniconresource/jk_lv.png";
        }
        else if (value >= 1 && value <= 25)
        {
            returnValue = "assets/res/art/ui/atlastex/commoniconresource/jk_hui.png";
        }
        else if (value >= 26 && value <= 50)
        {
            returnValue = "assets/res/art/ui/atlastex/commoniconresource/jk_huang.png";
        }
        else if (value >= 51 && value <= 75)
        {
            returnValue = "assets/res/art/ui/atlastex/commoniconresource/jk_zi.png";
        }
        else if (value >= 76)
        {
            returnValue = "assets/res/art/ui/atlastex/commoniconresource/jk_hong.png";
        }
        return returnValue;
    }


    public string GetHealthyWord(int value)
    {
        // Uses the same five ranges as GetHealthyStatus, so a word and an icon derived from the
        // same value always belong together. For example, 0 gives "健康" and 76 gives "濒死".
        string returnValue = "";
        if (value <= 0)
        {
            returnValue = "健康";
        }
        else if (value >= 1 && value <= 25)
        {
            returnValue = "轻伤";
        }
        else if (value >= 26 && value <= 50)
        {
            returnValue = "大伤";
        }
        else if (value >= 51 && value <= 75)
        {
            returnValue = "重伤";
        }
        else if (value >= 76)
        {
            returnValue = "濒死";
        }
        return returnValue;
    }


    /// <summary>
    /// 计算档次
    /// </summary>
    /// <returns></returns>
    public int GetPetFileValue(Proto_PetInfo info)
    {
        // The sum of the five max bases minus the sum of the five current bases. Example: max 25,
        // 24, 23, 22, 21 (sum 115) and current 22, 22, 20, 20, 20 (sum 104) give 11.
        return info.Maxvitalbase + info.Maxstrbase + info.Maxtghbase
        + info.Maxquickbase + info.Maxmagicbase - (info.Nowvitalbase + info.Nowstrbase + info.Nowtghbase
        + info.Nowquickbase + info.Nowmagicbase);
    }

    /// <summary>
    /// 计算当前基础值
    /// </summary>
    /// <returns></returns>
    public int GetPetNowBaseValue(Proto_PetInfo info)
    {
        // The sum of the current bases plus the star gain, where star gain is the five current
        // stars minus the five initial stars. Example: bases summing to 104, current stars 5 and
        // initial stars 3 give 106.
        return info.Nowvitalbase + info.Nowstrbase + info.Nowtghbase
            + info.Nowquickbase + info.Nowmagicbase + (info.NowVitalStar + info.NowStrStar + info.NowTghStar + info.NowQuickStar + info.NowMagicStar)
            - (info.Initvitalstar + info.Initstrstar + info.Inittghstar + info.Initquickstar + info.Initmagicstar);
    }

    /// <summary>
    /// 计算总档次
    /// </summary>
    /// <returns></returns>
    public int GetPetTotalBaseValue(Proto_PetInfo info)
    {
        // The max-base counterpart of GetPetNowBaseValue, with the same star gain added. For any
        // pet, this result minus GetPetNowBaseValue equals GetPetFileValue, because the star terms
        // cancel.
        return info.Maxvitalbase + info.Maxstrbase + info.Maxtghbase + info.Maxquickbase + info.Maxmagicbase + (info.NowVitalStar + info.NowStrStar + info.NowTghStar + info.NowQuickStar + info.NowMagicStar) - (info.Initvitalstar + info.Initstrstar + info.Inittghstar + info.Initquickstar + info.Initmagicstar);
    }

    /// <summary>
    /// 获取宠物种族
    /// </summary>
    /// <param name="index">种族索引</param>
    /// <returns></returns>
    public string GetTribe(int index)
    {
        // Valid indexes are 0 to 9; any other index throws IndexOutOfRangeException. The array is
        // built anew on every call.
        string[] names = new string[] { "人形系", "龙形系", "不死系", "飞行系", "昆虫系", "植物系", "野兽系", "特殊系", "金属系", "邪魔系" };
        return names[index];
    }

    /// <summary>
    /// 获取宠物种族icon
    /// </summary>
    /// <param name="index">种族索引</param>
    /// <returns></returns>
    public string GetTribeIconName(int index)
    {
        // Uses the same ten-slot order as GetTribe, so the name and the icon for one index belong
        // to the same tribe. Indexes outside 0 to 9 throw.
        string[] names = new string[] { "renxing", "long", "busi", "feixing", "kunchong", "zhiwu", "yeshou", "teshu", "jinshu", "xiemoz" };
        return names[index];
    }

    /// <summary>
    /// 打开宠物主界面
    /// </summary>
    /// <param name="uid">打开uid</param>
    /// <param name="index">选择宠物序号</param>
    public void OpenPetMain(string uid = "", int index = -1)
    {
        OpenPetData data = new OpenPetData();
        // An empty or null uid falls back to the main player. An index of -1 is replaced by the
        // first slot, in list order, whose useFlag is 1. If no slot is in use, -1 reaches the
        // panel unchanged.
        if (string.IsNullOrEmpty(uid))
        {
            uid = PlayerDataHolder.MainPlayerUid;
        }
        if (index == -1)
        {
            List<PetData> petDatas = PlayerDataHolder.GetPetDatasFromUid(uid);
            for (int i = 0; i < petDatas.Count; i++)
            {
                if (petDatas[i].useFlag == 1)
                {
                    index = i;
                    break;
                }
            }
        }
        data.index = index;
        UIManager.GetUIPanel<PetMainPanel>().Open(data);
    }

    #region  请求接口

    /// <summary>
    /// 改变角色当前状态
    /// </summary>
    /// <param name="uid"></param>
    /// <param name="index"></param>
    /// <param name="type"></param>
    public void ChangePetStatus(string uid, int index, int type)
    {
        // Builds the full five-slot status array the server expects, changing only the requested
        // slot. Null or unused slots count as 0. fightCount counts the slots whose current status
        // is 1.
        PetData pet;

        int[] tempStatus = new int[5];
        bool canSend = false;
        int fightCount = 0;
        List<PetData> petDatas = PlayerDataHolder.GetPetDatasFromUid(uid);
        PlayerData player = PlayerDataHolder.GetPlayerFromUid(uid);
        // The loop reads petDatas[0] to petDatas[4], so the uid's list must have at least five
        // entries, null or not.
        for (int i = 0; i < 5; i++)
        {
            pet = petDatas[i];
            tempStatus[i] = 0;
            if (pet != null && pet.useFlag == 1)
            {
                tempStatus[i] = pet.data.DepartureBattleStatus;
                if (tempStatus[i] == 1)
                {
                    fightCount++;
                }
            } 
        }
        // A request for status 2 first demotes any slot already at 2. The slot drops to 1 while
        // fewer than two slots sit at 1, and to 0 otherwise. fightCount is not updated by this
        // demotion. Example: statuses [2,1,0,0,0] with index 2 and type 2 give fightCount 1, slot
        // 0 becomes 1, and slot 2 is then set, producing [1,1,2,0,0].
        if (type == 2)
        {
            for (int i = 0; i < tempStatus.Length; i++)
            {
                if (tempStatus[i] == 2)
                {
                    if (fightCount < 2)
                    {
                        tempStatus[i] = 1;
                    }
                    else
                    {
                        tempStatus[i] = 0;
                    }
                }
            }
        } 
        pet = petDatas[index];
        // Values of 3 and above are clamped to 3 before the switch. A value that matches no case
        // leaves canSend false, so nothing is sent. An index outside 0 to 4 throws on the array
        // write.
        tempStatus[index] = type;
        if (tempStatus[index] >= 3)
        {
            tempStatus[index] = 3;
        }

        // The switch only decides whether to send; it never changes the local PetData. STANDBY
        // sends while fightCount is at most 2 when there is no battle pet or this slot is the
        // battle pet, and at most 1 when another slot is. FIGHT sends while fightCount is at most
        // 2; above that, it sends only if this pet is already at 1. REST and FIELD always send.
        switch ((CHAR_PET_BATTLE)tempStatus[index])
        {
            case CHAR_PET_BATTLE.REST:

                canSend = true;

                break;
            case CHAR_PET_BATTLE.STANDBY:
                if (player.battlePetID == -1)
                {
                    if (fightCount > 2)
                    {
                        canSend = false;
                    }
                    else
                    {
                        canSend = true;
                    }
                }
                else if (player.battlePetID == index)
                {
                    if (fightCount > 2)
                    {
                        canSend = false;
                    }
                    else
                    {
                        canSend = true;
                    }
                }
                else
                {
                    if (fightCount > 1)
                    {
                        canSend = false;
                    }
                    else
                    {
                        canSend = true;
                    }
                }

                break;
            case CHAR_PET_BATTLE.FIGHT:
                if (fightCount > 2)
                {
                    if (pet.data.DepartureBattleStatus == 1)
                    {
                        canSend = true;
                    }
                    else
                    {
                        canSend = false;
                    }
                }
                else
                {
                    canSend = true;
                }

                break;
            case CHAR_PET_BATTLE.FIELD:

                canSend = true;

                break;
        }

        if (canSend)
        {
            // Sends every slot's value, so the request also carries any demotion made in the array
            // above.
            SendPetOperation(uid, tempStatus[0], tempStatus[1], tempStatus[2], tempStatus[3], tempStatus[4]);
        }
    }
    /// <summary>
    /// 宠物加点
    /// </summary>
    /// <param name="type"></param>
    /// <param name="index"></param>
    public void SendResetPoint(string uid, string type, int index, int vital = 0, int str = 0, int tgh = 0, int quick = 0, int magic = 0)
    {
        // Stat amounts default to 0, so a caller passing only uid, type and index sends zeros for
        // all five.
        Proto_CS_PetPoint sendMsg = new Proto_CS_PetPoint();
        sendMsg.KUid = uid;
        sendMsg.Type = type;
        sendMsg.Havepetindex = index;
        sendMsg.Vital = vital;
        sendMsg.Str = str;
        sendMsg.Tgh = tgh;
        sendMsg.Quick = quick;
        sendMsg.Magic = magic;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PET_POINT_FUNC, sendMsg);
    }
    /// <summary>
    /// 换位
    /// </summary>
    /// <param name="type"></param>
    /// <param name="fromIndex"></param>
    /// <param name="toIndex"></param>
    public void SendPetHeadExchange(string type, int fromIndex, int toIndex, string uid, int haveIndex = -1)
    {
        // Shares Proto_CS_PetPoint and the point protocol with SendResetPoint; only the Type
        // string and the filled fields differ. Havepetindex is written only when haveIndex is 0 or
        // above; otherwise it stays at the message's default.
        Proto_CS_PetPoint sendMsg = new Proto_CS_PetPoint();
        sendMsg.Type = type;
        sendMsg.Fromindex = fromIndex;
        sendMsg.Toindex = toIndex;
        sendMsg.KUid = uid;
        if (haveIndex > -1)
        {
            sendMsg.Havepetindex = haveIndex;
        }
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PET_POINT_FUNC, sendMsg);
    }

    public void SendResetFile(string uid, string type, int index, bool vital_lock = false, bool str_lock = false,
        bool tgh_lock = false, bool quick_lock = false, bool magic_lock = false, int vital_auto = -2, int str_auto = -2,
        int tgh_auto = -2, int quick_auto = -2, int magic_auto = -2)
    {
        // The lock flags default to false and the auto values to -2, and all of them are always
        // written. The three-argument overload below leaves all of these at the message's
        // defaults.
        Proto_CS_PetReset sendMsg = new Proto_CS_PetReset();
        sendMsg.KUid = uid;
        sendMsg.Type = type;
        sendMsg.Index = index;
        sendMsg.VitalLock = vital_lock;
        sendMsg.StrLock = str_lock;
        sendMsg.TghLock = tgh_lock;
        sendMsg.QuickLock = quick_lock;
        sendMsg.MagicLock = magic_lock;
        sendMsg.VitalAuto = vital_auto;
        sendMsg.StrAuto = str_auto;
        sendMsg.TghAuto = tgh_auto;
        sendMsg.QuickAuto = quick_auto;
        sendMsg.MagicAuto = magic_auto;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PET_RESET_FUNC, sendMsg);
    }

    public void SendResetFile(string uid, string type, int index)
    {
        Proto_CS_PetReset sendMsg = new Proto_CS_PetReset();
        sendMsg.KUid = uid;
        sendMsg.Type = type;
        sendMsg.Index = index;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PET_RESET_FUNC, sendMsg);
    }

    /// <summary>
    /// 宠物放生
    /// </summary>
    /// <param name="index"></param>
    public void SendDropPet(string uid, int index)
    {
        Proto_CS_DropPet sendMsg = new Proto_CS_DropPet();
        sendMsg.KUid = uid;
        // The player's current location from PlayerDataHolder is sent along with the slot index.
        sendMsg.X = PlayerDataHolder.location.x;
        sendMsg.Y = PlayerDataHolder.location.y;
        sendMsg.Petindex = index;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_DROP_PET_FUNC, sendMsg);
    }




    /// <summary>
    /// 宠物图鉴存储原始信息
    /// </summary>
    private void InitPetBookData()
    {
        // Groups the enemy configs into tribe, then PetTypes, then the list of configs, and from
        // that builds the flat book list. It runs once from OnInit.
        var configs = Manager<ConfigManager>.Instance.GetTbCommEnemyBaseConfig().DataMap;
        petBookData = new Dictionary<int, Dictionary<int, List<EnemyCommBaseConfig>>>();
        // Keys 0 to 9 are created up front, so every tribe index GetTribe accepts has a group even
        // when no config uses it. Configs with an ETTRIBE outside that range get a new group
        // below.
        for (int i = 0; i < 10; ++i)
        {
            petBookData.Add(i, new Dictionary<int, List<EnemyCommBaseConfig>>());
        }
        foreach (var config in configs.Values)
        {
            //这些宠物不适合在图鉴中出现
            if (config.ETALBUMNO <= 0) continue;
            Dictionary<int, List<EnemyCommBaseConfig>> dict1;
            if (!petBookData.ContainsKey(config.ETTRIBE))
            {
                dict1 = new Dictionary<int, List<EnemyCommBaseConfig>>();
                petBookData.Add(config.ETTRIBE, dict1);
            }
            else
            {
                dict1 = petBookData[config.ETTRIBE];
            }
            List<EnemyCommBaseConfig> list;
            if (!dict1.ContainsKey(config.PetTypes))
            {
                list = new List<EnemyCommBaseConfig>();
                dict1.Add(config.PetTypes, list);
            }
            else
            {
                list = dict1[config.PetTypes];
            }
            list.Add(config);
        }
        // The flat list covers only tribes 0 to 8, giving nine entries. A PetTypes group with no
        // entry in the names table is left out here, whereas InitPetBookItem keeps such a group
        // under "未分类".
        m_PetBookList = new List<PetItemData>();
        for (int i = 0; i < 9; i++)
        {
            PetItemData data = new PetItemData();
            data.Title = GetTribe(i);
            data.IsExpanded = false;
            data.Tribe = i;
            data.SubItems = new List<SubPetItemData>();
            foreach (var sub in petBookData[i])
            {
                int key = sub.Key;
                var nameConfig = Manager<ConfigManager>.Instance.GetTbPetTypesNameConfig().GetOrDefault(key);
                if (nameConfig != null)
                {
                    SubPetItemData sdata = new SubPetItemData();
                    sdata.Title = nameConfig.Name;
                    sdata.Configs = sub.Value;
                    data.SubItems.Add(sdata);
                }
            }
            m_PetBookList.Add(data);
        }
    }

    /// <summary>
    /// 初始化图鉴列表
    /// </summary>
    public void InitPetBookItem()
    {
        // Replaces the tree on every call. It adds one parent per tribe key, with a child count
        // equal to that tribe's number of PetTypes groups, and passes true as the second
        // AddTreeItem argument only for tribe 0. Unlike PetBookList, it includes tribe 9. GetTribe
        // indexes a ten-name array, so every key in petBookData must be 0 to 9 or this throws.
        m_PetBookTreeView = new TreeViewItemCountMgr<TreePageData>();
        var nameConfig = Manager<ConfigManager>.Instance.GetTbPetTypesNameConfig().DataMap;
        foreach (var key in petBookData)
        {
            TreePageData data = default(TreePageData);
            data.index = key.Key;
            data.name = GetTribe(key.Key);
            var father = m_PetBookTreeView.AddTreeItem(key.Value.Count, key.Key == 0, data);
            foreach (var subKey in key.Value)
            {
                TreePageData subData = default(TreePageData);
                if (nameConfig.TryGetValue(subKey.Key, out var name))
                {
                    subData.name = name.Name;
                }
                else
                {
                    subData.name = "未分类";
                }
                subData.index = subKey.Key;
                subData.fatherIndex = key.Key;
                father.AddChildData(subData);
            }
        }
    }


    /// <summary>
    /// 刷新魂技能
    /// </summary>
    /// <param name="kuid"></param>
    private void RefreshSolderMagicData(string kuid)
    {
    }

    /// <summary>
    /// 设置玩家技能表
    /// </summary>
    public void SetAllSolerMagicData()
    {
    }


    private void OnPetRecycleCallback(byte[] data)
    {
    }

    private void OnRidePetCallback(byte[] data)
    {
        // The reply is re-broadcast only while PetRideChildPanel is open; otherwise it is
        // discarded without touching any state.
        Proto_SC_Pet_Ride msg = NetManager.ReadMsg<Proto_SC_Pet_Ride>(data);
        if (UIManager.GetChildPanel<PetRideChildPanel>().eUIState == EUIState.Open)
        {
            OnEvent.Dispatch(PET_TYPE_EVENT.RIDE_PET_STATE, msg);
        }

    }

    private void OnPetPrayCallback(byte[] data)
    {
        Proto_SC_Pray msg = NetManager.ReadMsg<Proto_SC_Pray>(data);
        PrayPanel panel = UIManager.GetUIPanel<PrayPanel>();
        // If PrayPanel is open, the reply goes out as a PET_PRAY event; otherwise the panel is
        // opened with the message.
        if (panel.eUIState == EUIState.Open)
        {
            OnEvent.Dispatch(PET_TYPE_EVENT.PET_PRAY, msg);
        }
        else
        {
            panel.Open(msg);
        }
    }


    /// <summary>
    /// 灵兽回收
    /// </summary>
    public void SendPetRecycle(string type)
    {
        Proto_CS_PetCodeWindows sendMsg = new Proto_CS_PetCodeWindows();
        // Only Type is filled; no KUid is set on this request.
        sendMsg.Type = type;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_CODE_PET_WINDOWS_FUNC, sendMsg);
    }

    /// <summary>
    /// 装备
    /// </summary>
    /// <param name="type">类型</param>
    /// <param name="itemIndex">背包地址</param>
    /// <param name="petIndex">宠物地址</param>
    public void SendPetEquip(string type, int itemIndex, int petIndex, string uid)
    {
        Proto_CS_PetEquip sendMsg = new Proto_CS_PetEquip();
        sendMsg.Type = type;
        // itemIndex is sent as Grid and petIndex as Solt.
        sendMsg.Grid = itemIndex;
        sendMsg.Solt = petIndex;
        sendMsg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PET_EQUIP_FUNC, sendMsg);
    }

    /// <summary>
    /// 骑乘
    /// </summary>
    /// <param name="type">请求类型</param>
    /// <param name="uid"></param>
    public void SendRidePetMsg(string type, string uid, int tribe = -2, int petIndex = -1)
    {
        Proto_CS_Pet_Ride sendMsg = new Proto_CS_Pet_Ride();
        // When the caller omits them, tribe -2 and index -1 are sent as they are.
        sendMsg.Type = type;
        sendMsg.Tribe = tribe;
        sendMsg.Index = petIndex;
        sendMsg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PET_RIDE_FUNC, sendMsg);
    }

    public void SendPrayMsg(string type, string uid, int attrId = -1)
    {
        Proto_CS_Pray sendMsg = new Proto_CS_Pray();
        sendMsg.Type = type;
        // attrId is sent as Id, defaulting to -1.
        sendMsg.Id = attrId;
        sendMsg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PRAY_FUNC, sendMsg);
    }

    public void SendResetBaseAttr(string type, int index, string uid, int vitalSet = 0, int strSet = 0, int tghSet = 0,
                                  int quickSet = 0, int magicSet = 0)
    {
        Proto_CS_PetResetBase sendMsg = new Proto_CS_PetResetBase();
        // The five set values default to 0 and go out on the reset-base protocol, which is
        // separate from the one SendResetFile uses.
        sendMsg.Type = type;
        sendMsg.Index = index;
        sendMsg.KUid = uid;
        sendMsg.VitalAuto = vitalSet;
        sendMsg.StrAuto = strSet;
        sendMsg.TghAuto = tghSet;
        sendMsg.QuickAuto = quickSet;
        sendMsg.MagicAuto = magicSet;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PET_RESETBASE_FUNC, sendMsg);
    }

    #endregion

    #region 宠物羁绊

    private void InitBondData()
    {
        // Splits each BondId into a bond id and a level and files the config's Attr, List,
        // NeedLevel and NeedPoint under that pair. If two configs produce the same id and level,
        // the first one kept wins and the later one is ignored.
        var configs = Manager<ConfigManager>.Instance.GetTbPetBondListConfig().DataList;
        for (int i = 0; i < configs.Count; ++i)
        {
            // The id is BondId divided by 100, rounded down, and the level is the remainder. For
            // example, 1203 gives id 12 and level 3, and 1200 gives id 12 and level 0. A negative
            // BondId such as -5 gives id -1 and level 95, because Floor rounds toward negative
            // infinity.
            int id = (int)Mathf.Floor(configs[i].BondId / 100f);
            int level = configs[i].BondId - id * 100;
            if (!AllBondDic.ContainsKey(id))
            {
                PetBondData _Temp = new PetBondData();
                PetBondSubData subData = new PetBondSubData()
                {
                    Level = level,
                    Attr = configs[i].Attr,
                    PetList = configs[i].List,
                    NeedLevel = configs[i].NeedLevel,
                    NeedPoint = configs[i].NeedPoint
                };
                _Temp.Id = id;
                _Temp.SubData = new Dictionary<int, PetBondSubData>() { { level, subData } };
                AllBondDic.Add(id, _Temp);
            }
            else if (!AllBondDic[id].SubData.ContainsKey(level))
            {
                PetBondSubData subData = new PetBondSubData()
                {
                    Level = level,
                    Attr = configs[i].Attr,
                    PetList = configs[i].List,
                    NeedLevel = configs[i].NeedLevel,
                    NeedPoint = configs[i].NeedPoint
                };
                AllBondDic[id].SubData.Add(level, subData);
            }
        }
    }


    /// <summary>
    /// 灵契更新
    /// </summary>
    /// <param name="data"></param>
    private void OnPetBondCallback(byte[] data)
    {
    }


    /// <summary>
    /// 宠物灵契发包
    /// </summary>
    /// <param name="uid"></param>
    /// <param name="type"></param>
    public void SendPetBond(string uid, string type, int petIndex, int bondPetIndex, int costPetIndex, int level)
    {
        Proto_CS_PetBond sendMsg = new Proto_CS_PetBond();
        // Each index is copied to its own field. The request goes out on the bond protocol, with
        // level passed through unchanged.
        sendMsg.KUid = uid;
        sendMsg.Type = type;
        sendMsg.Index = petIndex;
        sendMsg.CostPetIndex = costPetIndex;
        sendMsg.BondPetIndex = bondPetIndex;
        sendMsg.Level = level;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PETBOND_FUNC, sendMsg);
    }
    #endregion

    #region 宠物图鉴

    public Dictionary<int, int> GetPetBoodUnlockData(string uid)
    {
        // For a known uid, returns the live cached map, so any change a caller makes alters what
        // later incremental updates patch. For an unknown uid, returns a new empty map that is not
        // stored, so writes to it are lost.
        if (petBookUnlockData.ContainsKey(uid))
        {
            return petBookUnlockData[uid];
        }
        return new Dictionary<int, int>();
    }
    #endregion


}
