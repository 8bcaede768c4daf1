/*
 * Defines CharacterData, a value-type snapshot of one map character, and EntityDataHolder, a
 * static cache of these snapshots keyed by character index. Because CharacterData is a struct,
 * reads from the cache return copies. Any change must be written back into the dictionary, as
 * RefreshCharacterXY does. Lookups that find nothing return CharacterData.invalid, whose objindex
 * of -1 makes IsValid false.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary> AES 提交 服务器验证数据 </summary>
public class VerifyServer
{
}


/// <summary>
/// 角色基本数据
/// </summary>
public struct CharacterData
{
    public bool useFlag;
    public int npcindex;
    public CharacterUse use;
    public CHAROBJ_TYPE category;
    public int objindex;
    public uint animationDataID;
    public uint weaponsAnimid;

    /// <summary>
    /// 服务端下发监狱或pk岛基础模型ID
    /// </summary>
    public uint baseAnimid;

    /// <summary> 头像ID </summary>
    public uint headId;

    public int x;
    public int y;
    public int level;
    public Direction direction;
    public CharacterStatus status;
    public string name;
    public CharacterEntityType charEntityType;
    public string id;

    /// <summary> 头像底版框 </summary>
    public int headFrame;

    /// <summary> 头像框 </summary>
    public int talkFrame;

    /// <summary> 头衔名称 </summary>
    public string titleName;

    /// <summary> 头衔背框 </summary>
    public int titleBack;

    /// <summary> 展示Buff特效图标 </summary>
    public int showChat;

    /// <summary> 徽章 </summary>
    public int Badge;

    /// <summary>  完美宠物 </summary>
    public int PerfectPet;

    /// <summary>  领袖宠物 </summary>
    public uint AccesoryNo;

    /// <summary> 职业 </summary>
    public string job;

    public int teamnum;

    public int trade;
    public int battle;

    public int watch;

    // 光环
    public int halo;

    public int rideSkinId;

    /// <summary>
    /// Cached lazily on first read. As a field of a struct, the cache is set only on the copy whose
    /// getter ran.
    /// </summary>
    private cfg.Other.TbRidePetSkinConfig m_rideSkin;

    public int RideSkinGrano
    {
        get
        {
            if (m_rideSkin == null)
            {
                m_rideSkin = Manager<cfg.ConfigManager>.Instance.GetTbRidePetSkinConfig();
            }

            // A rideSkinId that is not in the map yields 0.
            if (m_rideSkin.DataMap.ContainsKey(rideSkinId))
            {
                return m_rideSkin.DataMap[rideSkinId].Grano;
            }

            return 0;
        }
    }

    public int roleHole;

    /// <summary>
    /// 名称颜色
    /// </summary>
    public int nameColor;

    public int canFight;
 public int teamLeader; // 0 普通 1 队长 2 离队
    /// <summary>
    /// Sentinel value. A default(CharacterData) has objindex 0 and would count as valid, so callers
    /// must use this value, not default, to mean "none".
    /// </summary>
    static public CharacterData invalid { get; } = new CharacterData()
    {
        category = CHAROBJ_TYPE.OBJTYPE_NOUSE,
        objindex = -1,
        direction = Direction.Up,
        status = CharacterStatus.None,
        use = CharacterUse.Free,
        name = null
    };

    public bool IsValid()
    {
        // Index 0 is a valid object.
        return objindex >= 0;
    }

    /// <summary>
    /// 是否是障碍
    /// </summary>
    public bool IsBarrier()
    {
        // True whenever the CHR_STATUS_W bit is set, whatever other bits are present.
        return status.HasFlag(CharacterStatus.CHR_STATUS_W);
    }


    /// <summary>
    /// 是否是隐藏状态
    /// </summary>
    public bool IsHide()
    {
        // An invalid entry is never reported as hidden, even if its animationDataID is 0.
        return IsValid() && (animationDataID == 0 || animationDataID == 9999);
    }

    /// <summary>
    /// 地图广播玩家是否为队长
    /// </summary>
    public bool IsLeader()
    {
        return status.HasFlag(CharacterStatus.CHR_STATUS_LEADER);
    }

    /// <summary>
    /// Requires the PARTY bit and no temp-leave bit. A member with both set counts as not in a
    /// party.
    /// </summary>
    public bool IsParty()
    {
        //组队，临时离队两者兼具
        return status.HasFlag(CharacterStatus.CHR_STATUS_PARTY) && !status.HasFlag(CharacterStatus.CHAR_STATUS_TEMP_LEAVE);
    }

    public bool IsNPC()
    {
        // Works by exclusion. Any entity type other than these seven counts as an NPC, including
        // values added to the enum later.
        return charEntityType != CharacterEntityType.Player &&
               charEntityType != CharacterEntityType.Enemy &&
               charEntityType != CharacterEntityType.Pet &&
               charEntityType != CharacterEntityType.Vender &&
               charEntityType != CharacterEntityType.PlayerPetNpc &&
               charEntityType != CharacterEntityType.PlayerNpc &&
               charEntityType != CharacterEntityType.LuaNpc;
    }

    /// <summary>
    /// 是否是摆摊
    /// </summary>
    public bool IsVender()
    {
        return CharacterEntityType.Vender == charEntityType;
    }

    public bool IsBus()
    {
        return CharacterEntityType.Bus == charEntityType;
    }
}


/// <summary>
/// 服务端数据缓存
/// </summary>
public static class EntityDataHolder
{
    /// <summary>
    /// Keyed by character index.
    /// </summary>
    public static Dictionary<int, CharacterData> characterDatas { get; } = new Dictionary<int, CharacterData>();

    /// <summary>
    /// Starts as the invalid sentinel, so IsValid is false until a real entry is assigned.
    /// </summary>
    public static CharacterData currentNPCData { get; set; } = CharacterData.invalid;

    public static bool Contains(int charIndex)
    {
        return characterDatas.ContainsKey(charIndex);
    }

    public static bool Remove(int index)
    {
        return characterDatas.Remove(index);
    }

    public static void ForEach(Action<CharacterData> action)
    {
        if (action == null) return;

        // Iterates in dictionary order. The action receives copies, so changes it makes are lost.
        // Adding or removing entries inside the action makes the next MoveNext throw
        // InvalidOperationException.
        var dictionaryEnumerator = characterDatas.GetEnumerator();
        while (dictionaryEnumerator.MoveNext())
        {
            action.Invoke(dictionaryEnumerator.Current.Value);
        }
    }

    public static CharacterData Find(Predicate<CharacterData> match)
    {
        if (match == null)
        {
            return CharacterData.invalid;
        }


        // Returns the first match in enumeration order. It returns invalid when nothing matches or
        // the predicate is null.
        var dictionaryEnumerator = characterDatas.GetEnumerator();
        while (dictionaryEnumerator.MoveNext())
        {
            var value = dictionaryEnumerator.Current.Value;
            if (match.Invoke(value))
            {
                return value;
            }
        }


        return CharacterData.invalid;
    }

    public static Dictionary<int, NPCEntity> characterDownDatas = new Dictionary<int, NPCEntity>();

    public static void RefreshCharacterXY(int key, int X, int Y)
    {
        // The fetched value is a copy, so it is stored back after editing. An unknown key is
        // ignored.
        if (characterDatas.TryGetValue(key, out var data))
        {
            data.x = X;
            data.y = Y;
            characterDatas[key] = data;
        }
    }

    /// <summary>
    /// Empties both maps. currentNPCData is left as it was.
    /// </summary>
    public static void Clear()
    {
        characterDatas.Clear();
        characterDownDatas.Clear();
    }
}
