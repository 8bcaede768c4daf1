/*
 * Turns one battle instruction, already split into string tokens, into a CommandEntry tree and
 * then plays it back as an animated action. ParseCommand moves a shared cursor through subCmdArr.
 * It reads a packed skill id and level, then a token layout chosen by the skill id, and records
 * every role index it touches in actionRoleSet. CheckShineBack has to run before Execute, because
 * it resolves the skill and tech config rows and sets validCmd; without it, Execute finishes at
 * once. Execute chooses an action from the weapon type or from the tech config, waits for it,
 * hands it back to ActionFactory and advances the attacker's action counter. OnDestroy and
 * SetGlobalTimeScale reach whatever action is still held in m_Action.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Elravex;
using cfg.Skill;

/// <summary>
/// 战斗中技能指令类
/// </summary>
public class SkillCommand : BattleCommandBase
{
    /// <summary>
    /// 指令参数列表
    /// </summary>
    public List<EntryInfo> entryInfoList;
    /// <summary>
    /// 行动类，执行指令逻辑
    /// </summary>
    private BaseAction m_Action;
    /// <summary>
    /// 技能配置表
    /// </summary>
    private cfg.Skill.SkillConfig m_SkillConfig;
    /// <summary>
    /// 技（战技）配置表
    /// </summary>
    private cfg.Skill.TechConfig m_TechConfig;
    /// <summary>
    /// 是否合法行动
    /// </summary>
    private bool validCmd;


    /// <summary>
    /// 解析技能指令格式
    /// </summary>
    /// <param name="subCmdIndex"></param>
    protected override void ParseCommand(ref int subCmdIndex)
    {
        // A new list is made on every parse, but only the skill id 93 branch fills it and passes
        // it on to topEntry.SummonList.
        entryInfoList = new List<EntryInfo>();

        // Every branch below writes into this root entry. Per-target data goes into its EntryList
        // as child CommandEntry objects.
        this.topEntry = new CommandEntry();
        // The cursor is pre-incremented before every read. On entry, subCmdIndex points at the
        // token before the skill number; on return, it points at the last token consumed, and the
        // caller carries on from there.
        int skillNum = getIntNum(subCmdArr[++subCmdIndex]);
        // The upper 16 bits hold the skill id and the lower 16 bits the level. For 786435 = (12 <<
        // 16) + 3, SkillId is 12 and SkillLevel is 3. Shift binds tighter than &, so this reads as
        // (skillNum >> 16) & 65535.
        this.topEntry.SkillId = skillNum >> 16 & 65535;      //技能编号（编号+等级）    
        this.topEntry.SkillLevel = skillNum & 65535;       //技能等级
        // Each case reads a header, usually mp, weapon type and attacker index. Most ids then read
        // a repeated per-target group until the look-ahead token is "FF", and that token is not
        // consumed here. The read order must match the sender exactly, because one field read too
        // many or too few shifts every later field.
        switch (topEntry.SkillId)
        {
            // The plain attack builds no per-target list. It stores a single num value on topEntry
            // itself and forces CommandFlag to zero.
            case 12:	//攻击指令
                {
                    topEntry.mp = getIntNum(this.subCmdArr[++subCmdIndex]);                             //魔力消费
                    topEntry.Weapon = (WeaponType)getIntNum(this.subCmdArr[++subCmdIndex]);                    //武器类型
                    topEntry.attackerIndex = getIntNum(this.subCmdArr[++subCmdIndex]);                  //我方角色编号
                    actionRoleSet.Add(this.topEntry.attackerIndex);
                    topEntry.CommandFlag = (BM_FLAG)0;
                    topEntry.num = getIntNum(this.subCmdArr[++subCmdIndex]);
                }
                break;
            case 19:	//分身攻击指令
            case 20:	//三重攻击指令
            case 21:	//四重攻击指令
            case 22:	//五重攻击指令
            case 23:	//六重攻击指令
            case 24:	//七重攻击指令
            case 25:	//八重攻击指令
            case 26:	//九重攻击指令
            case 27:	//十重攻击指令
            case 28:	//十一重攻击指令
            case 29:	//十二重攻击指令
            case 30:	//十三重攻击指令
            case 31:	//十四重攻击指令
            case 61:	//干扰攻击指令
            case 62:	//剑气飞行指令
            case 63:	//反射攻击指令
            case 82:	//备份攻击指令
            case 83:	//被替身攻击指令
            case 85:	//替身攻击指令 
            case 96:	//潜行攻击
            case 97:	//暗杀攻击
            case 300:	//PERFORMANCE（复合演出）指令
            case 1011:	//PERFORMANCE_1（复合演出）指令
            case 2201:	//PERFORMANCE_2（复合演出）指令
				this.topEntry.mp = getIntNum(this.subCmdArr[++subCmdIndex]);
				this.topEntry.Weapon = (WeaponType)getIntNum(this.subCmdArr[++subCmdIndex]);
				this.topEntry.attackerIndex = getIntNum(this.subCmdArr[++subCmdIndex]);
                actionRoleSet.Add(this.topEntry.attackerIndex);
                // MultiplayAttack marks that every child entry shares the header's attacker
                // instead of reading its own.
                this.topEntry.MultiplayAttack = true;
                // The loop peeks one token ahead and stops when that token is "FF", which stays
                // unread.
                while (subCmdIndex < subCmdArr.Length && subCmdArr[subCmdIndex + 1] != "FF") {
					CommandEntry commandEntry = new CommandEntry();
					commandEntry.vicariousIndex = -1;
					commandEntry.panicflg = -1;
					commandEntry.attackerIndex = topEntry.attackerIndex;
                    commandEntry.defenderindex = getIntNum(this.subCmdArr[++subCmdIndex]);
                    actionRoleSet.Add(commandEntry.defenderindex);
                    commandEntry.CommandFlag = (BM_FLAG)getIntNum(this.subCmdArr[++subCmdIndex]);
					// Each target costs three tokens (defender, flag, num), or four when
					// IsExDamage adds exnum, before the optional ChangeAnimatorNo.
					commandEntry.num = getIntNum(this.subCmdArr[++subCmdIndex]);           //伤害计算
                    if (commandEntry.IsExDamage)                                    //暴击
                    {
                        commandEntry.exnum = getIntNum(this.subCmdArr[++subCmdIndex]);
                    }
                    // This peeks at the next token without advancing the cursor. A value of 255,
                    // or 0 to 19, is left unconsumed so the next loop pass handles it, and
                    // ChangeAnimatorNo is 0. Any other value, for example 35, is consumed as this
                    // entry's ChangeAnimatorNo.
                    int index = getIntNum(subCmdArr[subCmdIndex + 1]);             //下一个指令，巨大化解析
                    if (index == 255 || (index >= 0 && index < 20))
                    {
                        commandEntry.ChangeAnimatorNo = 0;
                        this.topEntry.EntryList.Add(commandEntry);
                    }
                    else
                    {
                        commandEntry.ChangeAnimatorNo = getIntNum(this.subCmdArr[++subCmdIndex]);
                        this.topEntry.EntryList.Add(commandEntry);
                    }
                }
				break;
			case 93:	//攻守一体类指令  
				// Case 93 reads records of nine tokens each: index, name, base image, level, hp,
				// max hp, mp, max mp and flags. These go into entryInfoList rather than EntryList.
				this.topEntry.mp = getIntNum(this.subCmdArr[++subCmdIndex]);
				this.topEntry.Weapon = (WeaponType)getIntNum(this.subCmdArr[++subCmdIndex]);
				this.topEntry.attackerIndex = getIntNum(this.subCmdArr[++subCmdIndex]);
                actionRoleSet.Add(this.topEntry.attackerIndex);
                while (this.subCmdArr[subCmdIndex+1] != "FF") {
					EntryInfo infoEntry = new EntryInfo();
					infoEntry.index = getIntNum(this.subCmdArr[++subCmdIndex]);
                    actionRoleSet.Add(infoEntry.index);
                    // The name is the only field in the record that is not parsed as a number; it
                    // is unescaped instead.
                    infoEntry.name = NetworkUtils.UnEscapeString(this.subCmdArr[++subCmdIndex]);
					infoEntry.baseimageNo = getIntNum(this.subCmdArr[++subCmdIndex]);
					infoEntry.lv = getIntNum(this.subCmdArr[++subCmdIndex]);
					infoEntry.hp = getIntNum(this.subCmdArr[++subCmdIndex]);
					infoEntry.maxhp = getIntNum(this.subCmdArr[++subCmdIndex]);
					infoEntry.mp = getIntNum(this.subCmdArr[++subCmdIndex]);
					infoEntry.maxmp = getIntNum(this.subCmdArr[++subCmdIndex]);
					infoEntry.flg = (BC_FLAG)getIntNum(this.subCmdArr[++subCmdIndex]);
					entryInfoList.Add(infoEntry);
				}
                // SummonList receives the same list instance held in entryInfoList, so a change
                // made through either reference is visible through both.
                this.topEntry.SummonList = entryInfoList;
				break;
			case 257:	//紧急指令
			case 32:	//超级制止指令
			case 33:	//吸血攻击指令 
			case 34:	//力竭攻击指令
			case 35:	//技穿透攻击指令
			case 36:	//魔力强化指令
			case 37:	//精神力强化指令
			case 38:	//HP强化指令
			case 39:	//HP转化指令
			case 40:	//魔术效果增加指令
			case 41:	//药物效果增加指令
			case 42:	//打诱导
			case 43:	//中诱导
			case 44:	//状态诱导
			case 45:	//降势诱导
			case 46:	//状态诱导2
			case 47:	//状态诱导3
			case 48:	//状态诱导4
			case 49:	//状态诱导5
			case 54:	//聚气诱导
			case 55:	//魔力诱导
			case 56:	//防技诱导
			case 57:	//抵抗诱导
			case 58:	//集中诱导
			case 59:	//自信诱导
			case 60:	//注意诱导
			case 64:	//Counter Attack指令
			case 65:	//Parry指令
			case 66:	//Evasion指令
			case 67:	//Repose指令
			case 86:	//离脱指令
			case 1032:	//战技发动指令 
				// For these ids each target costs two tokens, defender index and flag. num stays
				// -1 because the sender supplies no value for these targets.
				this.topEntry.mp = getIntNum(this.subCmdArr[++subCmdIndex]);
				this.topEntry.Weapon = (WeaponType)getIntNum(this.subCmdArr[++subCmdIndex]);
				this.topEntry.attackerIndex = getIntNum(this.subCmdArr[++subCmdIndex]);
                actionRoleSet.Add(this.topEntry.attackerIndex);
                this.topEntry.MultiplayAttack = true;
                while (subCmdIndex < subCmdArr.Length && subCmdArr[subCmdIndex + 1] != "FF") {
					CommandEntry commandEntry = new CommandEntry();
					commandEntry.vicariousIndex = -1;
					commandEntry.panicflg = -1;
                    commandEntry.num = -1;
                    commandEntry.attackerIndex = topEntry.attackerIndex;
                    commandEntry.defenderindex = getIntNum(this.subCmdArr[++subCmdIndex]);
                    actionRoleSet.Add(commandEntry.defenderindex);
                    commandEntry.CommandFlag = (BM_FLAG)getIntNum(this.subCmdArr[++subCmdIndex]);
                    this.topEntry.EntryList.Add(commandEntry);
				}
				break;
			case 50:	//Interrupt指令
			case 51:	//移攻防Interrupt指令
			case 52:	//移攻防Interrupt2指令
			case 53:	//移攻防Interrupt3指令
			case 88:	//抢位技指令
				// Interrupt-type ids read only the three header tokens, so EntryList is left as it
				// was constructed.
				this.topEntry.mp = getIntNum(this.subCmdArr[++subCmdIndex]);
				this.topEntry.Weapon = (WeaponType)getIntNum(this.subCmdArr[++subCmdIndex]);
				this.topEntry.attackerIndex = getIntNum(this.subCmdArr[++subCmdIndex]);
                actionRoleSet.Add(this.topEntry.attackerIndex);
				break;
			case 99:	//POSSESSION_INIT（附体）指令
			case 100:	//捕获指令
			case 101:	//捕获分析指令
			case 102:	//捕获成功指令
			case 103:	//捕获失败指令
			case 104:	//捕获结束指令
                {
                    // Capture and possession-start ids use the same two-token target layout as the
                    // status group above, but do not set MultiplayAttack.
                    topEntry.mp = getIntNum(this.subCmdArr[++subCmdIndex]);                             //魔力消费
                    topEntry.Weapon = (WeaponType)getIntNum(this.subCmdArr[++subCmdIndex]);                    //武器类型
                    topEntry.attackerIndex = getIntNum(this.subCmdArr[++subCmdIndex]);                  //我方角色编号
                    actionRoleSet.Add(this.topEntry.attackerIndex);

                    while (subCmdIndex < subCmdArr.Length && subCmdArr[subCmdIndex + 1] != "FF")
                    {
                        CommandEntry commandEntry = new CommandEntry();
                        commandEntry.vicariousIndex = -1;
                        commandEntry.panicflg = -1;
                        commandEntry.num = -1;
                        commandEntry.attackerIndex = topEntry.attackerIndex;                            //此处为了方便施术方和受术方的解析复用，统一设置为攻击者角色编号
                        commandEntry.defenderindex = getIntNum(this.subCmdArr[++subCmdIndex]);          //受术方角色编号
                        actionRoleSet.Add(commandEntry.defenderindex);
                        commandEntry.CommandFlag = (BM_FLAG)getIntNum(this.subCmdArr[++subCmdIndex]);   //受术方命令值
                        this.topEntry.EntryList.Add(commandEntry);
                    }
                }
                break;
			case 98:
			case 105:	//POSSESSION（附体）指令
				// These ids carry one extra header token, danceType, read before the attacker
				// index. The target layout that follows depends on it.
				this.topEntry.mp = getIntNum(this.subCmdArr[++subCmdIndex]);
				this.topEntry.Weapon = (WeaponType)getIntNum(this.subCmdArr[++subCmdIndex]);
				this.topEntry.danceType = (B_DANCE)getIntNum(this.subCmdArr[++subCmdIndex]);
                this.topEntry.attackerIndex = getIntNum(this.subCmdArr[++subCmdIndex]);
                actionRoleSet.Add(this.topEntry.attackerIndex);
                // A danceType not listed here reads no targets at all.
                switch (topEntry.danceType)
                {
                    case B_DANCE.POISON:
                    case B_DANCE.SLEEP:
                    case B_DANCE.STONE:
                    case B_DANCE.INEBRIETY:
                    case B_DANCE.CONFUSION:
                    case B_DANCE.FORGET:
                    case B_DANCE.DEATH:
                    case B_DANCE.STATUS_RECOVER:
                        {
                            // Status-type dance kinds read defender and flag per target, with num
                            // kept at -1.
                            while (subCmdIndex < subCmdArr.Length && subCmdArr[subCmdIndex + 1] != "FF") {
                                CommandEntry commandEntry = new CommandEntry();
                                commandEntry.vicariousIndex = -1;
                                commandEntry.panicflg = -1;
                                commandEntry.num = -1;
                                commandEntry.attackerIndex = topEntry.attackerIndex;
                                commandEntry.defenderindex = getIntNum(this.subCmdArr[++subCmdIndex]);
                                actionRoleSet.Add(commandEntry.defenderindex);
                                commandEntry.CommandFlag = (BM_FLAG)getIntNum(this.subCmdArr[++subCmdIndex]);
                                this.topEntry.EntryList.Add(commandEntry);
                            }
                        }
                        break;
                    case B_DANCE.POWER:
                    case B_DANCE.PET_RETURN:
                        {
                            // POWER and PET_RETURN targets take one token each, the defender
                            // index. vicariousIndex, panicflg, num and CommandFlag are not
                            // assigned on this path.
                            while (subCmdIndex < subCmdArr.Length && subCmdArr[subCmdIndex + 1] != "FF") {
                                CommandEntry commandEntry = new CommandEntry();
                                commandEntry.attackerIndex = topEntry.attackerIndex;
                                commandEntry.defenderindex = getIntNum(this.subCmdArr[++subCmdIndex]);
                                actionRoleSet.Add(commandEntry.defenderindex);
                                this.topEntry.EntryList.Add(commandEntry);
                            }
                        }
                        break;
                    case B_DANCE.POSITION:
                        {
                            while (subCmdIndex < subCmdArr.Length && subCmdArr[subCmdIndex + 1] != "FF") {
                                CommandEntry commandEntry = new CommandEntry();
                                commandEntry.vicariousIndex = -1;
                                commandEntry.panicflg = -1;
                                commandEntry.num = -1;
                                commandEntry.attackerIndex = topEntry.attackerIndex;
                                commandEntry.defenderindex = getIntNum(this.subCmdArr[++subCmdIndex]);
                                // The mirrored slot within the same group of ten is also recorded.
                                // A remainder below 5 adds 5 and any other remainder subtracts 5,
                                // so index 13 adds 18 and index 17 adds 12.
                                int index = commandEntry.defenderindex;
                                if (index % 10 < 5) {
                                    actionRoleSet.Add(index + 5);
                                } else {
                                    actionRoleSet.Add(index - 5);
                                }
                                actionRoleSet.Add(index);
                                actionRoleSet.Add(commandEntry.defenderindex);
                                // CommandFlag is fixed to zero because position targets send only
                                // the defender index.
                                commandEntry.CommandFlag = 0;
                                this.topEntry.EntryList.Add(commandEntry);
                            }
                        }
                        break;
                    case B_DANCE.REVIVE:
                        {
                            while (subCmdIndex < subCmdArr.Length && subCmdArr[subCmdIndex + 1] != "FF") {
                                CommandEntry commandEntry = new CommandEntry();
                                commandEntry.vicariousIndex = -1;
                                commandEntry.panicflg = -1;
                                commandEntry.attackerIndex = topEntry.attackerIndex;
                                commandEntry.defenderindex = getIntNum(this.subCmdArr[++subCmdIndex]);
                                actionRoleSet.Add(commandEntry.defenderindex);
                                commandEntry.CommandFlag = (BM_FLAG)getIntNum(this.subCmdArr[++subCmdIndex]);
                                // REVIVE targets read defender, flag and num, plus exnum when
                                // IsExDamage holds, so a target takes three or four tokens.
                                commandEntry.num = getIntNum(this.subCmdArr[++subCmdIndex]);
                                if (commandEntry.IsExDamage)                                    //回复时暴击
                                {
                                    commandEntry.exnum = getIntNum(this.subCmdArr[++subCmdIndex]);
                                }
                                this.topEntry.EntryList.Add(commandEntry);
                            }
                        }
                        break;
                    case B_DANCE.BOMB:
                    case B_DANCE.SACRIFICE:
                        {
                            // BOMB and SACRIFICE first read one role index into
                            // topEntry.defenderindex. Every following entry then uses that role as
                            // its attackerIndex, not the caster.
                            this.topEntry.defenderindex = getIntNum(this.subCmdArr[++subCmdIndex]);
                            actionRoleSet.Add(this.topEntry.defenderindex);
                            while (subCmdIndex < subCmdArr.Length && subCmdArr[subCmdIndex + 1] != "FF") {
                                CommandEntry commandEntry = new CommandEntry();
                                commandEntry.vicariousIndex = -1;
                                commandEntry.panicflg = -1;
                                commandEntry.attackerIndex = topEntry.defenderindex;
                                commandEntry.defenderindex = getIntNum(this.subCmdArr[++subCmdIndex]);
                                actionRoleSet.Add(commandEntry.defenderindex);
                                commandEntry.CommandFlag = (BM_FLAG)getIntNum(this.subCmdArr[++subCmdIndex]);
                                commandEntry.num = getIntNum(this.subCmdArr[++subCmdIndex]);          //伤害值
                                if (commandEntry.IsExDamage)                                    //暴击
                                {
                                    commandEntry.exnum = getIntNum(this.subCmdArr[++subCmdIndex]);
                                }
                                this.topEntry.EntryList.Add(commandEntry);
                            }
                        }
                        break;
                    default:
                        break;
                }
                break;
            case 302:	//同技指令
				// Every target reads defender and flag. A num token follows only when SkillLevel
				// is 9 or more, so a level 8 target costs two tokens and a level 9 target three.
				// Below level 9, num stays -1.
				this.topEntry.mp = getIntNum(this.subCmdArr[++subCmdIndex]);
				this.topEntry.Weapon = (WeaponType)getIntNum(this.subCmdArr[++subCmdIndex]);
				this.topEntry.attackerIndex = getIntNum(this.subCmdArr[++subCmdIndex]);
                actionRoleSet.Add(this.topEntry.attackerIndex);
                this.topEntry.MultiplayAttack = true;
                while (subCmdIndex < subCmdArr.Length && subCmdArr[subCmdIndex + 1] != "FF") {
					CommandEntry commandEntry = new CommandEntry();
                    commandEntry.vicariousIndex = -1;
                    commandEntry.panicflg = -1;
                    commandEntry.num = -1;
					commandEntry.attackerIndex = topEntry.attackerIndex;
                    commandEntry.defenderindex = getIntNum(this.subCmdArr[++subCmdIndex]);
                    actionRoleSet.Add(commandEntry.defenderindex);
                    commandEntry.CommandFlag = (BM_FLAG)getIntNum(this.subCmdArr[++subCmdIndex]);
                    if (this.topEntry.SkillLevel >= 9)
                    {
                        commandEntry.num = getIntNum(this.subCmdArr[++subCmdIndex]);
                    }
                    this.topEntry.EntryList.Add(commandEntry);
				}
				break;
			case 1007:
				// Case 1007 has no weapon token and no target list; mp, attacker, defender and num
				// sit directly on topEntry.
				this.topEntry.mp = getIntNum(this.subCmdArr[++subCmdIndex]);
				this.topEntry.attackerIndex = getIntNum(this.subCmdArr[++subCmdIndex]);
                actionRoleSet.Add(this.topEntry.attackerIndex);
				this.topEntry.defenderindex = getIntNum(this.subCmdArr[++subCmdIndex]);
                actionRoleSet.Add(this.topEntry.defenderindex);
				this.topEntry.num = getIntNum(this.subCmdArr[++subCmdIndex]);
				break;
            case 72:	//供给指令
                {
                    // Case 72 has a fixed shape of up to three entries rather than a loop.
                    topEntry.mp = getIntNum(this.subCmdArr[++subCmdIndex]);                             //魔力消费
                    topEntry.Weapon = (WeaponType)getIntNum(this.subCmdArr[++subCmdIndex]);                    //武器类型
                    topEntry.attackerIndex = getIntNum(this.subCmdArr[++subCmdIndex]);                  //我方角色编号
                    actionRoleSet.Add(this.topEntry.attackerIndex);

                    // The first entry always reads defender, flag and num, with no exnum check.
                    CommandEntry commandEntry = new CommandEntry();                                     //服务于供给方
                    commandEntry.vicariousIndex = -1;
                    commandEntry.panicflg = -1;
                    commandEntry.attackerIndex = topEntry.attackerIndex;
                    commandEntry.defenderindex = getIntNum(this.subCmdArr[++subCmdIndex]);
                    actionRoleSet.Add(commandEntry.defenderindex);
                    commandEntry.CommandFlag = (BM_FLAG)getIntNum(this.subCmdArr[++subCmdIndex]);
                    commandEntry.num = getIntNum(this.subCmdArr[++subCmdIndex]);
                    topEntry.EntryList.Add(commandEntry);

                    if (commandEntry.CommandFlag.HasFlag(BM_FLAG.NORMAL))
                    {
                        commandEntry = new CommandEntry();                                              //服务于被供给方
                        commandEntry.vicariousIndex = -1;
                        commandEntry.panicflg = -1;
                        commandEntry.attackerIndex = topEntry.attackerIndex;
                        commandEntry.defenderindex = getIntNum(this.subCmdArr[++subCmdIndex]);
                        actionRoleSet.Add(commandEntry.defenderindex);
                        commandEntry.CommandFlag = (BM_FLAG)getIntNum(this.subCmdArr[++subCmdIndex]);
                        commandEntry.num = getIntNum(this.subCmdArr[++subCmdIndex]);
                        if (commandEntry.IsExDamage)
                        {
                            commandEntry.exnum = getIntNum(this.subCmdArr[++subCmdIndex]);
                        }
                        if (commandEntry.CommandFlag.HasFlag(BM_FLAG.BODYGUARD))
                        {
                            commandEntry.vicariousIndex = getIntNum(this.subCmdArr[++subCmdIndex]);
                        }
                        topEntry.EntryList.Add(commandEntry);
                    }
                    // If the next token is not "FF", a third entry is read. It starts with its own
                    // attacker index, so it can come from a role other than the caster.
                    if (this.subCmdArr[subCmdIndex + 1] != "FF")
                    {
                        commandEntry = new CommandEntry();
                        commandEntry.vicariousIndex = -1;
                        commandEntry.panicflg = -1;
                        commandEntry.attackerIndex = getIntNum(this.subCmdArr[++subCmdIndex]);
                        actionRoleSet.Add(commandEntry.attackerIndex);
                        commandEntry.defenderindex = getIntNum(this.subCmdArr[++subCmdIndex]);
                        actionRoleSet.Add(commandEntry.defenderindex);
                        commandEntry.CommandFlag = (BM_FLAG)getIntNum(this.subCmdArr[++subCmdIndex]);
                        commandEntry.num = getIntNum(this.subCmdArr[++subCmdIndex]);
                        if (commandEntry.IsExDamage)
                        {
                            commandEntry.exnum = getIntNum(this.subCmdArr[++subCmdIndex]);
                        }
                        topEntry.EntryList.Add(commandEntry);
                    }
                }
                break;
            case 180:	//大乱斗指令
                {
                    topEntry.mp = getIntNum(this.subCmdArr[++subCmdIndex]);                             //魔力消费
                    topEntry.Weapon = (WeaponType)getIntNum(this.subCmdArr[++subCmdIndex]);                    //武器类型
                    topEntry.attackerIndex = getIntNum(this.subCmdArr[++subCmdIndex]);                  //我方角色编号
                    actionRoleSet.Add(this.topEntry.attackerIndex);

                    topEntry.MultiplayAttack = true;
                    while (subCmdIndex < subCmdArr.Length && subCmdArr[subCmdIndex + 1] != "FF")
                    {
                        CommandEntry commandEntry = new CommandEntry();
                        commandEntry.attackerIndex = topEntry.attackerIndex;
                        commandEntry.defenderindex = getIntNum(this.subCmdArr[++subCmdIndex]);          //受术方角色编号
                        actionRoleSet.Add(commandEntry.defenderindex);
                        commandEntry.CommandFlag = (BM_FLAG)getIntNum(this.subCmdArr[++subCmdIndex]);   //受术方命令值
                        // Whether a target sends num depends on SkillLevel. Levels 1, 3, 5, 7, 9
                        // and 10 read it; levels 2, 4, 6 and 8 do not, and num is not assigned on
                        // that path.
                        if (topEntry.SkillLevel % 2 == 1 || topEntry.SkillLevel == 10)
                        {
                            commandEntry.num = getIntNum(this.subCmdArr[++subCmdIndex]);
                        }
                        this.topEntry.EntryList.Add(commandEntry);
                    }
                }
                break;
            case 1004://POSSESSION_END（附体终止）指令
                {
                    topEntry.mp = getIntNum(this.subCmdArr[++subCmdIndex]);                             //魔力消费
                    topEntry.Weapon = (WeaponType)getIntNum(this.subCmdArr[++subCmdIndex]);                    //武器类型
                    topEntry.attackerIndex = getIntNum(this.subCmdArr[++subCmdIndex]);                  //附体方角色编号
                    actionRoleSet.Add(this.topEntry.attackerIndex);
                    
                    topEntry.MultiplayAttack = true;
                    while (subCmdIndex < subCmdArr.Length)
                    {
                        // The look-ahead token is kept in str so it can be tested both for the
                        // "FF" end marker and for a leading 'a'.
                        string str = subCmdArr[subCmdIndex + 1];
                        if (str == "FF")
                        {
                            break;
                        }
                        CommandEntry commandEntry = new CommandEntry();
                        // A token starting with 'a' is passed whole to getIntNum as this entry's
                        // own attacker index. Otherwise the caster from the header is used, and
                        // the token is read as the defender index.
                        if (str[0] == 'a')                                              //自身效果
                        {
                            commandEntry.attackerIndex = getIntNum(this.subCmdArr[++subCmdIndex]);
                        }
                        else
                        {
                            commandEntry.attackerIndex = topEntry.attackerIndex;
                        }
                        //受术方角色编号
                        commandEntry.defenderindex = getIntNum(this.subCmdArr[++subCmdIndex]);
                        actionRoleSet.Add(commandEntry.defenderindex);
                        commandEntry.CommandFlag = (BM_FLAG)getIntNum(this.subCmdArr[++subCmdIndex]);   //受术方命令值
                        this.topEntry.EntryList.Add(commandEntry);
                        commandEntry.num = getIntNum(this.subCmdArr[++subCmdIndex]);
                        if (commandEntry.IsExDamage)
                        {
                            commandEntry.exnum = getIntNum(this.subCmdArr[++subCmdIndex]);
                        }
                    }
                }
                break;
            default:
				// This is the generic layout for all other ids: mp and weapon, then an optional
				// shared attacker, then target groups of variable length.
				this.topEntry.mp = getIntNum(this.subCmdArr[++subCmdIndex]);
				this.topEntry.Weapon = (WeaponType)getIntNum(this.subCmdArr[++subCmdIndex]);
                // This tests the token just read as the weapon. If it starts with 's', the next
                // token is one attacker index shared by all targets, and MultiplayAttack is set.
                // Otherwise each target group begins with its own attacker index.
                if (this.subCmdArr[subCmdIndex][0] == 's')
                {
                    this.topEntry.attackerIndex = getIntNum(this.subCmdArr[++subCmdIndex]);
                    actionRoleSet.Add(this.topEntry.attackerIndex);
                    this.topEntry.MultiplayAttack = true;
                }
                while (subCmdIndex < subCmdArr.Length && subCmdArr[subCmdIndex + 1] != "FF") {
					CommandEntry commandEntry = new CommandEntry();
                    if (topEntry.MultiplayAttack)
                    {
                        commandEntry.attackerIndex = topEntry.attackerIndex;
                    }
                    else
                    {
                        commandEntry.attackerIndex = getIntNum(this.subCmdArr[++subCmdIndex]);
                        actionRoleSet.Add(commandEntry.attackerIndex);
                    }
					commandEntry.defenderindex = getIntNum(this.subCmdArr[++subCmdIndex]);
                    actionRoleSet.Add(commandEntry.defenderindex);
                    commandEntry.CommandFlag = (BM_FLAG)getIntNum(this.subCmdArr[++subCmdIndex]);
					commandEntry.num = getIntNum(this.subCmdArr[++subCmdIndex]);           //伤害计算
					if (commandEntry.IsExDamage)                                    //暴击
					{
                        commandEntry.exnum = getIntNum(this.subCmdArr[++subCmdIndex]);
					}
                    // Skill 81 reads a recoverNum only for entries that are not counters, so a
                    // counter entry in the same list is one token shorter.
                    if (this.topEntry.SkillId == 81 && !commandEntry.IsCounter)     //回复技
                    {
                        commandEntry.recoverNum = getIntNum(this.subCmdArr[++subCmdIndex]); //回复量
                    }
					if (commandEntry.IsBodyGuard)                                   //替身
					{
                        commandEntry.vicariousIndex = getIntNum(this.subCmdArr[++subCmdIndex]); //替身攻击：被替身角色编号
                        actionRoleSet.Add(commandEntry.vicariousIndex);
                    }
                    // Skill 94 copies the skill id onto non-counter entries and reads their
                    // panicflg; counter entries keep the -1 panic value and do not send this
                    // token.
                    if (this.topEntry.SkillId == 94 && !commandEntry.IsCounter)     //杂耍技
                    {
                        commandEntry.SkillId = this.topEntry.SkillId;               //杂耍技
						commandEntry.panicflg = getIntNum(this.subCmdArr[++subCmdIndex]);   //是否惊慌
					}
                    // This uses the same look-ahead as the multi-hit case. A value of 255, or 0 to
                    // 19, is left for the next pass, and any other value becomes this entry's
                    // ChangeAnimatorNo.
                    int index = getIntNum(subCmdArr[subCmdIndex + 1]);             //下一个指令，巨大化解析
                    if (index == 255 || (index >= 0 && index < 20))
                    {
                        commandEntry.ChangeAnimatorNo = 0;
                        topEntry.EntryList.Add(commandEntry);
                    }
                    else
                    {
                        commandEntry.ChangeAnimatorNo = getIntNum(this.subCmdArr[++subCmdIndex]);
                        // After ChangeAnimatorNo, two more tokens are stepped over without being
                        // read. An entry with a ChangeAnimatorNo therefore uses three extra tokens
                        // here, against one in the multi-hit case.
                        subCmdIndex += 2;
                        topEntry.EntryList.Add(commandEntry);
                    }
                }
                // This reads EntryList[0], so at least one target group must come before the "FF"
                // for skill 5.
                if (topEntry.SkillId == 5) //势贯
                {
                    topEntry.EntryList[0].IsGuardBreak = true;
                }
                if (topEntry.MultiplayAttack) {
                    break;
                } else {
                    // Without a shared attacker, topEntry.attackerIndex is copied from the first
                    // entry, so the ActionSequence update at the end of Execute finds a role. This
                    // also requires a non-empty EntryList.
                    this.topEntry.attackerIndex = topEntry.EntryList[0].attackerIndex;
                }
				break;
        }
    }

    /// <summary>
    /// 检查行动命令是否合法
    /// </summary>
    /// <returns>=true，指令是否战斗中生效</returns>
    public override bool CheckShineBack()
    {
        // If the skill row is missing, the method returns false without setting validCmd, so
        // Execute later ends without acting.
        m_SkillConfig = Manager<cfg.ConfigManager>.Instance.GetTbSkillConfig().GetOrDefault(topEntry.SkillId);
        if (m_SkillConfig == null) //理论上不会触发
        {
            return false;
        }

        //检查技能等级是否符合
        if (!Manager<SkillManager>.Instance.SkillToTechMaps.ContainsKey(this.topEntry.SkillId) ||
            Manager<SkillManager>.Instance.SkillToTechMaps[this.topEntry.SkillId].Count < this.topEntry.SkillLevel)
        {
            // The level must not exceed the number of tech rows mapped for this skill. With 5
            // rows, levels up to 5 pass and level 6 fails.
            return false;  //提示不合法的SkillId，转为“无效”
        }

        // validCmd becomes true before the SHINE test, so a false return from the last line still
        // lets Execute run the action. Only the two earlier returns block it.
        validCmd = true;
        // Levels are 1-based, so level 3 selects row index 2 of the mapped list.
        m_TechConfig = Manager<SkillManager>.Instance.SkillToTechMaps[this.topEntry.SkillId][this.topEntry.SkillLevel - 1];
        // The return value reports only whether this tech's PrevEffect is SHINE.
        return m_TechConfig.PrevEffect == cfg.PREVEFFECT_CONFIG.SHINE;
    }

    /// <summary>
    /// 执行技能指令
    /// </summary>
    public override IEnumerator Execute()
    {
        // When the runner is already stopped, the method exits before logging, and IsFinished is
        // not set on this path.
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
        {
            yield break;
        }
        Manager<BattleManager>.Instance.BattleLog("SkillCommand 战斗行动相关 开始执行");
        // validCmd is true only after CheckShineBack found both config rows. Otherwise the command
        // is marked finished with no action, so m_SkillConfig and m_TechConfig are not used while
        // unset.
        if (!validCmd)
        {
            IsFinished = true;
            Manager<BattleManager>.Instance.BattleLog("SkillCommand 完毕 1");
            yield break;
        }
        else
        {
            //检查角色表现状态
            CheckBattleRole(topEntry);
        }

        topEntry.SkillName = m_SkillConfig.Name;
        // When the tech has CheckWeapon set, the weapon parsed from the instruction picks the
        // action kind. Knife, bow and boomerang each have their own kind, and every other weapon
        // uses NORMAL.
        if (m_TechConfig.CheckWeapon)
        {
            topEntry.Perform = m_TechConfig;
            switch (topEntry.Weapon)
            {
                case WeaponType.KNIFE:
                    m_Action = ActionFactory.Create(cfg.SKILLACTION_CONFIG.KNIFF, topEntry);
                    break;
                case WeaponType.BOW:
                    m_Action = ActionFactory.Create(cfg.SKILLACTION_CONFIG.BOW, topEntry);
                    break;
                case WeaponType.BOOMERANG:
                    m_Action = ActionFactory.Create(cfg.SKILLACTION_CONFIG.BOOMERANG, topEntry);
                    break;
                default:
                    m_Action = ActionFactory.Create(cfg.SKILLACTION_CONFIG.NORMAL, topEntry);
                    break;
            }
            Manager<BattleManager>.Instance.BattleLog("m_Action.DoAction 1");
            // Execution waits here for the whole action coroutine to finish before moving on.
            yield return m_Action.DoAction();
            // On a stop, the method exits without Collect and leaves the action in m_Action;
            // OnDestroy returns it to ActionFactory later.
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            {
                yield break;
            }
            //结束后释放Action
            ActionFactory.Collect(m_Action);
            m_Action = null;
        }
        else
        {
            // A BLANK tech action ends the command at once. No action is created and the
            // attacker's ActionSequence is not advanced.
            if (m_TechConfig.Action == cfg.SKILLACTION_CONFIG.BLANK)
            {
                IsFinished = true;
                Manager<BattleManager>.Instance.BattleLog("SkillCommand 完毕 2");
                yield break;
            }
            topEntry.Perform = m_TechConfig;
            m_Action = ActionFactory.Create(m_TechConfig.Action, topEntry);
            Manager<BattleManager>.Instance.BattleLog("m_Action.DoAction 2");
            yield return m_Action.DoAction();
            if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            {
                yield break;
            }
            //结束后释放Action
            ActionFactory.Collect(m_Action);
            m_Action = null;
        }
        BattleRole battleRole;
        // After the action, the attacker's ActionSequence is advanced only if its index is in
        // unitDic; an unknown index is skipped without error.
        if (unitDic.TryGetValue(topEntry.attackerIndex, out battleRole))
        {
            battleRole.ActionSequence++;
            // A role the action left scaled is scaled back to 1, except for skill 98, which keeps
            // its scale.
            if (topEntry.SkillId != 98 && battleRole.ChangeScale)
            {
                yield return battleRole.DoScale(1f);
            }
        }
        // Reaching this point, or either early finish above, sets IsFinished; the stop exits leave
        // it unset.
        IsFinished = true;
        Manager<BattleManager>.Instance.BattleLog("SkillCommand 完毕 3");
    }

    /// <summary>
    /// 销毁时本模块缓存清理
    /// </summary>
    protected override void OnDestroy()
    {
        // Base cleanup runs first. Then any action still held, such as one interrupted by a stop,
        // goes back to ActionFactory, and the reference is cleared so it is not collected twice.
        base.OnDestroy();
        if (m_Action != null)
        {
            ActionFactory.Collect(m_Action);
            m_Action = null;
        }
    }

    /// <summary>
    /// 设定战斗全局速度（每个战斗命令需要自己继承实现）
    /// </summary>
    /// <param name="value"></param>
    public override void SetGlobalTimeScale(float value)
    {
        base.SetGlobalTimeScale(value);
        
        // The new speed also reaches the action now running, if any. Between Create and Collect
        // m_Action holds it; otherwise only the base class applies the value.
        if (m_Action != null)
        {
            m_Action.SetGlobalTimeScale(value);
        }
    }
}
