/*
 * Holds the state of one battle command: the attacking, defending and vicarious roles with their
 * indices, skill and weapon data, numeric results, and a BM_FLAG bitmask. Most Is* properties are
 * read-only views of that bitmask, while hit, end, guard-break and combo state are stored
 * separately and set by callers. EntryList lets one entry carry further entries.
 */
using cfg.Skill;
using System.Collections.Generic;
using UnityEngine;

public class CommandEntry
{
    public List<EntryInfo> SummonList;
    public BattleRole attacker;
    /// <summary>
    /// An index of -1 means no slot has been assigned; defenderindex and vicariousIndex use the
    /// same default.
    /// </summary>
    public int attackerIndex = -1;
    public BattleRole defender;
    public int defenderindex = -1;
    public BattleRole vicarious;
    public int vicariousIndex = -1;
    public string SkillName;
    public int panicflg = -1;//混乱
    public int SkillId = -1;
    public int SkillLevel;
    public TechConfig Perform;
    public int mp;
    public int ChangeAnimatorNo;
    public WeaponType Weapon;
    public int num;
    public int exnum;
    public int recoverNum;
    /// <summary>
    /// This is the only source for the derived Is* flags below; a value combining CRITICAL and
    /// COUNTER makes both IsCritical and IsCounter true.
    /// </summary>
    public BM_FLAG CommandFlag;
    public bool dontPlayDead;
    public B_DANCE danceType;
    /// <summary>
    /// 反射吸血,为true时生成一个反射命令，反射后对自己造成伤害
    /// </summary>
    public bool ReflectionBloodMagicFlag = false;
    public bool IsGuard => CommandFlag.HasFlag(BM_FLAG.GUARD);
    public bool IsMagicGuard => CommandFlag.HasFlag(BM_FLAG.MAGIC_GUARD);
    public bool IsDeath => CommandFlag.HasFlag(BM_FLAG.DEATH);
    public bool IsWakeUp => CommandFlag.HasFlag(BM_FLAG.WAKE_UP);
    public bool IsNormal => CommandFlag.HasFlag(BM_FLAG.NORMAL);
    public bool IsAvoidance => CommandFlag.HasFlag(BM_FLAG.AVOIDANCE);
    public bool IsMikawashi => CommandFlag.HasFlag(BM_FLAG.MIKAWASHI);
    public bool IsCritical => CommandFlag.HasFlag(BM_FLAG.CRITICAL);
    public bool IsCounter => CommandFlag.HasFlag(BM_FLAG.COUNTER);
    public bool IsCrossCounter => CommandFlag.HasFlag(BM_FLAG.CROSS_COUNTER);
    public bool IsBodyGuard => CommandFlag.HasFlag(BM_FLAG.BODYGUARD);
    /// <summary>
    /// Unlike the neighbouring flags, this is not read from CommandFlag, so changing CommandFlag
    /// does not affect it.
    /// </summary>
    public bool IsGuardBreak { get; set; }
    public bool IsComboAttack { get; set; }
    public bool IsKickOff01 => CommandFlag.HasFlag(BM_FLAG.AKO1);
    public bool IsStone => CommandFlag.HasFlag(BM_FLAG.STONE);
    /// <summary>
    /// 反射物理
    /// </summary>
    public bool IsReflectionPhysics => CommandFlag.HasFlag(BM_FLAG.REFLECTION_PHYSICS);
    /// <summary>
    /// 吸収物理
    /// </summary>
    public bool IsAbsorbPhysics => CommandFlag.HasFlag(BM_FLAG.ABSORB_PHYSICS);
    /// <summary>
    /// 無効物理
    /// </summary>
    public bool IsIneffectivePhysics => CommandFlag.HasFlag(BM_FLAG.INEFFECTIVE_PHYSICS);
    /// <summary>
    /// 反射魔法
    /// </summary>
    public bool IsReflectionMagic => CommandFlag.HasFlag(BM_FLAG.REFLECTION_MAGIC);
    /// <summary>
    /// 吸収魔法
    /// </summary>
    public bool IsAbsorbMagic => CommandFlag.HasFlag(BM_FLAG.ABSORB_MAGIC);
    /// <summary>
    /// 無効魔法
    /// </summary>
    public bool IsIneffectiveMagic => CommandFlag.HasFlag(BM_FLAG.INEFFECTIVE_MAGIC);
    public bool IsSuccess => CommandFlag.HasFlag(BM_FLAG.SUCCESS);
    public bool IsSpecialGuard => CommandFlag.HasFlag(BM_FLAG.SPECIAL_GUARD);
    /// <summary>
    /// True when either weapon flag is set, so a broken weapon also counts as weapon damage.
    /// </summary>
    public bool IsWeaponDamage => CommandFlag.HasFlag(BM_FLAG.WEAPON_DAMAGE) || CommandFlag.HasFlag(BM_FLAG.WEAPON_BROKEN);
    public bool IsEquipDamage => CommandFlag.HasFlag(BM_FLAG.EQUIP_DAMAGE) || CommandFlag.HasFlag(BM_FLAG.EQUIP_BROKEN) || CommandFlag.HasFlag(BM_FLAG.EQUIP_HURT);
    public bool IsExDamage => CommandFlag.HasFlag(BM_FLAG.PET_EXDAGAGE);
    public Vector3 AttackPosition { get; set; }
    public bool IsHit { get; set; }
    public bool ActionEnd { get; set; }
    /// <summary>
    /// Starts true, unlike ActionEnd, which starts false.
    /// </summary>
    public bool SkillEnd { get; set; } = true;
    public bool needPlayAttack = true;
    /// <summary>
    /// Starts as an empty list, so entries can be added without a null check.
    /// </summary>
    public List<CommandEntry> EntryList { get; set; } = new List<CommandEntry>();
    public bool MultiplayAttack { get; set; }
    public int HitBack { get; set; }
    public Vector3 HitPos { get; set; }
}
