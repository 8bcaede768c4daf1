using System.Collections.Generic;
using cfg.Common;
using UnityEngine;


/// <summary>
/// 玩家数据
/// </summary>
public class PlayerData
{
    public string Uid; // 账号ID

    public uint animationDataID;

    public uint weaponsAnimid;

    /// <summary>
    /// 服务端下发监狱或pk岛基础模型ID
    /// </summary>
    public uint baseAnimid;

    /// <summary> 玩家自身头像ID </summary>
    public int avatarID;

    public Direction direction;
    public int hp;
    public int maxHp;
    public int mp;
    public int maxMp;
    public int emptySkillSlot;
    
    public int encounterStatus;

    public int gmMode;

    public int vital;
    public int vital2;
    public int str;
    public int str2;
    public int tgh;
    public int tgh2;
    public int dex;
    public int dex2;
    public int magic;
    public int magic2;
    public int ModStamina = 0;
    public int ModDex = 0;
    public int ModIntelligence = 0;
    public int AttackPower = 0;
    public int DefencePower = 0;
    public int Agility = 0;
    public int MagicPower = 0;
    public int Recovery = 0;
    public int ModCritical = 0;
    public int ModCounter = 0;
    public int ModHitRate = 0;
    public int ModAvoid = 0;
    public int Poison = 0;
    public int Sleep = 0;
    public int Stone = 0;
    public int Drunk = 0;
    public int Confusion = 0;
    public int Amnesia = 0;
    public int Repoison = 0;
    public int Resleep = 0;
    public int Restone = 0;
    public int Redrunk = 0;
    public int Reconfusion = 0;
    public int Reamnesia = 0;
    public int Recritical = 0;
    public int DuelPoint = 0;
    public int Injury = 0;
    public int Tribe = 0; //种族类别(族争相关)
    public int Penalty = 0; //惩罚值
    public int RebirthLevel = 0; //转生编号
    public int pos;

    /// <summary>
    /// 能不能进行技能遗忘的操作
    /// </summary>
    public int HaveSkillLimit;
    
    /// <summary>
    /// 魔攻
    /// </summary>
    public int magicStr;
    
    /// <summary>
    /// 魔防
    /// </summary>
    public int magicResistance;

    /// <summary>
    /// 背包格子数
    /// </summary>
    public int itemGridNum;


    /// <summary>
    /// 取走积分数量
    /// </summary>
    public int pointvalue;

    private int m_WalkSpeed;

    public int walkSpeed
    {
        get { return m_WalkSpeed; }
        set { m_WalkSpeed = value; }
    }

    public int Job;

    public string JobName;

    public int JobAncestry;

    public string JobAncestryName;

    public string titleName;

    /// <summary>
    /// 玩家自身头衔ID
    /// </summary>
    public int titleID;

    /// <summary>
    /// 玩家自身聊天框ID
    /// </summary>
    public int chatID;

    /// <summary>
    /// 玩家自身头像ID
    /// </summary>
    public int headID;

    public long exp;

    public long maxExp;

    public int level;

    public int charm;

    public int earth;

    public int water;

    public int fire;

    public int wind;

    /// <summary>
    /// 魔晶石
    /// </summary>
    public int crystal;

    /// <summary>
    /// 锁定的魔晶石
    /// </summary>
    public int lockCrystal;

    /// <summary>
    /// 金币，可交易金币
    /// </summary>
    public int gold;

    /// <summary>
    /// 不可交易金币
    /// </summary>
    public int unBindGold;


    /// <summary>
    /// 魔力核心数值
    /// </summary>
    public int MagicCore;

    public int vigor;

    public int dayVigor;

    public int vigorCount;

    public int areaTime; //体力恢复剩余时间

    public int fame;

    /// <summary>
    /// 今日获取声望
    /// </summary>
    public int DailyFame;


    public string name;

    public PROTO_CHAR_FS etcFlag;


    private short m_BattlePetID;

    /// <summary>
    /// OnBattlePetIdChanged fires only on a real change, so assigning the same id is silent.
    /// Listeners run inside the setter.
    /// </summary>
    public short battlePetID
    {
        get { return m_BattlePetID; }
        set
        {
            if (m_BattlePetID != value)
            {
                m_BattlePetID = value;
                OnBattlePetIdChanged?.Invoke();
            }
        }
    }

    public int dropMagicStoneSwitch;

    /// <summary>
    /// 今天寻宝卡可以使用的时间
    /// </summary>
    public int cardTime;

    /// <summary>
    /// 寻宝卡结束后，待领取的奖励金币
    /// </summary>
    public int cardGold;

    /// <summary>
    /// 寻宝讲座状态
    /// </summary>
    public int cardStatus;

    /// <summary>
    /// 家族名称
    /// </summary>
    public string familyName;

    /// <summary>
    /// 家族职位
    /// </summary>
    public int familyJob;

    /// <summary>
    /// 家族徽章
    /// </summary>
    public int familyBadge;

    /// <summary>
    /// 家族ID
    /// </summary>
    public int familyId;

    /// <summary>
    /// 玩家背包物品
    /// </summary>
    public List<ItemData> itemPool;

    /// <summary>
    /// Starts at -1, the same value CharacterData uses to mean invalid.
    /// </summary>
    public int objindex = -1;

    /// <summary>
    /// 锁相宠
    /// </summary>
    public int lockFlag;

    /// <summary>
    /// 挂机
    /// </summary>
    public int offLineTime;

    public int hpPond;

    public int mpPond;

    /// <summary>
    /// 输入6个0-9数字地图验证
    /// </summary>
    public int validationFlag;


    /// <summary>
    /// 攻心数
    /// </summary>
    public int bpNum;

    /// <summary>
    /// 攻心石已使用的个数
    /// </summary>
    public int bpUse;


    /// <summary>
    /// 头上佩戴的发饰 武纹晶魔
    /// </summary>
    public uint headDress;

    /// <summary>
    /// 玩家地图wmapid
    /// </summary>
    public int mapId;

    /// <summary>
    /// 玩家地图层数
    /// </summary>
    public int floor;

    /// <summary>
    /// 引导关卡 ID
    /// </summary>
    public int guideIndex;

    /// <summary>
    /// 完美点数
    /// </summary>
    public int integralNum;


    /// <summary>
    /// 挑战回忆
    /// </summary>
    public int testCommemorativeCoin;

    /// <summary>
    /// 打造宠物重置道具数量
    /// </summary>
    public int petResetItemNum;


    /// <summary>
    /// 技能外观变化id
    /// </summary>
    public int skinId;


    /// <summary>
    /// 是否是VIP卡
    /// </summary>
    public int vipCard;


    public int downloadResAward;

    /// <summary>
    /// 维修次数
    /// </summary>
    public int repairBattle;

    /// <summary>
    /// This is a public field. Subscribe with +=, because = replaces the other listeners.
    /// </summary>
    public System.Action OnBattlePetIdChanged;

    /// <summary> 坐骑 </summary>
    public int RideSkinId;

    /// <summary>
    /// Loaded on the first read of either ride-skin property and shared by both.
    /// </summary>
    private cfg.Other.TbRidePetSkinConfig m_rideSkin;

    /// <summary>
    /// 0 when the table has no row for RideSkinId.
    /// </summary>
    public int RideSkinGrano
    {
        get
        {
            if (m_rideSkin == null)
            {
                m_rideSkin = Manager<cfg.ConfigManager>.Instance.GetTbRidePetSkinConfig();
            }

            if (m_rideSkin.DataMap.ContainsKey(RideSkinId))
            {
                return m_rideSkin.DataMap[RideSkinId].Grano;
            }

            return 0;
        }
    }

    /// <summary>
    /// Speed multiplier. For example, GoRun 25 gives 1.25. Returns 1 when the table has no row for
    /// RideSkinId.
    /// </summary>
    public float RideSkinGoRun
    {
        get
        {
            if (m_rideSkin == null)
            {
                m_rideSkin = Manager<cfg.ConfigManager>.Instance.GetTbRidePetSkinConfig();
            }

            if (m_rideSkin.DataMap.ContainsKey(RideSkinId))
            {
                return m_rideSkin.DataMap[RideSkinId].GoRun / 100f + 1;
            }

            return 1;
        }
    }
    
    /// <summary> 玩具 ReBirthView:用来存储人物形象  巧克力1-3、仙人球1-3、波板糖1-3、霓虹球1-3、蕾丝球1-3  </summary>
    public int RoleHole;
    
    /// <summary> 服务端传过来的是string类  apng转序列帧的文件后缀标记值，用于客户端显示 (随机气泡 0是free  1货币)  </summary>
    public int ReBirthView;

    /// <summary> 游戏变速  </summary>
    public bool SpeedUp;

    /// <summary> 月卡时间 </summary>
    public int MonthCardTime;

    /// <summary> 战棋卡结束时间 0 为还未开 </summary>
    public int PlayCardTime;
    
    /// <summary>
    /// 微信分享成功关闭左侧栏 详见 1220627_需求_（第二期）我的界面左侧栏   FE服的唯一标识（不同的游戏账号存同一台微信上都会记录关闭）  0：关闭 1：打开  点击X 0   区服1 值0   区服2 值0   // 记录最大8区  0000 0000
    /// </summary>
    public int keyMczx;

    /// <summary>
    /// 家族徽章
    /// </summary>
    public int familyBattleCaseName;

    /// <summary>
    /// 家族贡献
    /// </summary>
    public int FamilyContribute;

    /// <summary>
    /// 家族职位 0-族长  1-长老  2-成员
    /// </summary>
    public int jobRank;

    public int FlurryScore;

    //可使用的家族徽章
    public List<int> canUseFamilyImg;
    
    /// <summary> 战棋卡是否开启 </summary>
    public bool PlayCardOpen
    {
        // Open only while server time is earlier than PlayCardTime. A value of 0 reads closed for
        // any positive server time.
        get { return TimeManager.GetServerTime() < PlayCardTime; }
    }
}
