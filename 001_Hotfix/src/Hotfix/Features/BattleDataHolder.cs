/*
 * Holds battle-wide state as static fields: the current player and side, skill and MP flags,
 * arrays of 20 entries, accounts, camera bounds and the selected action target. Most fields are
 * plain values. A few properties add behaviour: a debug switch persisted in PlayerPrefs, a
 * force-quit flag that refuses to turn on while CheckSurvive is true, and a per-player variant
 * lookup. GetVariantData maps an animation id to one of four cached id tables.
 */
using cfg.Other;
using UnityEngine;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using cfg.Item;

public static class BattleDataHolder
{
    public static bool ReConnectFlag = false;
    /// <summary>
    /// 0 means not yet read from PlayerPrefs; 1 stands for off and 2 for on.
    /// </summary>
    static int m_IsBattleDebug = 0;
    public static bool IsBattleExit => MonoSingleton<GameManagerHotfix>.instance.battleProcesser.IsBattleExit();

    static bool mIsInBattle;
    public static int BattleIndex = -1;
    public static int battlePlayerIndex { get; set; } = -1;
    public static int selfRoleIndex { get; set; } = -1;
    public static int PlayerMp;
    public static int MaxBattleRound;
    public static string CurrentAccount = ""; // 当前玩家使用的账号
    public static string SettingAccount = ""; // 通过输入框，暂时保存的账号
    public static int PlayerSkillFlag;
    public static int PetSkillFlag;
    public static bool IsBattleDebug
    {
        get
        {
            if(m_IsBattleDebug == 0)
            {
                // With no saved value, the default "1" is read, so debugging starts off.
                m_IsBattleDebug = PlayerPrefs.GetString("IsBattleDebug","1").ToInt(0);
            }
            return m_IsBattleDebug != 1;
        }
        set
        {
            m_IsBattleDebug = value ? 2 : 1;                
            PlayerPrefs.SetString("IsBattleDebug", m_IsBattleDebug.ToString());
        }
    }

    public static bool IsInBattle
    {
        get => mIsInBattle;
        set => mIsInBattle = value;
    }

    public static bool IsOutBattle { get; set; }

    public static bool skillUsed { get; set; }

    public static BattleActivityType BattleActivity;
    public static Bounds battleCameraWorldBounds = default;//战斗场景摄像机的视野范围
    public static BATTLE_TYPE battleModeFlag = BATTLE_TYPE.NONE;
    public static BP_FLAG BPFlag = 0;
    public static bool IsReConnectFlag = false;

    public static EntrySide battlePlayerUnitSide { get; set; }

    public static List<string> AcountList = new List<string>();

    /// <summary>
    /// These arrays are fixed at 20 entries, so indexes must stay within 0–19.
    /// </summary>
    public static BP_FLAG[] BPFlagArray = new BP_FLAG[20];
    public static int[] PlayerSkillFlagArray = new int[20];
    public static int[] PetSkillFlagArray = new int[20];
    public static int[] PlayerMpArrary = new int[20];
    public static int[] ItemBoxCountArray = new int[20];

    public static bool ShowMoreFlag = false;

    private static bool m_forceQuitBattle = false;
    public static bool forceQuitBattle
    {
        get { return m_forceQuitBattle; }
        set
        {
            // Setting true is ignored while CheckSurvive returns true; setting false always takes
            // effect.
            if (value is true && Manager<BattleManager>.Instance.CheckSurvive() is true)
                return;
            m_forceQuitBattle = value;
        }
    }
    public static Transform actionTarget_index0to9;
    public static Transform actionTarget_index10to19;

    public static System.Action FlyEndEvent;

    public static Dictionary<int, int> CanVariantRecord = new Dictionary<int, int>();

    private static Dictionary<string, uint[]> VariantData = new Dictionary<string, uint[]>();

    public static int CanVariant
    {
        get
        {
            // Returns 0 when no record exists for the current battlePlayerIndex.
            if (CanVariantRecord.ContainsKey(battlePlayerIndex) is false)
                return 0;
            else
                return CanVariantRecord[battlePlayerIndex];
        }
    }
    public static BattleUnitUI LastUnit;

    public static bool m_HasSendVariantCmd = false;
    
    /// <summary>
    /// Resets the per-battle flags and accounts; the arrays, BattleIndex and the other fields keep
    /// their values.
    /// </summary>
    public static void ResetData()
    {
        IsInBattle = false;
        skillUsed = false;
        battlePlayerIndex = -1;
        battlePlayerUnitSide = EntrySide.Right;
        forceQuitBattle = false;
        ShowMoreFlag = false;
        SettingAccount = "";
        CurrentAccount = "";
    }

    public static void ResetActionTarget()
    {
        actionTarget_index0to9 = null;
        actionTarget_index10to19 = null;
    }

    /// <summary>
    /// Only one of the two targets is set at a time; an index outside 0–19 leaves both unchanged.
    /// </summary>
    public static void SetActionTarget(int index, Transform trans)
    {
        if (index >= 0 && index <= 9)
        {
            actionTarget_index0to9 = trans;
            actionTarget_index10to19 = null;
        }
        else if (index >= 10 && index <= 19)
        {
            actionTarget_index10to19 = trans;
            actionTarget_index0to9 = null;
        }
    }

    /// <summary>
    /// 获取渐变画笔所需数据，地水火风结构
    /// </summary>
    /// <returns></returns>
    public static uint[] GetVariantData(int animId)
    {
        // Ids 110350–110355 map to earth, 110356–110361 to water, 110362–110367 to fire, and every
        // other id to wind. For example, 110358 gives water.
        var attr = "";
        if (animId >= 110350 && animId <= 110355)
            attr = "earth";
        else if (animId >= 110356 && animId <= 110361)
            attr = "water";
        else if (animId >= 110362 && animId <= 110367)
            attr = "fire";
        else
            attr = "wind";

        // Each table is built on its first request and cached for later calls.
        if (VariantData.ContainsKey(attr) is false)
        {
            if (attr == "earth")
            {
                var data = new uint[] { 110420, 110423, 110426, 110428, 110427, 110431 };
                VariantData.Add(attr, data);
            }
            else if (attr == "water")
            {
                var data = new uint[] { 110432, 110435, 110438, 110440, 110439, 110443 };
                VariantData.Add(attr, data);
            }
            else if (attr == "fire")
            {
                var data = new uint[] { 110444, 110447, 110450, 110452, 110451, 110455 };
                VariantData.Add(attr, data);
            }
            else if (attr == "wind")
            {
                var data = new uint[] { 110456, 110459, 110462, 110464, 110463, 110467 };
                VariantData.Add(attr, data);
            }
        }

        // The cached array itself is returned, so a caller that changes it changes it for every
        // later caller.
        return VariantData[attr];
    }
}
